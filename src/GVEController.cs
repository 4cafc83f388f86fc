/*
 * Drives the King GVE event panel. It redraws labels and buttons from the state and data held by
 * Client.GVGMgr whenever Client.Instance raises KingGVEUpdate. It also runs a per-second countdown
 * while the fight state is active. Two WaterMonsterAvatar instances are spawned under the "GVE"
 * object: the water effect once in Awake, and the monster only when the state switches into fight.
 * The monster is destroyed when the state moves to rank and when this component is destroyed.
 * m_preState remembers the last drawn state, so one-time actions run only on a state change.
 */
using UnityEngine;
using net_protocol;

public class GVEController : MonoBehaviour {

    public UILabel m_attackLabel;
    public UILabel m_tipsLabel;
    public GameObject m_attackLabelBG;
    public GameObject m_TopTenBtn;
    public GameObject m_AwardBtn;
    public GameObject GVETopTenPage;
    public GameObject m_AnimationPrefab;
    public UILabel m_TimeLabel;
    public UILabel m_TimeValue;
    public UILabel m_MyAttackLabel;

    /// <summary>
    /// Found by name in Awake when not assigned. Both avatars are parented here, and
    /// OnEnable/OnDisable show and hide it together with the panel.
    /// </summary>
    private GameObject m_AnimationParent = null;

    private WaterMonsterAvatar m_monster;
    private WaterMonsterAvatar m_water;

    /// <summary>
    /// True only while a fight countdown is running; Update checks it before ticking.
    /// </summary>
    private bool m_updateTimeFlag = false;
    /// <summary>
    /// Remaining countdown seconds, copied from kingGVE.remainTime and decremented once per
    /// displayed tick.
    /// </summary>
    private int seconds;
    /// <summary>
    /// Time accumulated since the last countdown tick.
    /// </summary>
    private float mDelta;

    /// <summary>
    /// Last state drawn by RefreshUI; comparing against it keeps spawning and button toggles to
    /// transitions only.
    /// </summary>
    KingGVEState m_preState = KingGVEState.KGS_Close;

    void Awake()
    {
        if (m_AnimationParent == null)
        {
            m_AnimationParent = GameObject.Find("GVE");
        }

        // The water effect is created once per component lifetime, unlike the monster, which
        // follows the state.
        PlayWaterEffect();
    }

    void OnDestroy()
    {
        DestroyMonster();
        DestroyWater();
    }

    void OnEnable()
    {
        // Reset to Close so that a panel reopened during a fight counts as a transition, and the
        // monster and fight buttons are set up again.
        m_preState = KingGVEState.KGS_Close;
        GVETopTenPage.SetActive(false);

        // Draws immediately from the cached data before subscribing, so the panel is correct even
        // if no update arrives.
        RefreshUI();

        // Every KingGVEUpdate redraws; OnDisable removes this handler so a hidden panel stops
        // reacting.
        Client.Instance.KingGVEUpdate += RefreshUI;

        if (m_AnimationParent.active == false)
        {
            m_AnimationParent.SetActive(true);
        }
    }

