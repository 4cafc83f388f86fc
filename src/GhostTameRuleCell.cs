using UnityEngine;

/// <summary>
/// One line of the soul quality rule table.
/// </summary>
public class GhostTameRuleCell : MonoBehaviour
{
    public UILabel Lbl_Quality;
    public UILabel Lbl_Skill;
    public UILabel Lbl_Angle;
    public UILabel Lbl_Accreta;

    public void SetCellData(string quality, string skill, string angle, string accreta)
    {
        Lbl_Quality.text = quality;
        Lbl_Skill.text = skill;
        Lbl_Angle.text = angle;
        Lbl_Accreta.text = accreta;
    }
}
