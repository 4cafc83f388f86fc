/*
 * Main convoy map screen. Awake subscribes seven client events and loads the background. Start
 * builds the map (path lines, red flag, castle, and one player marker per birth point), fills the
 * daily counters and sends ConvoyEnter. The server answers through RefreshMySelfConvoy, which
 * carries the player's own timer and rob count, and RefreshConvoyPlayer, which places other
 * players onto the markers in order. Update pumps Client.Update every frame and ticks the
 * countdown; at zero, TimeOver resets the display, enables the award and asks for a route refresh.
 * Buttons open the log and people panels, pay to finish early, or claim the award.
 */
using System.Collections.Generic;
using net_protocol;
using UnityEngine;

public class GuardianShipController : MonoBehaviour
{
    public GameObject m_ConvoyPeopleUI;
    public GameObject m_ConvoyLogUI;

    public UILabel m_TimeLabel;
    public UILabel m_ConvoyNumLabel;
    public UILabel m_RobMeNumLabel;
    public UILabel m_RobOtherNumLabel;

    public GameObject m_ClearCDBtn;

    public UIImageButton m_AwardBtn;

    public UITexture m_background;

    public GameObject m_wayPointPrefab;
    public GameObject m_wayFlagPrefab;
    public GameObject m_peoplePrefab;

    public GameObject m_wayParent;

    /// <summary>
    /// Markers in birth-point order; a marker's index in this list decides which player
    /// RefreshPeople puts on it.
    /// </summary>
    private List<PeopleFlagController> peoples = new List<PeopleFlagController>();

    /// <summary>
    /// These fields drive the countdown: the flag enables ticking in Update, mDelta adds up frame
    /// time, and seconds is set by RefreshMySelf.
    /// </summary>
    private bool m_updateTimeFlag;
    private float mDelta;
    private int seconds;

    void Awake()
    {
        Singleton<Client>.Instance.ObtainConvoyAwardSuccess += ConvoyAward;
        Singleton<Client>.Instance.RefreshMySelfConvoy += RefreshMySelf;
        Singleton<Client>.Instance.RefreshConvoyPlayer += RefreshPeople;
        Singleton<Client>.Instance.ConvoyDirectComplete += TimeOver;
        Singleton<Client>.Instance.DayCountUpdate += UpdateDayNumber;
        Singleton<Client>.Instance.ReplaceFirstPeople += ReplacePeopleToMe;
        Singleton<Client>.Instance.DayCountReset += ResetCount;

        // Loaded in Awake so the background is on the material before the screen first renders.
        DownloadBgTexture();
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.ObtainConvoyAwardSuccess -= ConvoyAward;
        Singleton<Client>.Instance.RefreshMySelfConvoy -= RefreshMySelf;
        Singleton<Client>.Instance.RefreshConvoyPlayer -= RefreshPeople;
        Singleton<Client>.Instance.ConvoyDirectComplete -= TimeOver;
        Singleton<Client>.Instance.DayCountUpdate -= UpdateDayNumber;
        Singleton<Client>.Instance.ReplaceFirstPeople -= ReplacePeopleToMe;
        Singleton<Client>.Instance.DayCountReset -= ResetCount;

        ClearBgTextrue();
    }

    private void DownloadBgTexture()
    {
        // Synchronous load; on null the material keeps whatever texture it already had.
        Texture2D tex1 = Singleton<Client>.Instance.BundleManager.SyncLoadTex("UITexture/GangCity/duizhanditu.jpg", false);
        if (tex1 != null)
        {
            m_background.material.mainTexture = tex1;
        }
    }

    private void ClearBgTextrue()
    {
        // Detaches the loaded texture from the material when the screen is destroyed.
        m_background.material.mainTexture = null;
        m_background = null;
    }

