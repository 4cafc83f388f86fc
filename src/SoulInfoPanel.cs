using UnityEngine;

/// <summary>
/// Shows a soul item: its name in its quality colour and its skill.
/// </summary>
public class SoulInfoPanel : MonoBehaviour
{
    public UILabel Lbl_Name;
    public UILabel Lbl_SkillName;
    public UILabel Lbl_SkillDesc;

    public void SetMonsterInfo(int ghostId)
    {
        CItem ghost = new CItem();
        ghost.Init(ghostId, 0, 0, string.Empty);
        string color = WDB_GhostColor.GetGhostTameColor(ghost.ConstGhost.GetQualityLevel());
        Lbl_Name.text = string.Format("[{0}]{1}[-]", color, ghost.ConstGhost.GetName());
        Lbl_SkillName.text = ghost.ConstGhost.GetSkillName();
        Lbl_SkillDesc.text = ghost.ConstGhost.GetSkillDesc();
    }

    void OnClose()
    {
        gameObject.SetActive(false);
    }
}
