/*
 * Runs the king-fight panel. OnEnable subscribes to five Client events and takes the king-power
 * info cached by GVGMgr. With no info, it hides every action button and stops. Otherwise it
 * requests the remaining time, clears the child panels, starts a per-second countdown and sets
 * buttons, support and logos for the current step. Button handlers load panel prefabs under
 * m_leftParent. The join-fighter order panel lives under m_rightParent: it is opened and hidden
 * through Client events raised by the join-fight cells and order buttons, and m_coexist is told
 * about each change.
 */
using net_protocol;
using UnityEngine;

public class GvGKingFightController : MonoBehaviour
{
    public UILabel m_FightNameLabel;
    public UILabel m_FightStepLabel;
    public UILabel m_FightTypeLabel;

    public GameObject m_FightBtn;  //开始战斗
    public GameObject m_BidBtn;   //竞标国王
    public GameObject m_JoinListBtn;  //参战名单
    public GameObject m_FightMenuBtn;  //战斗菜单
    public GameObject m_ChooseBtn;  //选择骑士
    public GameObject m_leftSupportBtn;  //左边支持按钮
    public GameObject m_rightSupportBtn;  //右边支持按钮

    public UILabel m_leftUnionName;  //左侧公会名称
    public UILabel m_rightUnionName;  //右侧公会名称
    public UILabel m_leftSupportNumber;  //左侧公会支持人数
    public UILabel m_rightSupportNumber;  //右侧公会支持人数
    public UILabel m_leftSupportDone;   //左侧已支持文字
    public UILabel m_rightSupportDone;  //右侧已支持文字
    public UISprite m_leftUnionLogo;  //左侧公会图标
    public UISprite m_rightUnionLogo;  //右侧公会图标

    public GameObject m_leftParent;  //左侧节点父物体
    public GameObject m_rightParent;  //右侧节点父物体

    public string m_DignitaryPrefab;
    public string m_FightMenuPrefab;
    public string m_ChooseFighterPrefab;
    public string m_BidKingPrefab;
    public string m_JoinFighterPrefab;
    public string m_HelpRulePrefab;
    public string m_JoinFighterOrderPrefab;

    /// <summary>
    /// Taken from the same GameObject in Awake. The order-panel open, close and hide methods call
    /// it without a null check, so the component must be present.
    /// </summary>
    private CoexistJoinFighter m_coexist;

    //剩余倒计时
    public UILabel m_timeTipsLabel;
    public UILabel m_TimeLabel;
    /// <summary>
    /// Gates the countdown in Update. Closing the timer or reaching zero turns it off.
    /// </summary>
    private bool m_updateTimeFlag = false;
    /// <summary>
    /// Remaining seconds. It is set from the cached info, then overwritten whenever
    /// UpdateKingPowerTimes delivers a fresh count.
    /// </summary>
    private int seconds = 0;
    /// <summary>
    /// Frame time gathered in Update until it reaches one second.
    /// </summary>
    private float mDelta = 0;

    //SpriteName
    private static readonly string m_nobody = "ask"; //暂空公会名
    private static readonly string m_somebody = "pic_corps"; //公会名

    /// <summary>
    /// The player's own union, compared by ID in IsFighter. When it is null the player is never
    /// treated as a fighter.
    /// </summary>
    private PBUnion m_curUnion;
    /// <summary>
    /// Snapshot of the king-power info, taken in OnEnable and again in RefreshSupportUI.
    /// </summary>
    private S2CKingPowerInfo m_curKingInfo;

    void Awake()
    {
        this.m_coexist = base.gameObject.GetComponent<CoexistJoinFighter>();
    }

