/*
 * Shows the daily reward rows for up to three goddesses, with ids 1 to 3. Start writes each
 * goddess's name from the Goddess table into its title, creates five day rows, and then calls
 * RefreshUI. RefreshUI picks the first goddess that Client.GoddessMgr has data for. RefreshAward
 * copies the matching entries from GoddessMgr.m_dailyAwards into the day rows, matching on goddess
 * id and day, and ResetTitle then highlights that goddess's title sprite. The three OnOpenAward
 * handlers switch the view to a given goddess.
 */
using UnityEngine;

public class GoddessAwardController : MonoBehaviour {

    public UISprite m_goddess01;
    public UISprite m_goddess02;
    public UISprite m_goddess03;

    public UILabel m_goddessName01;
    public UILabel m_goddessName02;
    public UILabel m_goddessName03;

    public GameObject m_DailyPrefab;
    public GameObject m_DailyParent;

    private static readonly string Goddess_Enable = "encouragement_tittle";
    private static readonly string Goddess_Disable = "encouragement_tittle_gray";

    /// <summary>
    /// Number of day rows created, numbered 1 through 5.
    /// </summary>
    private static readonly int Goddess_Award_DayNum = 5;

	// Use this for initialization
	void Start ()
	{
	    string name01 = CDataMgr.Goddess.GetData<string>(1, WDB_Goddess.Name);
        string name02 = CDataMgr.Goddess.GetData<string>(2, WDB_Goddess.Name);
        string name03 = CDataMgr.Goddess.GetData<string>(3, WDB_Goddess.Name);

        m_goddessName01.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3227), name01);
        m_goddessName02.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3227), name02);
        m_goddessName03.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3227), name03);


        InitPrefab();
        RefreshUI();
	}

    private void InitPrefab()
    {
        for (int i = 1; i <= GoddessAwardController.Goddess_Award_DayNum; i++)
        {
            GameObject go = NGUITools.AddChild(m_DailyParent, m_DailyPrefab);
            if (go != null)
            {
                UIDragObject dragObject = go.GetComponent<UIDragObject>();
                // Each row drags the parent's transform, so dragging any row moves the whole list.
                dragObject.target = m_DailyParent.transform;
                GoddessAwardDayController awardCtrl = go.GetComponent<GoddessAwardDayController>();
                // RefreshAward finds the row for each award entry by this Day value, so it must be
                // set before any refresh.
                awardCtrl.Day = i;
            }
        }

        UIGrid grid = m_DailyParent.GetComponent<UIGrid>();
        grid.repositionNow = true;
    }

    
    private void RefreshUI()
    { 
        // The first goddess with data wins. For example, if only goddesses 2 and 3 have data, the
        // call for 1 returns false, the call for 2 returns true, and 3 is never tried. If none has
        // data, the rows and titles stay as they are.
        bool flag = RefreshAward(1);
        if (!flag) { flag = RefreshAward(2); }
        if (!flag) { flag = RefreshAward(3); }
    }

    private void OnOpenAward01() { RefreshAward(1); }
    private void OnOpenAward02() { RefreshAward(2); }
    private void OnOpenAward03() { RefreshAward(3); }

    /// <summary>
    /// Returns true only when GoddessMgr holds this id. A row with no matching entry for this
    /// goddess keeps whatever it showed before.
    /// </summary>
    private bool RefreshAward(int gid) { 
        bool ret = false;
        if (Client.GoddessMgr.HasGoddessData(gid))
        {
            ret = true;
            // Passing true includes inactive rows, so hidden rows are refreshed too.
            GoddessAwardDayController[] ctrls = m_DailyParent.GetComponentsInChildren<GoddessAwardDayController>(true);
            foreach (GoddessAwardDayController ctrl in ctrls)
            {
                foreach (net_protocol.S2CLakessDailyAwards awards in Client.GoddessMgr.m_dailyAwards)
                {
                    if (gid == awards.lakessId && awards.day == ctrl.Day)
                    {
                        ctrl.SetData(awards.lakessId, awards.day, awards.available, awards.awards);
                    }
                }
            }
        }

        // The title highlight moves only when the goddess has data, so clicking a goddess without
        // data leaves the current selection in place.
        if (ret) { ResetTitle(gid); }


        return ret;
    }

    /// <summary>
    /// Exactly one title gets the enabled sprite; an id outside 1 to 3 changes nothing.
    /// </summary>
    private void ResetTitle(int gid)
    { 
        switch(gid)
        {
            case 1:
                m_goddess01.spriteName = GoddessAwardController.Goddess_Enable;
                m_goddess02.spriteName = GoddessAwardController.Goddess_Disable;
                m_goddess03.spriteName = GoddessAwardController.Goddess_Disable;
                break;
            case 2:
                m_goddess01.spriteName = GoddessAwardController.Goddess_Disable;
                m_goddess02.spriteName = GoddessAwardController.Goddess_Enable;
                m_goddess03.spriteName = GoddessAwardController.Goddess_Disable;
                break;
            case 3:
                m_goddess01.spriteName = GoddessAwardController.Goddess_Disable;
                m_goddess02.spriteName = GoddessAwardController.Goddess_Disable;
                m_goddess03.spriteName = GoddessAwardController.Goddess_Enable;
                break;
        }
    }
}
