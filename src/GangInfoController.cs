using net_protocol;
using UnityEngine;

/// <summary>
/// One guild row of the guild list: name, level, leader and members, and a mark once the player has
/// applied to it. A click selects the guild in the list.
/// </summary>
public class GangInfoController : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel leaderLabel;
    public UILabel memberLabel;
    public GameObject appliedMark;

    public GangInfoGetControler ParentController;
    public long gangID;
    public int index;

    public void SetData(PBGang gang, bool applied, bool selected)
    {
        gangID = gang.gang_id;
        nameLabel.text = gang.gang_name;
        levelLabel.text = Singleton<InnerLocalization>.Instance.LevelMark + Singleton<InnerLocalization>.Instance.Blank + gang.gang_level.ToString();
        leaderLabel.text = gang.leader_name;
        memberLabel.text = gang.member_num.ToString() + "/" + gang.member_total.ToString();
        if (appliedMark != null)
        {
            appliedMark.SetActive(applied);
        }
        if (selected && ParentController != null)
        {
            ParentController.OnShowSelectedBg(this);
        }
    }

    void ChangedToApplied(long id)
    {
        if (id == gangID && appliedMark != null)
        {
            appliedMark.SetActive(true);
        }
    }

    void OnClick()
    {
        if (ParentController != null)
        {
            ParentController.OnClickToSelected(this);
        }
    }
}
