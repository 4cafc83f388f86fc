using net_protocol;
using UnityEngine;

/// <summary>
/// The guild member list, or with applyList the list of applications to join: PushPrefabInPage
/// rebuilds one row per member under cellParent (name, level, contribution in the row's labels).
/// </summary>
public class UISliderPage : MonoBehaviour
{
    public GameObject cellPrefab;
    public GameObject cellParent;
    public bool applyList;

    public void PushPrefabInPage()
    {
        NGUITools.RemoveChildImmediate(cellParent.transform);
        S2CGangMemberList list = applyList ? Client.gangManager.GangMessageList : Client.gangManager.CurGangMembers;
        if (list == null)
        {
            return;
        }
        foreach (PBGangMember member in list.member)
        {
            GameObject cell = NGUITools.AddChild(cellParent, cellPrefab);
            UILabel[] labels = cell.GetComponentsInChildren<UILabel>(true);
            string[] texts = new string[]
            {
                member.member_role_name,
                Singleton<InnerLocalization>.Instance.LevelMark + Singleton<InnerLocalization>.Instance.Blank + member.member_level.ToString(),
                member.gang_contribution_aggregate.ToString()
            };
            for (int i = 0; i < labels.Length && i < texts.Length; i++)
            {
                labels[i].text = texts[i];
            }
        }
        UIGrid grid = cellParent.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.Reposition();
        }
    }
}