    void Start()
    {
        InitUI();
        // The timer and robbed count stay blank until the server sends the player's own convoy
        // state.
        m_TimeLabel.text = string.Empty;
        m_RobMeNumLabel.text = string.Empty;
        m_ClearCDBtn.SetActive(false);
        m_AwardBtn.enable = false;

        int count1 = Client.QueryDayCountByType(DayCountEnum.DC_CONVOY_COUNT);
        // Row 1 of the ConvoyExplain table: column 1 is used as the daily convoy limit, column 2
        // as the rob limit, column 3 as the times one can be robbed, and column 4 as the cost per
        // minute of skipping.
        int maxCount1 = CDataMgr.ConvoyExplain.GetData<int>(1, 1);
        m_ConvoyNumLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3195), count1, maxCount1);

        int count2 = Client.QueryDayCountByType(DayCountEnum.DC_WREST_COUNT);
        int maxCount2 = CDataMgr.ConvoyExplain.GetData<int>(1, 2);
        m_RobOtherNumLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3197), count2, maxCount2);

        // Sent after InitUI, so the markers that the server's player list fills already exist.
        CClientSendMessage.SendConvoyEnter();
    }

    /// <summary>
    /// Only the convoy and rob counters are redrawn; other day-count types are ignored.
    /// </summary>
    private void UpdateDayNumber(DayCountEnum type)
    { 
        if (type == DayCountEnum.DC_CONVOY_COUNT)
        {
            int count1 = Client.QueryDayCountByType(DayCountEnum.DC_CONVOY_COUNT);
            int maxCount1 = CDataMgr.ConvoyExplain.GetData<int>(1, 1);
            m_ConvoyNumLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3195), count1, maxCount1);
        }
        else if (type == DayCountEnum.DC_WREST_COUNT)
        {
            int count2 = Client.QueryDayCountByType(DayCountEnum.DC_WREST_COUNT);
            int maxCount2 = CDataMgr.ConvoyExplain.GetData<int>(1, 2);
            m_RobOtherNumLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3197), count2, maxCount2);
        }
    }

    private void InitUI()
    {
        // The people markers are created last, and only CreatePeople fills the `peoples` list.
        CreateWayPoints();
        CreatRedFlag();
        CreateCastle();
        CreatePeople();
    }

    private void CreateWayPoints()
    {
        // Every pose on all three paths becomes one line segment.
        foreach (PosAndAngle paa in Client.GuardianShipMgr.PathZero)
        {
            CreateWayPoint(paa);
        }
        foreach (PosAndAngle paa in Client.GuardianShipMgr.PathOne)
        {
            CreateWayPoint(paa);
        }
        foreach (PosAndAngle paa in Client.GuardianShipMgr.PathTwo)
        {
            CreateWayPoint(paa);
        }
    }

    private void CreateWayPoint(PosAndAngle paa)
    {
        GameObject go = NGUITools.AddChild(m_wayParent, m_wayPointPrefab);
        go.transform.localPosition = paa.pos;
        go.transform.localEulerAngles = paa.rotaion;



        UISprite spr = go.GetComponent<UISprite>();
        if (spr != null)
        {
            spr.spriteName = "lineline";
            // Every segment uses the same sprite and a fixed 10×28 scale; the pose supplies only
            // position and rotation.
            spr.transform.localScale = new Vector3(10, 28, 1);
        }
    }

    private void CreatRedFlag()
    { 
        GameObject go1 = NGUITools.AddChild(m_wayParent, m_wayPointPrefab);
        UISprite spr1 = go1.GetComponent<UISprite>();
        if (spr1 != null)
        {
            spr1.spriteName = "watchflag";
            spr1.transform.localScale = new Vector3(68, 163, 1);
            // The position is set only when the prefab has a sprite, so without one the flag stays
            // at the parent's origin.
            go1.transform.localPosition = Client.GuardianShipMgr.RedFlagPoint;
        }
    }

    private void CreateCastle()
    {
        GameObject go = NGUITools.AddChild(m_wayParent, m_wayFlagPrefab);
        UISprite spr = go.GetComponent<UISprite>();
        if (spr != null)
        {
            spr.spriteName = "watchalcazar";
            spr.transform.localScale = new Vector3(144, 142, 1);
            go.transform.localPosition = Client.GuardianShipMgr.CastlePoint;
        }
    }

    private void RefreshPeople(List<PBConvoyPlayer> players)
    { 
        // All markers are reset first, so markers beyond the new player count return to their
        // birth-point state.
        foreach (PeopleFlagController ctlr in peoples)
        {
            ctlr.ResetPeople();
        }
        int i = 0;
        int _count = peoples.Count;
        foreach (PBConvoyPlayer player in players)
        {
            // Players beyond the marker count are dropped. For example, with 4 markers and 6
            // players only the first 4 are shown.
            if (i < _count)
            {
                PeopleFlagController ctlr = peoples[i];
                ctlr.SetData(player.role_id, player.convoy_id, player.role_name, player.role_level, player.convoy_obj);
                i++;
            }
        }
    }

    private void CreatePeople()
    {
        foreach (BirthPoint point in Client.GuardianShipMgr.BirthPoints)
        {
            GameObject go = NGUITools.AddChild(m_wayParent, m_peoplePrefab);
            PeopleFlagController ctrl = go.GetComponent<PeopleFlagController>();
            // Each marker starts from its birth point's path number and position.
            ctrl.SetData(point.wayNumber, point.pos);
            go.transform.localPosition = point.pos;
            
            peoples.Add(ctrl);
        }
    }

    private void RefreshMySelf(PBConvoyPlayer player)
    {
        int maxCount = CDataMgr.ConvoyExplain.GetData<int>(1, 3);  //最大可被打劫次数
        int robCount = 0;  //可被打劫次数
        // A null player means no active convoy: seconds and the rob count both end up 0.
        if (player != null)
        {
            seconds = player.left_time;  //剩余时间
            robCount = player.wrest_count; //可被打劫次数
            // State 2 enables the award button; other states leave it as it was and do not disable
            // it.
            if (player.state == 2) //允许领取奖励
            {
                m_AwardBtn.enable = true;
            }
        }
        else
        { 
            seconds = 0;
        }

        string clock = CDataMgr.GetText(EClientText.E_CT_3193);
        // Without time left, the clock shows text E_CT_3193 and the countdown flag is not turned
        // on here.
        if (seconds > 0)
        {
            m_updateTimeFlag = true;
            m_ClearCDBtn.SetActive(true);
            // Same formatting as updateTimes. For example, 125 seconds shows as 00:02:05.
            int hours = seconds / 3600 % 60;
            int minutes = seconds / 60 % 60;
            int sec = seconds % 60;
            clock = string.Format("{0:d2}:{1:d2}:{2:d2}", hours, minutes, sec);
        }


        m_RobMeNumLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3196), robCount, maxCount);
        m_TimeLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3194), clock);
    }

    private void ReplacePeopleToMe(PBConvoyPlayer player)
    {
        // Updates the player's own panel, then puts the player onto the first marker still in its
        // original state. The break limits this to one marker, and if no marker is original only
        // the panel changes.
        RefreshMySelf(player);
        foreach (PeopleFlagController ctrl in peoples) 
        { 
            if(ctrl.IsOriginal)
            {
                ctrl.SetData(player.role_id, player.convoy_id, player.role_name, player.role_level, player.convoy_obj);
                break;
            }
        }
    }

    void Update()
    {
        // The client's per-frame update is driven from this component's Update, before the
        // countdown tick.
        Singleton<Client>.Instance.Update();
        if (m_updateTimeFlag)
        {
            mDelta += Time.deltaTime;
            if (mDelta >= 1)
            {
                updateTimes();
                mDelta = 0;
            }
        }
    }

    private void updateTimes()
    {
        if (seconds > 0)
        {
            // Same split as in RefreshMySelf; the decrement below runs after display, so 1 is
            // shown before time runs out.
            int hours = seconds / 3600 % 60;
            int minutes = seconds / 60 % 60;
            int sec = seconds % 60;

            string clock = string.Format("{0:d2}:{1:d2}:{2:d2}", hours, minutes, sec);
            m_TimeLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3194), clock);
            seconds--;
        }
        else
        {
            // Reaching zero here runs the same path as the server's direct-complete event.
            TimeOver();
        }
    }

    private void TimeOver()
    {
        // Also called directly by the ConvoyDirectComplete event. It stops the tick, shows 0
        // robbed, hides the skip button, enables the award and asks for new routes.
        m_updateTimeFlag = false;
        int maxCount = CDataMgr.ConvoyExplain.GetData<int>(1, 3);
        m_RobMeNumLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3196), 0, maxCount);
        m_TimeLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3194), CDataMgr.GetText(EClientText.E_CT_3193));
        m_ClearCDBtn.SetActive(false);
        m_AwardBtn.enable = true;
        Client.ShowSystemText(EClientText.E_CT_3212);
        //刷新路线
        CClientSendMessage.SendConvoyRefresh();
    }

    void OnRefreshMap()
    {
        CClientSendMessage.SendConvoyRefresh();
    }

    void OnOpenLog()
    {
        m_ConvoyLogUI.SetActive(true);
        // The log and people panels take turns: opening one hides the other.
        if(m_ConvoyPeopleUI.active)
        {
            m_ConvoyPeopleUI.SetActive(false);
        }
    }

    void OnConvoyPeople()
    {
        m_ConvoyPeopleUI.SetActive(true);
        if (m_ConvoyLogUI.active)
        {
            m_ConvoyLogUI.SetActive(false);
        }
    }

    void OnClearCD()
    {
        MessageBox mb = new MessageBox();
        // Partial minutes round up. For example, 61 seconds gives ceil(1.0167) = 2 minutes, so the
        // price is 2 times column 4 of the table; 0 seconds gives a price of 0.
        int minutes = Mathf.CeilToInt((float)seconds / 60);
        int Rmb = CDataMgr.ConvoyExplain.GetData<int>(1, 4);
       
        string tips = string.Format(CDataMgr.GetText(EClientText.E_CT_3204), minutes * Rmb);
        // The request is sent only on OK; the server's reply comes back through
        // ConvoyDirectComplete into TimeOver.
        mb.Show(tips, this.gameObject, new MessageBox.OnOK(() => { CClientSendMessage.SendConvoyDirectComplete(); }), null);
    }

    void OnObtainAward()
    {
        CClientSendMessage.SendConvoyDrawAward();
    }

    private void ConvoyAward(string message)
    {
        MessageBox mb = new MessageBox();
        // The award button is disabled only when the player dismisses the message, not when the
        // message first appears.
        mb.ShowSingleBtn(message, this.gameObject, new MessageBox.OnOK(() => { m_AwardBtn.enable = false; }));
    }

    private void ResetCount()
    { 
        int count1 = Client.QueryDayCountByType(DayCountEnum.DC_CONVOY_COUNT);
        int maxCount1 = CDataMgr.ConvoyExplain.GetData<int>(1, 1);
        m_ConvoyNumLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3195), count1, maxCount1);

        int count2 = Client.QueryDayCountByType(DayCountEnum.DC_WREST_COUNT);
        int maxCount2 = CDataMgr.ConvoyExplain.GetData<int>(1, 2);
        m_RobOtherNumLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3197), count2, maxCount2);
    }
}
