/*
 * Runs one battle scene as a singleton MonoBehaviour that other code reaches through mSelf. Start
 * reads the scene's config row, loads the map and sets up the move range, then initialises by
 * scene type (PVE, PVP, async PVP, PVSOLE, PVEMORE) and starts the result-check coroutine. Each
 * frame Update pumps the client, shows the remaining time, preloads the next order's monsters,
 * adds monsters while brushing is on, and opens the next section when the main object crosses the
 * move line. The sections are laid out by m_RangeInitLeft plus multiples of m_iSceneLength, and
 * SetLeftRange and SetRightRange move m_Range and m_fMoveLineX. CurrOrder, CurrAttackOrder and the
 * m_bBegin, m_bEnd and m_bBushMonster flags are shared by every step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using EasyMotion2D;
using net_protocol;
public partial class SceneControl : MonoBehaviour {
	#region 怪物属性
	private const string m_FailAudioClipName = "Assets/Resources/Music/background/gameover.mp3";
    private const string m_WinAudioClipName = "Assets/Resources/Music/background/Win1.mp3";

	//  场景管理, 在起始点创建
	public static SceneControl mSelf;
	//  时间
	float m_fTotalTime = 0.0f;
	/// <summary>
	/// Update adds smoothDeltaTime here once m_bBegin is set, and DisplayTime clamps it to
	/// m_fTotalTime, so the shown remainder stops at zero.
	/// </summary>
	float m_fUseTime = 0.0f;
	/// <summary>
	/// Width of one order's section: InitMap sets it to SceneTotalLength / 3, which is 1250 with
	/// the default 3750.
	/// </summary>
	float m_iSceneLength = 0.0f;

	public ModelGameObject MainObject = null;
	ModelSceneMonster m_mSceneMonModel = null;

	int m_iSceneId = 0;
    int m_iRowCount = 0;
    int m_iColumnCount = 0;

	JSONArray m_jDialogs = null;
	JSONArray m_jScenes = null;
	JSONArray m_jMonsters = null;

	int m_iDialogType = 0;
	int m_iJMonstersIndex = 0;
    int m_iDisplayedMonster = 0;
    int m_iReqAddMonster = 0;
	int m_iMaxDisNum = 0;

	float m_lCheckBeginTime = 0;
	float m_lGoBeginTime = 0;
	float m_lAddMonsterBeginTime = 0;

	/// <summary>
	/// Update calls BrushScene when this many seconds have passed since m_lCheckBeginTime; at the
	/// default 0 it runs every frame once the scene has begun.
	/// </summary>
	float m_fCheckTime = 0.0f;

	//  总怪物量, 死亡怪物量
	SafeInteger m_iTotalMonster = 0;
	public SafeInteger m_iDeathMonster = 0;

    public int TotalMonster
    {
        get
        {
            return m_iTotalMonster;
        }
        set
        {
            m_iTotalMonster = value;
        }
    }

    public int DeathMonster
    {
        get
        {
            return m_iDeathMonster;
        }
    }

    public int MonsterTotalNum
    {
        get
        {
            return m_iMonsterTotalNum;
        }
        set
        {
            m_iMonsterTotalNum = value;
        }
    }

    public int CurrOrder
    {
        get
        {
            return m_iCurrOrder;
        }
    }

    /// <summary>
    /// SetLeftRange stores its order argument here, and Update preloads order CurrAttackOrder + 1
    /// while this value is above 0 and below TotalOrder.
    /// </summary>
    public int CurrAttackOrder
    {
        get
        {
            return m_iCurrAttackOrder;
        }
    }

    public int TotalOrder
    {
        get
        {
            return m_iTotalOrder;
        }
    }

    /// <summary>
    /// AddCombo raises this by one and ReduceCombo sets it back to 0; MaxCombo keeps the highest
    /// value reached.
    /// </summary>
    public int Combo
    {
        get
        {
            return m_iCombo;
        }
    }

    public int MaxCombo
    {
        get
        {
            return m_iMaxCombo;
        }
    }
	//
	int m_iTaskId = 0;
	int m_iDialogEndId = 0;

	JSONObject m_jCurrSceneObject = null;
	string m_sSceneConfigName = null;
    string m_sSceneConfigNameOne = null;
	/// <summary>
	/// InitMap divides this by 3 to get the width of each section.
	/// </summary>
	public float SceneTotalLength = 3750;//总长度，主角需要走的长度
    //总运镜数
	float m_Scenecount = 1;

	public Dictionary<int, List<ModelGameObject>> m_dEnemyAllGamObjs = new Dictionary<int, List<ModelGameObject>>(10); //<怪物Session>

	//  发射器队列
	public Dictionary<int, ModelEmitter> m_dMEmitters = new Dictionary<int, ModelEmitter>();
	public Dictionary<int, ModelBullet> m_dMBullets = new Dictionary<int, ModelBullet>();
	public Dictionary<int, ModelDeath> m_dMDeaths = new Dictionary<int, ModelDeath>();
    //  召唤物队列
    public List<CrossControl> CrosseList = new List<CrossControl>();
	//子弹列表
	//预申请数量
	public int InitBulletCount = 10;
	//玩家ModelID
	public int m_iPlayerId = 1;
	public ArrayList m_lCBullets = new ArrayList();

	//通知服务器消灭怪物列表
	private List<PBMonsterCount> m_lMonsterDeaths = new List<PBMonsterCount>();

	MoveRange m_Range = null;
	int m_RangeInitLeft = 0;
    float m_fMoveLineX = 0;
	#endregion

	#region  怪物分组
	//生成怪的Ai控制器
	AreaMath m_aAreaMath;
	#endregion

	#region  UI界面
	//  地图
	public int m_iInitMonsterCount = 1;
	public float m_fBushMonster = 1000.0f;

	SafeInteger m_iMonsterTotalNum = 0;
	SafeInteger m_iCurrOrder = 0;
    SafeInteger m_iCurrAttackOrder = 0;
	/// <summary>
	/// Defaults to 3 orders, the same count InitMap uses to split SceneTotalLength into sections.
	/// </summary>
	SafeInteger m_iTotalOrder = 3;
	//添加怪物间隔
	float m_fAddMonsterTime = 1.0f;
	float m_fCellWidth = 0.0f;
	float m_fCellHeight = 0.0f;
	public EasyMotion2D.Camera2D m_Camera2D = null;
	public Camera mUICamera = null;
	public Camera mCamera2D = null;

	//  资源ID  to  ModelObject
	//  Xml->Effect, Weapon
	Dictionary<int, ModelEffect> m_dEffects = new Dictionary<int, ModelEffect>();
	Dictionary<int, ModelPlayer> m_dMonsterModels = new Dictionary<int, ModelPlayer>();
	Dictionary<int, ModelPlayer> m_dPlayerModels = new Dictionary<int, ModelPlayer>();
	Dictionary<int, ModelCross> m_dCrossModels = new Dictionary<int, ModelCross>();
	//
	List<EffectControl> m_lEffects = new List<EffectControl>();
	List<BufferControl> m_lBufferEffects = new List<BufferControl >();
	public int InitBufEffCount = 5;
	//  UI
	PlayerControl m_pPlayControl = null;
	public UIPlayerInfo UIRoleInfo = null;
	public UIPlayerPanel UILPlayerPanel = null;
	public UIPlayerPanel UIRPlayerPanel = null;

	public GameObject attackEffectPrefab;
	public GameObject NamePrefab;
    public GameObject MonsterNamePrefab;

	public GameObject uiExitButton;

	public GameObject CenterObj = null;
	public GameObject LeftBottom = null;
	public ScenePlayEffect scenePlayEffect = null;
	public ComboEffect CombEffect = null;
	public GoEffect GoEffect = null;
	public DamageEffect DamageEffect = null;
	public AddMoneyEffect addMoneyEffect = null;
	public SummaryUI SummaryResultUI = null;
	FightUI fightUI = null;
	public PVPSummary PVPSummaryUI = null;
	ReadyEffect ReadyEffectUI = null;
	SceneMessage UISceneMessage = null;
	SceneMessage UIAutoFightMessage = null;
	//  当前连击数
	public SafeInteger m_iCombo = 0;
	SafeInteger m_iMaxCombo = 0;
	public Vector3 m_vInitPosition = Vector3.zero;
	/// <summary>
	/// Start sets this to -1, NetWorkState sets it to the disconnected state, and Update sets it to
	/// 1 while a PVEMORE client waits for others; the PVEMORE preload in Update runs only while it
	/// is -1.
	/// </summary>
	public int Statue = -1;
	List<AttackEffect> m_lAttackEffects = new List<AttackEffect>();
	public int InitEffectCount = 4;
	public int[] CommonEffectIds = null;
	public bool IsAttack = false;
	int m_iPvpCount = 1;
	int m_iBodyId = 0;
	int m_iWeaponId = 0;
	string m_sBody = string.Empty;
	string m_sWeapon = string.Empty;
	int m_iPvpPlayerCount = 1;

	//Loading
	bool m_bBeforeLoaded = true;

	#endregion

	#region 副本奖励
	int m_iTotalMoney = 0;
	int m_iDropMoney = 0;
	int m_iDropTotalMoney = 0;
	int m_iProbability = 1;
	//  怪物ID
	long m_lCurrMonsterSession = 0;
	//
	bool m_bWinEnd = false;
	#endregion

	#region 复活
	SafeInteger m_iCurrReLiveCount = 0;
	SafeInteger m_iTotalReLiveCount = 0;

    public int CurrReLiveCount
    {
        get
        {
            return m_iCurrReLiveCount;
        }
    }

    public int TotalReLiveCount
    {
        get
        {
            return m_iTotalReLiveCount;
        }
    }
	#endregion

	//Cross
	long MAX_CROSSID = 100000000L;
	
    public Dictionary<int, List<ModelGameObject>> m_dTrapAllGamObjs = new Dictionary<int, List<ModelGameObject>>(10);

    public bool IsSendDeadMsg
    {
        get
        {
            return m_bSendDeadMsg;
        }
        set
        {
            m_bSendDeadMsg = value;
        }
    }
	bool m_bSendDeadMsg = false;
	long m_lCurrTrapSession = 100000000L;
	bool m_bBushMonster = false;
	int m_iBeforeIndex = 0;
	float m_lBeforeBeginTime = 0;
	long BASE_BULLET_SESSIONID = 100000000L;
	GameObject m_gEffectPrefab = null;
	GameObject m_gBulletPrefab = null;
	GameObject m_gBufferPrefab = null;
	GameObject m_gCrossPrefab = null;
	GameObject m_gTrapPrefab = null;
	UIRelive m_UIRelive = null;
	UIRelive.OperateDHandler m_ReliveHandler;
	public float mBeginComboTime = 0;

	/// <summary>
	/// OnDestroy clears this, and Update returns at once when it is false.
	/// </summary>
	bool m_bWorking = true;

	SpeekPanel m_SpeekPanel = null;

	Dictionary<long, ModelGameObject> m_FriendGamObjs = new Dictionary<long, ModelGameObject>();
	public System.Collections.Generic.Dictionary<long, ModelGameObject> EnemyGamObjs
	{
		get
		{
			return m_EnemyGamObjs;
		}
		set
		{
			m_EnemyGamObjs = value;
		}
	}
	//Trap
	Dictionary<long, ModelGameObject> m_TrapGameObjs = new Dictionary<long, ModelGameObject>();

	Dictionary<long, ModelGameObject> m_EnemyGamObjs = new Dictionary<long, ModelGameObject>();

	Dictionary<int, ModelBuffer> m_BackBuffers = new Dictionary<int, ModelBuffer>();

	Dictionary<BUFFER_ELEMENT_TYPE, ModelElement> m_BufferElements = new Dictionary<BUFFER_ELEMENT_TYPE, ModelElement>();

	/// <summary>
	/// Update clears this at the start of every frame, and the BushSceneAdd call later in that
	/// frame runs only while it is still false, so a call earlier in the frame that sets it skips
	/// the add for that frame.
	/// </summary>
	bool m_bBeferLoaded = false;
	UISmallRelive uiSmallRelive = null;
	bool m_bBossDeath = false;
	GameObject Players;

	//Reconnect
	public int m_iBossId = 0;
	public int m_iCurrScene = 0;
	bool m_bSceneBegin = false;
	public bool m_bBegin = false;
	public bool m_bEnd = false;
	long m_lShengWang = 0;
	long m_lRongYu = 0;
	long m_LJiFen = 0;
	long m_LXunZhang = 0;
	public bool m_bCanBegin = false;
	public bool m_bCanBegined = false;
	public NextScene OnNextScene;
	List<System.Object> m_JsonList;
	//自定义对话
	public string DialogPrefabName = null;
	//循环创建特效
	public Transform RootTrans;
	/// <summary>
	/// Lets Update's move-line check run even after the scene has begun; it is cleared once the
	/// line is crossed.
	/// </summary>
	bool m_bSetMainAi = false;
	public long CurBulletSessionID;
	public CameraControl CamCon;
	public TotalDamageControl CTotalDamage;

	private ShowNetState mShowNetState;

	int m_iSceneType;
	int m_iType;
	bool m_bTimeOver = false;
	public bool mPVPWin = false;

	#region 功能函数


    private void ApkCheck()
    {
        // When the checker reports a running match, the client disconnects, stops any Invoke
        // scheduled under this method's name, and shows a one-button box whose callback quits the
        // game.
        if (Singleton<ApkChecker>.Instance.IsRunning())
        {
            Client.NetWork.DisConnect();
            CancelInvoke("ApkCheck");
            MessageBox t = new MessageBox();
            t.ShowSingleBtn(CDataMgr.GetText(EClientText.E_CT_56), UIRoot.mSelf.gameObject, delegate()
            {
                Singleton<Client>.Instance.QuitGame();
                UnityEngine.Application.Quit();
            });

        }
    }

    /// <summary>
    /// 预加载怪物数据
    /// </summary>
	void PreCreateMonster()
	{
		// If the scene's monster list cannot be fetched, nothing is created ahead of time.
		List<MonsterInfo> monsterds; List<MonsterInfo> monsterdss;
		if(!Client.FetchMonsterListBySceneID(m_iSceneId, m_iSceneId, out monsterds, out monsterdss))
		{
			return;
		}
		foreach(MonsterInfo md in monsterds)
		{
            ModelPlayer mp = GetMonsterModel(md.ID);
            //建立机关
            if (mp.Type == (int)EObjectType.E_OT_NPC)
            {
                AddMonsterObj(md.ID);
                continue;
            }
            else if(mp.Type == (int)EObjectType.E_OT_OBJECT)
            {
                AddTrapObj(md.ID);
                continue;
            }

            // Other monsters get three objects each, whatever md.num says; QuestPassScene is the
            // one that uses md.num.
            int num = 3;

			for(int i = 0; i < num; ++ i)
			{
				AddMonsterObj(md.ID);
			}
		}

	}
	void Awake()
	{
        // mSelf is set in Awake, which Unity runs before any Start, so other components' Start
        // methods can already reach this instance.
        GC.Collect();
		mSelf = this;
	}

	void Start() {
        ApkCheck();

        m_bCanBegin = false;

         CClientSendMessage.SendGetPlayerBattleAttr();

		GameObject obj = GetPrefab("Prefab/Scene/SceneMessage");
		GameObject msgObj = NGUITools.AddChild(CenterObj, obj);
		UISceneMessage = msgObj.GetComponent<SceneMessage>();
		UISceneMessage.Init(obj.transform);


		// The same SceneMessage prefab is placed a second time for auto-fight messages, shifted up
		// 160 and forward 40 from its local position.
		GameObject autoObj = NGUITools.AddChild(CenterObj, obj);
		UIAutoFightMessage = autoObj.GetComponent<SceneMessage>();
		UIAutoFightMessage.Init(obj.transform);
		UIAutoFightMessage.gameObject.transform.localPosition = new Vector3(UIAutoFightMessage.gameObject.transform.localPosition.x, UIAutoFightMessage.gameObject.transform.localPosition.y + 160, UIAutoFightMessage.gameObject.transform.localPosition.z + 40);

		CTotalDamage = this.GetComponent<TotalDamageControl>();
		//
		Statue = -1;
		m_iPlayerId = Client.GetPlayerByProfession(Client.ClientRole.occupation);
		//  断线处理
		Singleton<Client>.Instance.NetDisconnect += NetWorkState;
		Players = GameObject.Find("Players");
		GameObject speek = GameObject.Find("Speek");
		if(speek != null)
		{
			m_SpeekPanel = speek.GetComponent<SpeekPanel>();
		}
		
		// Get SceneId
		SceneType = Client.CurrentScene.Type;
		m_iSceneId = Client.CurrentScene.ID;
		SetBulletSession();
		//
		string sMap = string.Empty;
		// Each config column is looked up by name, and a missing column keeps its default: empty
		// map, 0 drop money, probability 1, 0 relives. Convert.ToInt32 throws if a present column
		// holds non-numeric text.
		if(m_iSceneId > 0 && CDataMgr.GameScene != null)
		{
			int t = 0;
			WDBSheetLine jSceneObject = CDataMgr.GameScene.GetData(m_iSceneId);
			if (jSceneObject != null)
			{
				if (CDataMgr.GameScene.GetFieldByName("UseSence", out t))
				{
					// The UseSence column fills both config-name fields with the same value.
					m_sSceneConfigNameOne = m_sSceneConfigName = jSceneObject.GetData(t).ToString();
				}
				if(CDataMgr.GameScene.GetFieldByName("Map", out t))
				{
					sMap = jSceneObject.GetData(t).ToString();
				}
				if(CDataMgr.GameScene.GetFieldByName("Drop", out t))
				{
					m_iTotalMoney = Convert.ToInt32(jSceneObject.GetData(t).ToString());
				}
				if(CDataMgr.GameScene.GetFieldByName("Probability", out t))
				{
					m_iProbability = Convert.ToInt32(jSceneObject.GetData(t).ToString());
				}
				if(CDataMgr.GameScene.GetFieldByName("Relive", out t))
				{
					m_iTotalReLiveCount = Convert.ToInt32(jSceneObject.GetData(t).ToString());
				}
				if(CDataMgr.GameScene.GetFieldByName("Muisc", out t))
				{
					string str = jSceneObject.GetData(t).ToString();
					// An empty music value plays nothing; otherwise a value such as "Music/a"
					// becomes "Assets/Resources/Music/a.mp3" and loops.
					if(str != string.Empty)
					{
						string KClipName = "Assets/Resources/"+str+".mp3";
						BackMusic.Instance.Play(KClipName, true, 54);
					}
				}
			}
		}
            
			
		m_aAreaMath = new AreaMath();
		m_aAreaMath.loadConfig();

		// InitMap runs before any type branch because it fills m_Range, which SetLeftRange and
		// SetRightRange write to.
		InitMap(sMap);
		// PVE and PVEMORE create monsters ahead of time and hide the fight UI; PVP and PVEMORE
		// turn on no-delay socket sending; the async PVP and PVSOLE branches set up the role
		// first.
		if(SceneType == (int)EMapType.E_MT_PVE)		//    初始化
		{
			PreCreateMonster();
			InitRole();
			if(uiExitButton != null)
			{
				uiExitButton.SetActive(false);
			}
			if(fightUI != null)
			{
				Destroy(fightUI.gameObject);
				fightUI = null;
			}
			UIRPlayerPanel.InitDefault();
		}
		else if(SceneType == (int)EMapType.E_MT_PVP)
		{
			if(uiExitButton != null)
			{
				uiExitButton.SetActive(false);
			}
			InitPVP();
			Client.NetWork.SetSocketSendNoDeley(true);
		}
		else if(SceneType == (int)EMapType.E_MT_ASYNPVP)
		{
			InitRole();
			InitPVPAsync();
		}
		else if(SceneType == (int)EMapType.E_MT_PVSOLE)
		{
			InitRole();
			InitPVSole();
		}
		else if(SceneType == (int)EMapType.E_MT_PVEMORE)
		{
			PreCreateMonster();
			InitPVEMore();
			if(fightUI != null)
			{
				Destroy(fightUI.gameObject);
				fightUI = null;
			}
			Client.NetWork.SetSocketSendNoDeley(true);
			UIRPlayerPanel.InitDefault();
		}
		// Reseeds Unity's generator with an int from 0 to 10000, since the max of the int Range
		// overload is exclusive.
		UnityEngine.Random.seed = UnityEngine.Random.Range(0, 10001);
		
		// Starts ECheckResult for every type except PVP.
		InitIEnumerator();
        
		DamageEffect.InitCount(10);
		InitAttackEffect(10);

		if(Singleton<Client>.Instance.CurrentState == EClientState.E_CS_Tower && Client.PveState == E_PVE_STATE.E_PVE_STATE_TOWER)
		{
			GameObject mNumberFlag = GameObject.Find("UIRoot/Camera");
			NGUITools.AddChild(mNumberFlag, Resources.Load("Prefab/UI/Tower/TowerNumberFlag") as GameObject);
		}

        // On single-core devices background downloading is switched off for the scene, and
        // OnDestroy switches it back on.
        if (SystemInfo.processorCount == 1)
        {
            Debug.Log("close back down");
            Singleton<Client>.Instance.BundleManager.DManager.backDownloadToogle = false;
        }
	}

	void StartPingServer()
	{
		// Reuses an existing ShowNetState on this object or adds one. Each ping callback sends an
		// empty C2S_SCENE_PING_TIME message and ignores the time it is given.
		mShowNetState = this.gameObject.GetComponent<ShowNetState>();
		if(mShowNetState == null)
		{
			mShowNetState = this.gameObject.AddComponent<ShowNetState>();
		}
		mShowNetState.OnPingEvent = delegate(int time) {
			
			Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_SCENE_PING_TIME);
		};
		mShowNetState.Ping(CIpConfig.Ip, 3);
	}

	void LoadPVPSumeraUI()
	{
		// Created once on demand; the true argument also finds the component on inactive children,
		// and indexing [0] throws if there is none.
		if(PVPSummaryUI == null)
		{
			GameObject obj = NGUITools.AddChild(CenterObj, GetPrefab("Prefab/UI/PVPSummarys"));
			PVPSummaryUI = obj.GetComponentsInChildren<PVPSummary>(true)[0];
		}
	}

	void LoadSumeraUI()
	{

		// Creates the summary UI under CenterObj only the first time it is needed.
		if(SummaryResultUI == null)
		{
			var go = GetPrefab("Prefab/UI/SummaryUI");
			GameObject obj = NGUITools.AddChild(CenterObj, go);
			SummaryResultUI = obj.GetComponent<SummaryUI>();
		}
	}

	void OnDestroy()
	{
		// Coroutines are stopped and mSelf is cleared, so the static reference does not point at
		// the destroyed instance.
		StopAllCoroutines();
		Singleton<Client>.Instance.logfile.Close();
		mSelf = null;
		m_mSceneMonModel = null;
		m_jDialogs = null;
		m_jScenes = null;
		m_jMonsters = null;
		m_jCurrSceneObject = null;
		m_Range = null;
		m_aAreaMath = null;
		m_pPlayControl = null;
		UIRoleInfo = null;
		UILPlayerPanel = null;
		UIRPlayerPanel = null;
		attackEffectPrefab = null;
		NamePrefab = null;
        MonsterNamePrefab = null;
		uiExitButton = null;
		CenterObj = null;
		LeftBottom = null;
		scenePlayEffect = null;
		CombEffect = null;
		GoEffect = null;
		DamageEffect = null;
		addMoneyEffect = null;
		SummaryResultUI = null;
		fightUI = null;
		PVPSummaryUI = null;
		ReadyEffectUI = null;
		UISceneMessage = null;
		UIAutoFightMessage = null;
        uiSmallRelive = null;
		m_gEffectPrefab = null;
		m_gBulletPrefab = null;
		m_gBufferPrefab = null;
		m_gCrossPrefab = null;
		m_gTrapPrefab = null;
		m_UIRelive = null;
		m_SpeekPanel = null;
		Players = null;
		m_bWorking = false;
        
        if (SystemInfo.processorCount == 1)
        {
            Debug.Log("open back down");
            Singleton<Client>.Instance.BundleManager.DManager.backDownloadToogle = true;
        }
	}

	//心跳
	void SayAlive()
	{
		// Heartbeat: sends an empty alive message to the server.
		Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_MONITOR_ALIVE);
	}

	/// <summary>
	/// The PVE game type; Update uses it to show the timer only for section and tower games.
	/// </summary>
	int SceneGameType
	{
		get
		{
			return m_iType;
		}
		set
		{
			m_iType = value;
		}
	}

	public System.Collections.Generic.Dictionary<long, ModelGameObject> FriendGamObjs
	{
		get
		{
			return m_FriendGamObjs;
		}
	}

	public System.Collections.Generic.Dictionary<long, ModelGameObject> TrapGameObjs
	{
		get
		{
			return m_TrapGameObjs;
		}
		set
		{
			m_TrapGameObjs = value;
		}
	}
    #endregion

    #region Brush Monster Funcs
    /// <summary>
    /// A non-empty map name loads the map bundle through LevelMgr; the range setup runs in both
    /// cases. For example, with left edge L and length 3750, each section is 1250 wide:
    /// SetRightRange(1) gives right = L + 1250, then SetLeftRange(1) keeps left = L and copies that
    /// right edge into the move line. That is why right is set first.
    /// </summary>
    public void InitMap(string map)
	{
		if(map != string.Empty)
		{
			var go = Singleton<Client>.Instance.BundleManager.GetMapBundle();
			GameObject obj =  go as GameObject;
			LevelMgr.Load(string.Empty, obj);
		}
		m_iSceneLength = SceneTotalLength / 3;
		m_Range = LevelMgr.gMoveRange;
		m_RangeInitLeft = m_Range.left;
		SetRightRange(1);
		SetLeftRange(1);
	}
    /// <summary>
    /// 刷怪逻离,加载PVE怪，时间检测，移动场景
    /// </summary>
	void Update()
	{
        
        // Nothing runs after OnDestroy has cleared m_bWorking.
        if (!m_bWorking)
        {
            return;
        }

		Singleton<Client>.Instance.Update();
		
		// The timer shows for PVP, async PVP and PVSOLE, and for PVE or PVEMORE only in section or
		// tower games, because && binds tighter than the || around it.
		if(SceneType == (int)EMapType.E_MT_PVP || SceneType == (int)EMapType.E_MT_ASYNPVP || 
		   SceneType == (int)EMapType.E_MT_PVSOLE 
				|| (SceneType == (int)EMapType.E_MT_PVEMORE || (SceneType == (int)EMapType.E_MT_PVE)) && (SceneGameType == (int)EPVEType.E_PVE_SECTION || SceneGameType == (int)EPVEType.E_PVE_TOWER))
		{
			DisplayTime();
		}

        m_bBeferLoaded = false;
		//Loading
		if(!m_bBeforeLoaded)
		{
			if(UnityEngine.Time.time - m_lBeforeBeginTime > 0.01f)
			{
                if (CurrAttackOrder < TotalOrder && CurrAttackOrder > 0)
				{
					if(SceneType == (int)EMapType.E_MT_PVE || (SceneType == (int)EMapType.E_MT_PVEMORE && Client.CurrentScene.IsPveMoreServer && Statue == -1))
					{
                        BeforeInitOrderOne(CurrAttackOrder + 1);
					}
				}
			}
		}
		//刷怪逻辑
		if(!m_bBegin)
		{
			return;
		}
		m_fUseTime += UnityEngine.Time.smoothDeltaTime;
		if(SceneType == (int)EMapType.E_MT_PVE || SceneType == (int)EMapType.E_MT_PVEMORE)
        {
            // While brushing is on, BrushScene runs every m_fCheckTime once the scene has begun.
            // BushSceneAdd runs for PVE, or for PVEMORE on the server-flagged client, because &&
            // binds before ||.
            if (m_bBushMonster)
            {
                //同服怪物管理
                if (UnityEngine.Time.time - m_lCheckBeginTime >= m_fCheckTime && m_bSceneBegin)
                {
                    BrushScene();
                    m_lCheckBeginTime = UnityEngine.Time.time;
                }

                if (UnityEngine.Time.time - m_lAddMonsterBeginTime >= m_fAddMonsterTime && !m_bBeferLoaded)
                {
                    if (SceneType == (int)EMapType.E_MT_PVE || SceneType == (int)EMapType.E_MT_PVEMORE && Client.CurrentScene.IsPveMoreServer)
                    {
                        BushSceneAdd();
                    }
                }
            }
            if (MainObject != null)
            {
                // A dead main object is dragged to the camera's x, keeping its own y and z.
                if (CamCon != null && MainObject.IsDead)
                {
                    float x = CamCon.gameObject.transform.position.x;
                    float y = MainObject.GObject.transform.position.y;
                    float z = MainObject.GObject.transform.position.z;
                    MainObject.GObject.transform.position = new Vector3(x, y, z);
                }
                if (!m_bSceneBegin || m_bSetMainAi)
                {
                    // Fires once the main object is 20 units past the move line; with the line at
                    // L + 1250 that is x >= L + 1270. It then moves the left edge, re-enables
                    // player control and sets up the scene for index CurrOrder - 1.
                    if (MainObject.GObject.transform.position.x - 20.0f >= m_fMoveLineX)
                    {
                        SetLeftRange(CurrOrder);
                        m_pPlayControl.enabled = true;
                        InitScene(CurrOrder - 1);

                        if (SceneType == (int)EMapType.E_MT_PVEMORE)
                        {
                            // In PVEMORE with other players present, the client pauses, shows a
                            // waiting state, sets Statue to 1 and reports the reached order to the
                            // room.
                            if (GetFriendCount() > 1 || (m_bSetMainAi && GetFriendCount() >= 1))
                            {
                                //start pause
                                ClientStopPause();
                                WaitingOtherPlayer();
                                Statue = 1;
                                CClientSendMessage.SendPveGameSceneOrder(Client.CurrentScene.RoomId, CurrOrder, m_iCurrScene);
                            }
                            if (FriendGamObjs.Count > 1 || (m_bSetMainAi && GetFriendCount() >= 1))
                            {
                                CClientSendMessage.BroadCastPveLeft(MainObject.SessionId, CurrOrder);
                            }
                        }

                        if (m_bSetMainAi)
                        {
                            m_bSetMainAi = false;
                        }
                    }


                }
                //移动场景
                if (!m_bBushMonster)
                {
                    // Brushing turns on once the main object is 300 past the left edge (x >= L +
                    // 300 for left L), the move line sits on the right edge, and CurrOrder has not
                    // passed TotalOrder. It then clears the previous order's crosses, enemies and
                    // traps.
                    if (MainObject.GObject.transform.position.x >= m_Range.left + 300 && m_fMoveLineX == m_Range.right && CurrOrder <= TotalOrder)
                    {
                        m_bBushMonster = true;
                        ClearOrderCross(CurrOrder - 1);
                        ClearOrderEnemy(CurrOrder - 1);
                        ClearOrderTrap(CurrOrder - 1);
                    }
                }

            }
        }
        
	}
    /// <summary>
    /// 角色都死了，单元向目标点移动
    /// </summary>
	void ForceDeadPlayerMove()
	{
		// After 15 s of GoEffect with a dead main object, an object still short of line + 20 is
		// placed at line + 30. x - 20 is then line + 10, which passes Update's crossing check.
		if(MainObject.IsDead && GoEffect != null && GoEffect.Working)
		{
			if( UnityEngine.Time.time - m_lGoBeginTime >= 15.0f)
			{
				if(MainObject.GObject.transform.position.x - 20.0f < m_fMoveLineX)
				{
					float x = m_fMoveLineX + 30;
					float y = MainObject.GObject.transform.position.y;
					float z = MainObject.GObject.transform.position.z;
					MainObject.GObject.transform.position = new Vector3(x, y, z);
				}
			}
		}

	}
    public void ClearOrderEnemy()
    {
        // Clears the enemies of the previous order, index CurrOrder - 1.
        ClearOrderEnemy(CurrOrder - 1);
    }
	void InitIEnumerator()
	{
		if(SceneType == (int)EMapType.E_MT_PVE || SceneType == (int)EMapType.E_MT_PVEMORE || SceneType == (int)EMapType.E_MT_ASYNPVP
		   || SceneType == (int)EMapType.E_MT_PVSOLE)
		{
			this.StartCoroutine("ECheckResult");
		}
	}

	IEnumerator EWinOperate()
	{
		//成功，通知服务器
		if(SceneType == (int)EMapType.E_MT_PVE || SceneType == (int)EMapType.E_MT_PVEMORE)
		{
			// PVE and PVEMORE report the win at once, then wait 3 s, clear m_bWinEnd and run
			// WinOperate; other scene types only wait.
			WinSendMessage();
		}
		yield return new WaitForSeconds(3);
		if(SceneType == (int)EMapType.E_MT_PVE || SceneType == (int)EMapType.E_MT_PVEMORE)
		{
			m_bWinEnd = false;
			WinOperate();
		}
	}
    /// <summary>
    /// Y键盘事件,测试碰撞框专用
    /// </summary>
	IEnumerator EAttackAreaOpenKeyboard()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.05f);
			// Pressing Y, polled every 0.05 s, toggles the global attack-area display flag.
			if(Input.GetKeyDown(KeyCode.Y))
			{
				Client.isOpenAttackAreaView = !Client.isOpenAttackAreaView;
			}
		}
	}

	IEnumerator EQuestKeyboard()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.05f);
			// Pressing P, polled every 0.05 s, skips the current PVE scene through QuestPassScene.
			if(Input.GetKeyDown(KeyCode.P))
			{
				QuestPassScene();
			}
		}
	}
	IEnumerator ECheckResult()
	{
		
		while(true)
		{
			yield return new WaitForSeconds(0.05f);

			// Every 0.05 s between begin and end, async PVP and PVSOLE use PVPAsyncResultCheck,
			// PVP checks nothing here, and the remaining types use ResultCheck.
			if(m_bBegin && !m_bEnd)
			{
				if((SceneType == (int)EMapType.E_MT_ASYNPVP || SceneType == (int)EMapType.E_MT_PVSOLE))
				{
					PVPAsyncResultCheck();
                }
                else if (SceneType == (int)EMapType.E_MT_PVP)
                {

                }
				else
				{
					ResultCheck();
				}
			}
		}
	}
    /// <summary>
    /// 跳过副本
    /// </summary>
	public void QuestPassScene()
	{
		if(SceneType == (int)EMapType.E_MT_PVE || SceneType == (int)EMapType.E_MT_PVEMORE)
		{
            List<MonsterInfo> monsterds;
            List<MonsterInfo> monsterdss;
            if (!Client.FetchMonsterListBySceneID(m_iSceneId, m_iSceneId, out monsterds, out monsterdss))
            {
                return;
            }
            // Queues md.num deaths per monster entry and skips null entries. For a PVE
            // monster-kill scene with no deaths yet, the death count is set to the total. The win
            // is then sent and handled at once, without the 3 s wait of EWinOperate.
            foreach (MonsterInfo md in monsterds)
            {
                if (md != null)
                {
                    int num = md.num;
                    for (int i = 0; i < num; ++i)
                    {
                        AddMonsterDeathList(md.ID);
                    }
                }
            }

			if(SceneType == (int)EMapType.E_MT_PVE && Client.CurrentScene.PveOne_Type == (int)EPVEOneType.E_POT_MONSTERDEATH && DeathMonster == 0)
			{
				m_iDeathMonster = TotalMonster;
			}
			WinSendMessage();
			WinOperate();
		}
	}
    /// <summary>
    /// 生成怪物
    /// </summary>
	public void AddMPlayer(int target, int id, int count, float radius, Vector3 position, Vector3 vdir)
	{
		// Ids of 0 or below are ignored. Only PVE or the server-flagged PVEMORE client adds
		// monsters, count of them, each at its own random point within radius of position. PVE
		// passes isRadom false and PVEMORE passes true; a count of 0 or less adds none.
		if(id <= 0)
		{
			return;
		}
		if(SceneType == (int)EMapType.E_MT_PVE || (SceneType == (int)EMapType.E_MT_PVEMORE && Client.CurrentScene.IsPveMoreServer ))
		{
			for(int i = 0; i < count; ++ i)
			{
				bool isRadom = false; 
				if(SceneType == (int)EMapType.E_MT_PVE)
				{
					isRadom = false;
				}
				else
				{
					isRadom = true;
				}
				Vector3 point = GetRandomPoint(radius, position);
				AddMonster(id, point, vdir, CurrAttackOrder, isRadom);
			}
		}
	}
    /// <summary>
    /// 新加怪物
    /// </summary>
	void BrushAddPlayer(ModelAddPlayer model)
	{
		// Adds one monster and lowers model.Count by one, so a model that describes several
		// monsters needs that many calls.
		if(model != null)
		{
			bool isRadom = false;
			 
			if(SceneType == (int)EMapType.E_MT_PVEMORE)
			{
				isRadom = Client.CurrentScene.IsPveMoreServer;
			}
			Vector3 point = GetRandomPoint(model.Radius, model.Position);
			AddMonster(model.Id, point, model.VDir, CurrAttackOrder, isRadom);
			model.Count = model.Count - 1;
		}
	}
	Vector3 GetRandomPoint(float roundRadius, Vector3 position)
	{
		// Offsets x and y by a random point inside a circle of the given radius; z is always 0.
		// For example, radius 50, position (100, 20, 5) and circle point (0.2, -0.4) give (110, 0,
		// 0).
		Vector2 roundPoint = UnityEngine.Random.insideUnitCircle * roundRadius;
		Vector3 point = Vector3.zero;
		point.x = position.x + roundPoint.x;
		point.y = position.y + roundPoint.y;
		return point;
	}
	public SpeekPanel CSpeekPanel
	{
		get
		{
			// Looks up "Speek" on every read and keeps the previous panel when it is not found.
			GameObject speek = GameObject.Find("Speek");
			if(speek != null)
			{
				m_SpeekPanel = speek.GetComponent<SpeekPanel>();
			}
			return m_SpeekPanel;
		}
	}
	public void DisplayTime()
	{
		// Clamping keeps the shown remainder at zero or above: with a total of 120 and a use time
		// of 125, use becomes 120 and 0 is shown.
		if(m_fUseTime > m_fTotalTime)
		{
			m_fUseTime = m_fTotalTime;
		}
		if(scenePlayEffect != null)
		{
			scenePlayEffect.SetTime(m_fTotalTime - m_fUseTime);
		}
	}
	#endregion

	//网络断线处理
	public void NetWorkState()
	{
		Statue = (int)EPVEControlState.E_PVE_CS_NETGOT;
	}
    /// <summary>
    /// 相加连击
    /// </summary>
	public void AddCombo()
	{
		// Raises the combo, updates the maximum when it is passed, plays the combo effect and
		// records the time of this hit in mBeginComboTime.
		m_iCombo = Combo + 1;
		if(Combo > MaxCombo)
		{
			m_iMaxCombo = Combo;
		}
		CombEffect.Play(Combo);
		mBeginComboTime = UnityEngine.Time.time;
	}
    /// <summary>
    /// 重置连击
    /// </summary>
	public void ReduceCombo()
	{
		// Resets the combo to 0 and plays the effect with 0 when one is present.
		m_iCombo = 0;
		if(CombEffect != null)
		{
			CombEffect.Play(Combo);
		}
	}

    public void SetRightRange(int order)
    {
		
		// The right edge is initial left + order × section width, truncated to int; for example,
		// order 2 with left L and width 1250 gives L + 2500.
		m_Range.right = (int)(m_RangeInitLeft + order * m_iSceneLength);
    }
	public int RightRange
	{
		get
		{
			return m_Range.right;
		}
	}

    public void SetRangeMsg(long session, int order)
    {
        if (session > 0 && order > 0 && SceneType == (int)EMapType.E_MT_PVEMORE)
        {
            if (MainObject == null || !MainObject.Valid)
            {
                ModelGameObject friendObj = GetFriendGamObj(session);
                if (HaveCCamera(friendObj))
                {
                }
            }
        }
    }
    /// <summary>
    /// left order-1
    /// </summary>
    public void SetLeftRange(int order)
    {
		// Only orders at or beyond CurrOrder move the left edge to initial left + (order - 1) ×
		// width and copy the current right edge into the move line, so SetRightRange must already
		// be set for that order. For example, order 2 gives left L + 1250.
		if (order >= CurrOrder)
		{
			m_Range.left = (int)(m_RangeInitLeft + (order - 1) * m_iSceneLength);
			m_fMoveLineX = RightRange;
		}
        // CurrAttackOrder is updated even when the left edge stays put. GoEffect stops when it is
        // playing and the new order has monsters left. Orders above 1 also trigger the monster
        // speech.
        m_iCurrAttackOrder = order;
		if(GoEffect != null && GoEffect.Working && GetBeforeMonsterCount(CurrAttackOrder) > 0)
		{
			GoEffect.Stop();
		}
		if(order > 1)
		{
			SetMonsterSpeek();
		}
		
    }
}