    void OnDisable()
    {
        Client.Instance.KingGVEUpdate -= RefreshUI;

        if (m_AnimationParent != null)
        {
            if (m_AnimationParent.active == true)
            {
                m_AnimationParent.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Rebuilds the panel for the current state. Label text is rewritten on every call, but
    /// spawning, destroying and button visibility only change when the state differs from
    /// m_preState. States not listed in the switch leave the UI as it is but still update
    /// m_preState.
    /// </summary>
    private void RefreshUI()
    {
        PBKingGVE kingGVE = Client.GVGMgr.m_KingGVE;
        KingGVEState state = Client.GVGMgr.GetKingGVEState();
        switch (state)
        {
            case KingGVEState.KGS_Close:
                // Stopping the countdown here makes Update stop ticking in the closed state.
                m_updateTimeFlag = false;
                m_attackLabel.text = string.Empty;
                m_tipsLabel.text = string.Empty;
                m_MyAttackLabel.text = string.Empty;
                m_TimeLabel.text = string.Empty;
                m_TimeValue.text = string.Empty;
                m_attackLabelBG.SetActive(false);
                m_TopTenBtn.SetActive(false);
                m_AwardBtn.SetActive(true);
                break;
            case KingGVEState.KGS_Fight:
                //[116]怪兽已攻陷%d处，剩余%d处怪兽待击退，再不阻止这些怪兽将会大肆横行......
                m_attackLabel.text = string.Format(CDataMgr.GetText(net_protocol.EClientText.E_CT_3398), kingGVE.inbreakNum, kingGVE.monsterNum);
                m_tipsLabel.text = CDataMgr.GetText(net_protocol.EClientText.E_CT_3386);
                //[116]已击退%d只怪兽
                m_MyAttackLabel.text = string.Format(CDataMgr.GetText(net_protocol.EClientText.E_CT_3407), kingGVE.killNum);
                //[116]距击退下一波怪兽时间
                m_TimeLabel.text = CDataMgr.GetText(net_protocol.EClientText.E_CT_3406);
                m_TimeValue.text = string.Empty;
                // Restarts the countdown from the server value on each update, then shows the
                // first value right away instead of waiting a second.
                seconds = kingGVE.remainTime;
                m_updateTimeFlag = true;
                updateTimes();
                // Only on entering fight: spawn the monster (PlayMonster skips this if one exists)
                // and swap the award button for the top-ten button.
                if (m_preState != state)
                {
                    PlayMonster();
                    m_attackLabelBG.SetActive(true);
                    m_TopTenBtn.SetActive(true);
                    m_AwardBtn.SetActive(false);
                }
                break;
            case KingGVEState.KGS_Rank:
                // With no recorded last killer, the attack banner and its background are hidden.
                if (string.IsNullOrEmpty(kingGVE.lastKillerName))
                {
                    m_attackLabel.text = string.Empty;
                    m_attackLabelBG.SetActive(false);
                }
                else
                {
                    m_attackLabel.text = string.Format(CDataMgr.GetText(net_protocol.EClientText.E_CT_3397), kingGVE.lastKillerServer, kingGVE.lastKillerName);
                    m_attackLabelBG.SetActive(true);
                }
                m_updateTimeFlag = false;
                m_tipsLabel.text = string.Empty;
                m_MyAttackLabel.text = string.Empty;
                m_TimeLabel.text = string.Empty;
                m_TimeValue.text = string.Empty;
                // On leaving fight for rank, the monster is removed but the top-ten button stays
                // visible.
                if (m_preState != state)
                {
                    DestroyMonster();
                    m_TopTenBtn.SetActive(true);
                    m_AwardBtn.SetActive(false);
                }
                break;
        }

        m_preState = state;
    }

    /// <summary>
    /// Creates the monster avatar from the shared prefab at most once. Its clip name and scale come
    /// from row 1 of the GvG config.
    /// </summary>
    void PlayMonster()
    {
        if (m_monster == null)
        {
            UnityEngine.Vector3 monsterPos = new UnityEngine.Vector3(0, -70, 0);
            GameObject go = NGUITools.AddChild(m_AnimationParent, m_AnimationPrefab);
            m_monster = go.GetComponent<WaterMonsterAvatar>();
            // An x scale of -1 mirrors the monster horizontally. UpdateDepth gives it a render
            // depth one higher than the water instance, which comes from the same prefab.
            m_monster.transform.localScale = new UnityEngine.Vector3(-1, 1, 1);
            m_monster.UpdateDepth();
            string iconMonster = CDataMgr.GvGConfig.GetData<string>(1, WDB_GvGConfig.IconMonster);
            float scaleMonster = CDataMgr.GvGConfig.GetData<float>(1, WDB_GvGConfig.ScaleMonster);
            m_monster.transform.localPosition = monsterPos;
            m_monster.PlayAnimation(iconMonster, scaleMonster);
        }
    }

    /// <summary>
    /// Creates the water avatar once, with its own clip name and scale from row 1 of the GvG
    /// config.
    /// </summary>
    void PlayWaterEffect()
    {
        if (m_water == null)
        {
            UnityEngine.Vector3 waterPos = new UnityEngine.Vector3(20, -58, 0);
            GameObject go = NGUITools.AddChild(m_AnimationParent, m_AnimationPrefab);
            m_water = go.GetComponent<WaterMonsterAvatar>();

            string iconWater = CDataMgr.GvGConfig.GetData<string>(1, WDB_GvGConfig.IconWater);
            float scaleWater = CDataMgr.GvGConfig.GetData<float>(1, WDB_GvGConfig.ScaleWater);

            m_water.transform.localPosition = waterPos;
            m_water.PlayAnimation(iconWater, scaleWater);
        }
    }

    void DestroyMonster()
    {
        if (m_monster != null)
        {
            // The field is cleared as well, so a later PlayMonster creates a new instance.
            Destroy(m_monster.gameObject);
            m_monster = null;
        }
    }

    void DestroyWater()
    {
        if (m_water != null)
        {
            Destroy(m_water.gameObject);
            m_water = null;
        }
    }

    /// <summary>
    /// Opens the top-ten page if it is not already showing; the page closes itself by destroying
    /// its own object.
    /// </summary>
    void OnGVETopTen()
    {
        if (!GVETopTenPage.active)
        {
            GVETopTenPage.SetActive(true);
        }
    }

    /// <summary>
    /// Entering the fight scene is only requested while in the fight state. Otherwise a centred tip
    /// shows the configured start time.
    /// </summary>
    void OnAttackMonster()
    {
        if (Client.GVGMgr.GetKingGVEState() == KingGVEState.KGS_Fight)
        {
            // The scene level is set before the enter request is sent.
            Client.CurrentScene.Level = 1;
            CClientSendMessage.SendKingGVEEnterScene();
        }
        else
        {
            //[116]怪兽将在%s到来，到时再来击退怪兽吧。
            string text = CDataMgr.GvGConfig.GetData<string>(1, WDB_GvGConfig.Time1);
            string msg = string.Format(CDataMgr.GetText(net_protocol.EClientText.E_CT_3373), text);
            Client.DoTishiCentre(0, msg, 1);
        }
    }

    void OnObtainAward()
    {
        // The award request is only sent when the manager reports an award; otherwise a "no award"
        // tip is shown.
        if (Client.GVGMgr.HasAward())
        {
            CClientSendMessage.SendKingGVEGetAward();
        }
        else
        {
            //[116]暂时没有可领取的奖励
            Client.DoTishiCentre(0, CDataMgr.GetText(net_protocol.EClientText.E_CT_3400), 1);
        }
    }

    /// <summary>
    /// Advances the countdown once per accumulated second. Any fraction beyond one second is
    /// dropped when mDelta resets to 0, not carried over.
    /// </summary>
    void Update()
    {
        if (m_updateTimeFlag)
        {
            mDelta += UnityEngine.Time.deltaTime;
            if (mDelta >= 1)
            {
                updateTimes();
                mDelta = 0;
            }
        }
    }

    /// <summary>
    /// Formats and then decrements the remaining seconds. For example, 3725 shows "01:02:05"
    /// (3725/3600=1, 3725/60%60=2, 3725%60=5) and leaves 3724. At zero or below it stops ticking
    /// and shows "00:00".
    /// </summary>
    void updateTimes()
    {
        if (seconds > 0)
        {
            int hour = seconds / 3600 % 60;
            int minute = seconds / 60 % 60;
            int second = seconds % 60;
            m_TimeValue.text = string.Format("{0:d2}:{1:d2}:{2:d2}", hour, minute, second);
            seconds--;
        }
        else
        {
            m_updateTimeFlag = false;
            m_TimeValue.text = "00:00";
        }
    }
}