    void OnEnable()
    {
        // Every handler added here is removed in OnDisable, so the two lists must stay paired.
        Singleton<Client>.Instance.UpdateKingPowerSupport += this.RefreshSupportUI;
        Singleton<Client>.Instance.ViewJoinFighterSet += this.ViewJoinFighterSetUI;
        Singleton<Client>.Instance.HideJoinFighterSet += this.HideJoinFighterOrderUI;
        Singleton<Client>.Instance.KingBattleEnter += this.OnKingBattleEnter;     // 玩家请求进入城主战
        Singleton<Client>.Instance.UpdateKingPowerTime += this.UpdateKingPowerTimes;//城主战剩余时间

        m_curKingInfo = Client.GVGMgr.kingPowerInfo;
        // Handlers are already subscribed at this point, so a later support update can still fill
        // m_curKingInfo through RefreshSupportUI.
        if (m_curKingInfo == null)//还未从服务器上获取城主战数据
        {
            this.DefaultState();
            return;
        }
        // The reply arrives through UpdateKingPowerTimes and replaces the timecount value set
        // below.
        CClientSendMessage.SendKingPowerRemainTime();
        m_curUnion = Client.GVGMgr.m_MyUnion;
        //清空双方节点
        this.ClearNode();
        m_FightNameLabel.text = GetBattleName(m_curKingInfo.fightCount);
        seconds = m_curKingInfo.timecount;
        m_updateTimeFlag = true;
        m_timeTipsLabel.text = CDataMgr.GetText(EClientText.E_CT_8355);
        // Draws the first value at once instead of waiting a second for Update.
        this.updateTimes();
        m_FightTypeLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3325), CDataMgr.GetText(EClientText.E_CT_3326));
        // A step with no case here leaves the buttons as they were before this enable.
        switch (Client.GVGMgr.GetKingPowerStep())
        {
            case KingPowerStep.KPS_ChooseKnight:
                this.DefaultState();
                // On this count the bid button replaces the choose-knight button. ClearNode keeps
                // the child named "BidKing" under the same count when step is 1.
                if (m_curKingInfo.fightCount == 8)
                {
                    this.BidKingState();
                    this.SetFightLogo();
                }
                else
                {
                    this.ChooseKnightState();
                }
                break;
            case KingPowerStep.KPS_SetFightMenu:
                this.SetFightMenuState();
                // openSupport reads the supporter counts of leftUnion and rightUnion, leaving a
                // count empty when that guild is missing.
                this.openSupport();
                this.SetFightLogo();
                break;
            // Entering the fight stops the countdown and hides the support area.
            case KingPowerStep.KPS_EnterFight:
                this.EnterFightState();
                this.closeTimes();
                this.closeSupport();
                this.SetFightLogo();
                break;
            case KingPowerStep.KPS_EndFight:
                this.EndFightState();
                this.closeSupport();
                this.SetFightLogo();
                break;
        }
    }

    /// <summary>
    /// Hides the five action buttons and the support area. It leaves the step label and union names
    /// untouched.
    /// </summary>
    void DefaultState()
    {
        m_BidBtn.SetActive(false);
        m_ChooseBtn.SetActive(false);
        m_FightBtn.SetActive(false);
        m_JoinListBtn.SetActive(false);
        m_FightMenuBtn.SetActive(false);
        this.closeSupport();
    }

    /// <summary>
    /// The left union is shown to everyone. The choose button, the right union and the second step
    /// text are shown only when the player's union is one of the two sides.
    /// </summary>
    void ChooseKnightState()
    {
        if (m_curKingInfo.leftUnion != null)
        {
            m_leftUnionName.text = m_curKingInfo.leftUnion.unionName;
            m_leftUnionLogo.spriteName = m_somebody;
        }
        m_FightStepLabel.text = CDataMgr.GetText(EClientText.E_CT_3324);
        //是否参战者
        if (this.IsFighter())
        {
            m_ChooseBtn.SetActive(true);
            if (m_curKingInfo.rightUnion != null)
            {
                m_FightStepLabel.text = CDataMgr.GetText(EClientText.E_CT_3331);
                m_rightUnionName.text = m_curKingInfo.rightUnion.unionName;
                m_rightUnionLogo.spriteName = m_somebody;
            }
        }
    }

    //竞拍
    void BidKingState()
    {
        m_BidBtn.SetActive(true);
        m_FightStepLabel.text = CDataMgr.GetText(EClientText.E_CT_3334);
    }

    /// <summary>
    /// In the fight-menu step the only action is the join list, and only fighters get it.
    /// </summary>
    void SetFightMenuState()
    {
        m_BidBtn.SetActive(false);
        m_ChooseBtn.SetActive(false);
        m_FightMenuBtn.SetActive(false);
        m_FightBtn.SetActive(false);
        //显示情况
        this.m_JoinListBtn.SetActive(this.IsFighter());
        m_FightStepLabel.text = string.Empty;
    }

    void EnterFightState()
    {
        m_BidBtn.SetActive(false);
        m_ChooseBtn.SetActive(false);
        m_JoinListBtn.SetActive(false);
        //参战者才可以点击战斗按钮
        this.m_FightBtn.SetActive(this.IsFighter());
        m_FightMenuBtn.SetActive(true);
        m_FightStepLabel.text = string.Empty;
    }

    void EndFightState()
    {
        m_BidBtn.SetActive(false);
        m_ChooseBtn.SetActive(false);
        m_FightBtn.SetActive(false);
        m_JoinListBtn.SetActive(false);
        m_FightMenuBtn.SetActive(false);
        m_FightStepLabel.text = CDataMgr.GetText(EClientText.E_CT_3349);
    }

    void closeTimes()
    {
        m_updateTimeFlag = false;
        m_TimeLabel.text = string.Empty;
        m_timeTipsLabel.text = string.Empty;
    }

    void closeSupport()
    {
        m_leftSupportBtn.SetActive(false);
        m_rightSupportBtn.SetActive(false);
        m_leftSupportNumber.text = string.Empty;
        m_rightSupportNumber.text = string.Empty;
        m_leftSupportDone.text = string.Empty;
        m_rightSupportDone.text = string.Empty;
    }

    /// <summary>
    /// Returns without change if no info is cached. A support_unionId of zero or less shows both
    /// support buttons. A match with either side's union ID hides both buttons and marks that side
    /// as supported. An ID that matches neither side leaves the buttons and marks as they were.
    /// Supporter counts are always refreshed and use the E_CT_3348 text as the format string.
    /// </summary>
    void openSupport()
    {
        if (m_curKingInfo == null)
        {
            return;
        }
        if (m_curKingInfo.support_unionId <= 0)//1：还未支持过
        {
            m_leftSupportBtn.SetActive(true);
            m_rightSupportBtn.SetActive(true);
            m_leftSupportDone.text = string.Empty;
            m_rightSupportDone.text = string.Empty;
        }
        else if (m_curKingInfo.leftUnion != null && m_curKingInfo.support_unionId == m_curKingInfo.leftUnion.unionId)
        {
            m_leftSupportDone.text = CDataMgr.GetText(EClientText.E_CT_3350);
            m_leftSupportBtn.SetActive(false);
            m_rightSupportBtn.SetActive(false);
            m_rightSupportDone.text = string.Empty;
        }
        else if (m_curKingInfo.rightUnion != null && m_curKingInfo.support_unionId == m_curKingInfo.rightUnion.unionId)
        {
            m_rightSupportDone.text = CDataMgr.GetText(EClientText.E_CT_3350);
            m_leftSupportBtn.SetActive(false);
            m_rightSupportBtn.SetActive(false);
            m_leftSupportDone.text = string.Empty;
        }
        m_leftSupportNumber.text = m_curKingInfo.leftUnion != null ? string.Format(CDataMgr.GetText(EClientText.E_CT_3348), m_curKingInfo.leftUnion.s_union_sum) : string.Empty;
        m_rightSupportNumber.text = m_curKingInfo.rightUnion != null ? string.Format(CDataMgr.GetText(EClientText.E_CT_3348), m_curKingInfo.rightUnion.s_union_sum) : string.Empty;
    }

    //是否参战者判断
    bool IsFighter()
    {
        bool flag = false;
        if (m_curUnion != null)
        {
            if (m_curKingInfo.leftUnion != null && m_curUnion.id == m_curKingInfo.leftUnion.unionId)
            {
                flag = true;
            }
            if (m_curKingInfo.rightUnion != null && m_curUnion.id == m_curKingInfo.rightUnion.unionId)
            {
                flag = true;
            }
        }
        return flag;
    }

    /// <summary>
    /// A missing side gets an empty name and the m_nobody sprite, so leftover names from an earlier
    /// state are cleared.
    /// </summary>
    void SetFightLogo()
    {
        if (m_curKingInfo.leftUnion != null)
        {
            m_leftUnionName.text = m_curKingInfo.leftUnion.unionName;
            m_leftUnionLogo.spriteName = m_somebody;
        }
        else
        {
            m_leftUnionName.text = string.Empty;
            m_leftUnionLogo.spriteName = m_nobody;
        }
        if (m_curKingInfo.rightUnion != null)
        {
            m_rightUnionName.text = m_curKingInfo.rightUnion.unionName;
            m_rightUnionLogo.spriteName = m_somebody;
        }
        else
        {
            m_rightUnionName.text = string.Empty;
            m_rightUnionLogo.spriteName = m_nobody;
        }
    }

    //刷新方法里全部清空
    void ClearNode()
    {
        var rightObject = m_rightParent.transform;
        for (var i = 0; i < m_rightParent.transform.childCount; i++)
        {
            Destroy(rightObject.GetChild(i).gameObject);
        }
        var leftObject = m_leftParent.transform;
        var num = m_leftParent.transform.childCount;
        for (var i = 0; i < num; i++)
        {
            var temp = leftObject.GetChild(i).gameObject;
            if (m_curKingInfo != null && temp.name == "BidKing"
                && m_curKingInfo.step == 1
                && m_curKingInfo.fightCount == 8)
            {
                continue;
            }
            Destroy(temp);
        }
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.UpdateKingPowerSupport -= this.RefreshSupportUI;
        Singleton<Client>.Instance.ViewJoinFighterSet -= this.ViewJoinFighterSetUI;
        Singleton<Client>.Instance.HideJoinFighterSet -= this.HideJoinFighterOrderUI;
        Singleton<Client>.Instance.KingBattleEnter -= this.OnKingBattleEnter;     // 玩家请求进入城主战
        Singleton<Client>.Instance.UpdateKingPowerTime -= this.UpdateKingPowerTimes;//城主战剩余时间
    }

    /// <summary>
    /// The count is cast to KingPowerFightCount. A value outside the eight cases yields an empty
    /// name.
    /// </summary>
    string GetBattleName(int count)
    {
        string name = string.Empty;
        switch ((KingPowerFightCount)count)
        {
            case KingPowerFightCount.KPFC_First:
                name = CDataMgr.GetText(EClientText.E_CT_3339);
                break;
            case KingPowerFightCount.KPFC_Second:
                name = CDataMgr.GetText(EClientText.E_CT_3340);
                break;
            case KingPowerFightCount.KPFC_third:
                name = CDataMgr.GetText(EClientText.E_CT_3341);
                break;
            case KingPowerFightCount.KPFC_Four:
                name = CDataMgr.GetText(EClientText.E_CT_3342);
                break;
            case KingPowerFightCount.KPFC_Five:
                name = CDataMgr.GetText(EClientText.E_CT_3343);
                break;
            case KingPowerFightCount.KPFC_Six:
                name = CDataMgr.GetText(EClientText.E_CT_3344);
                break;
            case KingPowerFightCount.KPFC_Seven:
                name = CDataMgr.GetText(EClientText.E_CT_3345);
                break;
            case KingPowerFightCount.KPFC_King:
                name = CDataMgr.GetText(EClientText.E_CT_3346);
                break;
        }
        return name;
    }

    /// <summary>
    /// Takes the new info and redraws only the support area. Buttons and logos keep their state.
    /// </summary>
    void RefreshSupportUI()
    {
        m_curKingInfo = Client.GVGMgr.kingPowerInfo;
        this.openSupport();
    }

    /// <summary>
    /// BattleType is set before the enter request. The scene load happens later, in
    /// OnKingBattleEnter, when the KingBattleEnter event fires.
    /// </summary>
    void OnEnterFight()
    {
        Client.KingMgr.BattleType = 1;
        CClientSendMessage.SendKingPowerEnter();
    }

    void OnViewBidKing()
    {
        this.LoadPrefab(m_BidKingPrefab);
    }

    void OnViewJoinFightList()
    {
        this.LoadPrefab(m_JoinFighterPrefab);
    }

    void OnViewFightMenu()
    {
        this.LoadPrefab(m_FightMenuPrefab);
    }

    void OnChooseFighter()
    {
        this.LoadPrefab(m_ChooseFighterPrefab);
    }

    void OnViewHelpRule()
    {
        this.LoadPrefab(m_HelpRulePrefab);
    }

    void OnViewDignitary()
    {
        this.LoadPrefab(m_DignitaryPrefab);
    }

    /// <summary>
    /// A null or empty prefab name is ignored. Every call adds a new instance under m_leftParent,
    /// so repeated clicks stack copies.
    /// </summary>
    void LoadPrefab(string prefabName)
    {
        if (string.IsNullOrEmpty(prefabName))
        {
            return;
        }
        GameObject prefabUI = Resources.Load(string.Format("Prefab/UI/{0}", prefabName)) as GameObject;
        NGUITools.AddChild(m_leftParent, prefabUI);
    }

    void ViewJoinFighterSetUI(bool flag)
    {
        if (flag)
        {
            this.OpenJoinFighterOrderUI();
        }
        else
        {
            this.CloseJoinFighterOrderUI();
        }
    }

    /// <summary>
    /// Creates the order panel only when m_rightParent has no child. This reuses the instance that
    /// HideJoinFighterOrderUI only deactivated.
    /// </summary>
    void OpenJoinFighterOrderUI()
    {
        if (string.IsNullOrEmpty(m_JoinFighterOrderPrefab)) { return; }
        int count = m_rightParent.transform.childCount;
        m_rightParent.SetActive(true);
        if (count == 0)
        {
            GameObject prefabUI = Resources.Load(string.Format("Prefab/UI/{0}", m_JoinFighterOrderPrefab)) as GameObject;
            NGUITools.AddChild(m_rightParent, prefabUI);
        }
        this.m_coexist.CheckCoexistsOn(this.m_rightParent);
    }

    /// <summary>
    /// Destroys the order panel, unlike HideJoinFighterOrderUI, which keeps it for reuse.
    /// </summary>
    void CloseJoinFighterOrderUI()
    {
        var rightObject = m_rightParent.transform;
        for (var i = 0; i < m_rightParent.transform.childCount; i++)
        {
            Destroy(rightObject.GetChild(i).gameObject);
        }
        this.m_coexist.CheckCoexistsOff(this.m_rightParent);
    }

    void HideJoinFighterOrderUI()
    {
        m_rightParent.SetActive(false);
        this.m_coexist.CheckCoexistsOff(this.m_rightParent);
    }

    void Update()
    {
        if (this.m_updateTimeFlag)
        {
            mDelta += Time.deltaTime;
            // mDelta is reset to zero rather than reduced, so any time beyond one second is
            // dropped.
            if (mDelta >= 1.0f)
            {
                this.updateTimes();
                mDelta = 0;
            }
        }
    }

    /// <summary>
    /// Example: seconds 3725 gives 3725/3600 = 1 hour, (3725/60)%60 = 2 minutes and 3725%60 = 5
    /// seconds, shown as "01:02:05", then counts down to 3724.
    /// </summary>
    void updateTimes()
    {
        if (seconds > 0)
        {
            //重新获取城主战剩余时间
            if (seconds == 20)
            {
                CClientSendMessage.SendKingPowerRemainTime();
                return;
            }
            int hours = (seconds / 3600) % 60;
            int minutes = (seconds / 60) % 60;
            int second = seconds % 60;
            m_TimeLabel.text = string.Format("{0:d2}:{1:d2}:{2:d2}", hours, minutes, second);
            seconds--;
        }
        else
        {
            // At zero or below the countdown stops and both time labels are cleared.
            this.closeTimes();
        }
    }

    void UpdateKingPowerTimes(int remainTimes)
    {
        seconds = remainTimes;
    }

    /// <summary>
    /// The UI does not change here. The result comes back through UpdateKingPowerSupport into
    /// RefreshSupportUI.
    /// </summary>
    void OnSupportLeftUnion()
    {
        if (m_curKingInfo != null && m_curKingInfo.leftUnion != null)
        {
            CClientSendMessage.SendKingPowerUnionSupport(m_curKingInfo.leftUnion.unionId);
        }
    }

    void OnSupportRightUnion()
    {
        if (m_curKingInfo != null && m_curKingInfo.rightUnion != null)
        {
            CClientSendMessage.SendKingPowerUnionSupport(m_curKingInfo.rightUnion.unionId);
        }
    }

    void OnKingBattleEnter()
    {
        // SetLife runs before the async scene load starts. The battle type is set right after the
        // load is started.
        Client.KingMgr.SetLife();
        Singleton<Client>.Instance.AsyncLoadLevel("GVGBattle", EClientState.E_CS_GvGBattle);
        Client.KingMgr.EnterGangBattleType = ENUM_ENTERGANGBATTLE.ENUM_ENTERGANGBATTLE_CITY;    // 城主战玩家面板开赛
    }
}
