/*
 * Acts as the client's central hub, a singleton whose static accessors expose the per-session
 * managers and whose Do helpers raise events to whichever handlers are attached. Init registers
 * the message handler and network-state listener once. InitData wipes session data through
 * ClearLogicData and then loads tables, guides and activities. Update is meant to run every frame:
 * it ticks the network, client info, cooldowns and a heartbeat. The heartbeat shares mTimeCount,
 * mPingTimgCount, mStartCount and sBadtime with SendPing, ResetPing and ExitToLogin.
 * ClearLogicData swaps most managers for new objects, so a reference taken from an accessor before
 * a clear keeps pointing at the old one.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using net_protocol;
using UnityEngine;

//客户端类
public partial class Client : Singleton<Client>
{
	/// <summary>
	/// Delegate types behind the events that the static Do helpers further down raise; each Do
	/// helper passes its own arguments straight to the handler.
	/// </summary>
	public delegate void OnMusicBackState(string state);	//音乐状态事件
	public delegate void OnMusicEffect(float val);			//音效
	public delegate void OnLogin();							//登入事件
	public delegate void OnAccountLogin( bool bo );			//帐号登入事件
	public delegate void OnLogout();						//登出事件
	public delegate void OnLoginClose();					//登入事件界面关闭
	public delegate void OnLoginSuccess();					//登入成功事件	
	public delegate void OnShowDailyQuest();				//显示每日任务	
	public delegate void OnAwardLoginGain();   	 			//登入奖励领取事件
	public delegate void OnUINodeShow(string nodeName, bool openFlag);	//节点显示事件
	/// <summary>
	/// Both values are passed through unchanged by DoPingTimeResp.
	/// </summary>
	public delegate void OnPingTimeResp(long time, long serverTime);//服务器返回PING命令
	
	public delegate void OnRoleListUpdate(bool initall);	//角色列表发生更新
	
	public delegate void OnOpenUI(object parms, string what);//ui开启事件
	
	/// <summary>
	/// DoTishiCentre calls handlers of this shape with textid 0 when the text comes from
	/// localization rather than the text table, as the network listener does.
	/// </summary>
	public delegate void OnTishiCentre(int textid, string text, int color);
	public delegate void OnPrettyTishiCentre(int textid, string text, int color);
	public delegate void OnShowText(int channel, string text, int color);
	
	//提示框
	public delegate void OnTipsCentreStart();
	public delegate void OnTipsCentreEnd();
	//引导
	public delegate void OnGuideUpdate();
	
	//物品
	public delegate void OnItemQuantityChanged(CItem item, int change);
	/// <summary>
	/// The src_slot parameters of the deleted and set delegates carry the slot number given to
	/// DoItemDeleted and DoItemSet.
	/// </summary>
	public delegate void OnItemCreated(CItem item);
	public delegate void OnItemDeleted(CItem item, int src_slot);
	public delegate void OnItemSet(CItem item, int src_slot);
	public delegate void OnItemDataChanged(CItem item);
	public delegate void OnItemChanged(CItem item);
	public delegate void OnEnterResp();
	public delegate void OnItemToolTips(CItemProto proto, Vector3 position, float offset);
	public delegate void OnShopItemToolTips(CItemProto proto, Vector3 position, float offset);
	
	public delegate void OnLoginAwardToolTips(string proto, Vector3 position, float offset);
	
	public delegate void OnBagSizeChanged();
	public delegate void OnCrystalBagSizeChanged();
	public delegate void OnPetBagSizeChanged();
	public delegate void OnGemBagSizeChanged();
	public delegate void OnAngelBagSizeChanged();
	
	//人物
	public delegate void OnExpLevelChanged(bool levelup);
	public delegate void OnBattleAttrChanged();
	public delegate void OnMoneyChanged();
	public delegate void OnHonorChanged();
	/// <summary>
	/// DoDiamondChanged passes the type through unchanged, so handlers must tell diamond kinds
	/// apart themselves.
	/// </summary>
	public delegate void OnDiamondChanged(int type);
	public delegate void OnShopMoneyChanged(ShopTypes type);
	public delegate void OnGodPowerChanged();
	
	//宝石
	public delegate void StoneEmbed(CItem item);
	
	public delegate void OnTreasureListGot();
	
	//国战邀请队员
	public event OnViewJoinFighterSet ViewJoinFighterSet;
	//隐藏邀请
	public event OnHideJoinFighterSet HideJoinFighterSet;
	//精灵
	public event OnPetSkillRefresh      PetSkillRefresh;
	/// <summary>
	/// The events in this block have no Do helper in this file, so any code that raises them must
	/// do its own null check, as the helpers below do.
	/// </summary>
	public event OnResetPetSkillList    ResetPetSkillList;
	public event OnPetSkillLock         PetSkillLock;
	public event OnRuneLock 			RuneLock;
	public event OnRefreshLockBtn       RefreshLockBtn;
	
	//仙灵
	public event OnSelectFairyCell      SelectFairyCell;
	
	//联合祈祷事件
	public event OnUnionPray UnionPray;
	
	//宝石
	public event OnSelectGemCell        SelectGemCell;
	
	//国战选择卡牌
	public event OnChooseUnionFighter   ChooseUnionFighter;
	
	//保存国家名称
	public event OnUpdateKingDomName    UpdateKingDomName;
	//保存国家介绍
	public event OnUpdateKingDomIntro   UpdateKingDomIntro;
	//保存个人介绍
	public event OnUpdateKingDomLobby   UpdateKingDomLobby;
	//保存个人介绍
	public event OnUpdateKingPowerSupport UpdateKingPowerSupport;
	
	//猛虎添金
	public event OnShowTigerVipCost     ShowTigerVipCost; 
	//活动界面 更新
	public event OnGetActiveYearData     GetActiveYearData; 
	
	/// <summary>
	/// Declared like the neighbouring events; subscribers attach with += and get null until then.
	/// </summary>
	public event OnGetActiveYearApplay    GetActiveYearApplay;
	
	//守护倒计时
	public event OnUpdateKingPowerTime  UpdateKingPowerTime;
	
	//刷新精灵被动技能 
	public event OnRefreshPetSkillPassUI RefreshPetSkillPassUI;
	
	//技能被动保存成功
	public event OnGangPassiveSkillUpdateSucc GangPassiveSkillUpdateSucc;
	
	//仙盟副本粮草复活界面
	public event OnGangPveAward PveAward;
	//精灵技能下方tips
	public event OnPetToolTips PetToolTips;
	//守护排行榜
	public event OnGangPveRankList GangPveRankList;
	//国战更新
	public event OnKingGVEUpdate KingGVEUpdate;
	
	public event OnKingGVERankUpdate KingGVERankUpdate;
	
	//吉祥石使用
	public event OnUseLuckyStone UseLuckyStone;
	
	//年兽-领取签到奖励
	public event OnNewYearSignSucc NewYearSignSucc;
 	//七天奖励领取成功
	public event OnSevenDayAwardSucc SevenDayAwardSucc;
	//等级礼包领取成功
	public event OnLevelAwardSucc LevelAwardSucc;
	
	//星位图发光动画---开始动画
	public event OnCircleEffectStart CircleEffectStart;
	//星位图发光动画---发光动画结束
	public event OnCircleEffectEnd CircleEffectEnd;
	/// <summary>
	/// Like the other events here, invoking either one while it has no subscriber throws, so
	/// raising code has to check it first.
	/// </summary>
	public event OnLanternChangeSucc LanternChangeSucc;
	public event OnNewYearFire NewYearFire;
	
	//PvP技能激活界面刷新
	public event OnRefreshPetSkillActiveUI RefreshPetSkillActiveUI;
	//新年对元宵节亮灯的影响
	public event OnNewYearLantern NewYearLantern;
	//获得新年虎
	public event OnNewTigerObtainSucc NewTigerObtainSucc;
	//完成PvP技能界面动画
	public event OnFinishPetSkillActiveAnim FinishPetSkillActiveAnim;
	
	//镶嵌到小神环上
	public event OnChangeToSmallRing ChangeToSmallRing;
	//强制刷新神环
	public event OnRefreshMagicRing RefreshMagicRing;
	
	//镶嵌到小神环上,开始填充宝石界面才需要用这个事件
	public event OnGemPutIn GemPutIn;
	
	//按镶嵌进去,去掉物品栏物品,最后替换背包栏-精灵角色都用这个
	public event OnPutInSpriteItem     PutInSpriteItem;
	//按卸下，从精灵上取下放回物品栏-精灵角色都用这个
	public event OnRemoveFromSpriteItem RemoveFromSpriteItem;
	
	//图腾进步成功
	public event OnTotemMergeSuccess TotemMergeSuccess;
	//图腾ui更新元素属性
	public event OnTotemElementUpdate TotemElementUpdate;
	//图腾激活成功
	public event OnTotemActiveSuccess TotemActiveSuccess;
	//图腾激活失败
	public event OnTotemActiveFailed TotemActiveFailed;
	//图腾信息圆环刷新
	public event OnRefreshTotemInfo RefreshTotemInfo;
	//神环拆除宝石成功
	public event OnRingBreakGemSuc RingBreakGemSuc;

	//打开神环界面时，更新下方小神环信息
	public event OnUpdateSmallRing  UpdateSmallRing;
	//发生监测地图作弊
	public event OnRecordCheat  RecordCheat;
	//发生断网
	public event OnDisconnect  NetDisconnect;
	//断网后释放按钮
	public event OnReleaseServerBtn ReleaseServerBtn;
	//声望刷新
	public event OnPrestigeChanged PrestigeChanged;
	//客户端版本管理
	public GameVersion gameversion
	{
		// Reads the same field that GetGameVersion fills from the bundled version asset, so a set
		// here replaces the parsed value.
		get
		{ 				
			return m_GameVersion;
		}
		set
		{
			m_GameVersion	=	value;	
		}
	}
	//资源管理
	public BundleManager BundleManager
	{
		get
		{
			return m_BundleManager;
		}
		set{
			m_BundleManager = value;
		}
	}
	//是否显示gift
	public bool ShowGiftInfo
	{
		get
		{
			return isShowGiftInfo;
		}
		set
		{
			isShowGiftInfo = value;
		}
	}


	//logfile
    public Logger logfile
    {
        get
        {
            // The logger is created on the first read and then reused, so every later read returns
            // the same instance.
            if (mLogger == null)
            {
				mLogger = new Logger(false);
            }

            return mLogger;
        }
    }
	

    
    //初始化
	public bool Init()
    {
		// The guard keeps the message handler and the network listener from being registered twice
		// when Init runs again.
		if(!m_nInited)
        {     
			// Client config and system config are initialised before the network hooks are
			// attached.
			Singleton<CClientConfig>.Instance.Init();
			systemConfig.Init();
			
			m_NetWorkGlobal.RegisterHandleMessageClient( m_ClientHandle );
            m_NetWorkGlobal.RegisterNetWorkStateLister(new dNetWorkStateCallBack(ClientListenNetWork));
			m_nInited = true;
        } 	
		
		// Runs on every call, not just the first, so a repeated Init also restarts the heartbeat
		// counters and clears the bad-reply count.
		ResetPing();
		
		// This is true on every call, because the flag is always set by this point.
		return m_nInited;
    }
    
    /// <summary>
    /// ClearLogicData sets this to null, so readers of RoleList must handle null until a new list
    /// is assigned.
    /// </summary>
    private System.Collections.Generic.List<net_protocol.PBRoleSummary> m_RoleList = null;
    /// <summary>
    /// A static wrapper around the singleton's field, so assigning it from anywhere replaces the
    /// one shared list.
    /// </summary>
    public static System.Collections.Generic.List<net_protocol.PBRoleSummary> RoleList
    {
        get
        {
            return Singleton<Client>.Instance.m_RoleList;
        }
        set
        {
            Singleton<Client>.Instance.m_RoleList = value;
        }
    }

    /// <summary>
    /// Maps profession codes to other numbers: 0 gives 1, 2 gives 2, 1 gives 3, 3 gives 4, and any
    /// other value, negatives included, gives 0.
    /// </summary>
    static public int GetPlayerByProfession(int profession) 
    {
        switch (profession)
        {
            // 战士0 术士1 法师1 牧师0 
            case 0:
                return 1;
            case 2:
                return 2;
            case 1:
                return 3;
            case 3:
                return 4;
            default:
                return 0;
        }
    }
    
    /// <summary>
    /// ClearLogicData sets this to null, and IsMoneyNotLimited and DoExpLevelChanged (on level-up)
    /// dereference it, so those need a role assigned after the last clear.
    /// </summary>
    public static net_protocol.RoleAttr ClientRole
    {
        get
        {
            return Singleton<Client>.Instance.m_CurrentRoleInfo;
        }
        set
        {
            Singleton<Client>.Instance.m_CurrentRoleInfo = value;
        }
    }
	
	//数据初始化 重连时项要重新 init
	public void InitData()
	{
		// The wipe comes first, so the m_PvstrideMgr and m_ActivityManager set up below are the
		// new objects ClearLogicData just created, not the previous session's.
		ClearLogicData();
		
		//xml表的加载
		Singleton<CXmlDataMgr>.Instance.Init();
		// The XML tables and CDataMgr are loaded before the PvStride, guide and activity managers
		// are set up.
		Singleton<CDataMgr>.Instance.Init();
		m_PvstrideMgr.Init();
		
		// 读取配置文件中的引导
		m_GuideMgr.Clear();
		m_GuideMgr.Init();
		m_ActivityManager.Init();
	}

	~Client()
	{
	}

	//读取版本文件
	public void GetGameVersion()
	{
		// Loads the TextAsset at "Data/version" through DataLoader; when it is null, m_GameVersion
		// keeps its previous value.
		TextAsset versionAsset = Singleton<DataLoader>.Instance.Load("Data/version") as TextAsset;
		if (versionAsset == null)
		{
			new System.Exception("need version file!");
		}
		else
		{
			// The text is parsed into a GameVersion before the asset is unloaded, because
			// UnloadAsset frees the TextAsset's contents.
			GameVersion version = GameVersion.AnalyseVersion(versionAsset.text);
			m_GameVersion = version;
			Resources.UnloadAsset(versionAsset);
		}
	}

	//每帧更新
	public void Update()
	{
		// The network is ticked first, so messages handled this frame are applied before client
		// info and cooldowns update.
		m_NetWorkGlobal.Update();
		m_ClientInfoData.Update();
		// Cooldowns tick only while IsGaming is true, and the null check covers the time before
		// ClearLogicData first creates m_cdGroup.
		if (IsGaming() && m_cdGroup != null)
		{
			m_cdGroup.Update();
		}
		// The heartbeat runs last each frame and does nothing while the network reports it is not
		// connected.
		UpdatePingServer();
	}

	//心跳检测
	private void UpdatePingServer()
	{
		// The heartbeat has two phases chosen by mStartCount: an idle phase that counts up to 5
		// seconds and then sends a ping, and a waiting phase that counts toward sTimeOut until
		// ResetPing returns it to idle.
		if (NetWork.IsConnected())
		{
			if (mStartCount)
			{
				mTimeCount += Time.deltaTime;
				// At 60 frames per second, a deltaTime of about 0.0167 reaches 5 seconds after
				// roughly 300 frames, and then SendPing switches to the waiting phase.
				if (mTimeCount >= 5f)
				{
					SendPing();
				}
			}
			else
			{
				mPingTimgCount += Time.deltaTime;
				if (mPingTimgCount >= sTimeOut)
				{
					// Each expired wait adds one, and nothing here lowers the count. Only
					// ResetPing and ExitToLogin set it back to 0.
					sBadtime++;
					// The test is == 2 rather than >= 2, so the dialog appears once per run of
					// timeouts: the third and later timeouts only resend. It is also skipped while
					// the client state is the enum's default value.
					if (sBadtime == 2 && CurrentState != default(EClientState))
					{
						MessageBox box = new MessageBox();
						// The single button's OK callback is ExitToLogin, which resets the
						// heartbeat before loading the login scene.
						box.ShowSingleBtn(Singleton<InnerLocalization>.Instance.GetLocalizationText("ConnectError1", string.Empty),
							GameObject.Find("Camera"),
							new MessageBox.OnOK(ExitToLogin),
							Singleton<InnerLocalization>.Instance.GetLocalizationText("Retry", string.Empty));
					}
					// After each timeout the wait restarts from zero and another ping goes out,
					// without going back to the idle phase.
					mPingTimgCount = 0f;
					SendPing();
				}
			}
		}
	}

	//返回登入界面
	public void ExitToLogin()
	{
		ResetPing();
		sBadtime = 0;
		mTimeCount = mPingTimgCount = 0f;
		mStartCount = true;
		// From the hall state the login scene loads with LoadLevel; from any other state it uses
		// AsyncLoadLevel. QuitGame makes the same choice.
		if (CurrentState == EClientState.E_CS_Hall) LoadLevel("LoginUI", EClientState.E_CS_Login);
		else AsyncLoadLevel("LoginUI", EClientState.E_CS_Login);
	}

	/// <summary>
	/// Switches the heartbeat into the waiting phase. mPingTimgCount is already 0 at this point,
	/// because it was zeroed by ResetPing or the timeout branch, so the wait is measured from this
	/// send.
	/// </summary>
	private void SendPing()
	{
		CClientSendMessage.SendPing();
		mTimeCount = 0f;
		mStartCount = false;
	}

	//重置心跳
	public void ResetPing()
	{
		// This keeps a running average in milliseconds, and it must run before the counter is
		// zeroed. For example, with a last value of 100 and 0.3 s elapsed, it gives (100 + 300) /
		// 2 = 200. With nothing elapsed, the same 200 becomes 100. Integer division drops halves,
		// so 100 and 301 give 200.
		mLastPingTime = (mLastPingTime + (int)(mPingTimgCount * 1000f)) / 2;
		mPingTimgCount = 0f;
		mTimeCount = 0f;
		mStartCount = true;
		sBadtime = 0;
	}

	//网络延迟
	public int netPing
	{
		// Returns the smoothed round-trip value that ResetPing keeps, in milliseconds.
		get
		{
			return mLastPingTime;
		}
	}
	
	//清理数据
	public void ClearLogicData()
	{
		// Resets per-session state. Most managers are replaced by new objects rather than cleared,
		// while the chat, rank, city and shop lists are emptied in place.
		Debug.Log("clearlogic data");
		// RoleList and ClientRole read null after this until new values are assigned.
		m_RoleList		=	null;
		m_ClientInfoData.clear();
        m_CurrentRoleInfo = null;
		m_HeroDayCountList = null;
		m_GangShopItemList.Clear();

        // New item and inventory containers. Static ItemCollector and Inventory accessors return
        // these from now on, while older references keep the discarded ones.
        m_Items = new CItemCollector();
        m_Inventory = new CInventory();
		
		m_CurrentBattle = new BattleAttibute();
		
		// A new cooldown group, which also means Update's null check passes after the first clear.
		m_cdGroup = new SystemCD2();
        treasure = new TreasureMarketManager();
        m_BattleMgr = new BattleManager();
        m_CurrentScene = new SceneAttibute();
        m_SkillList = new SkillList();
		
        m_FairMgr = new FairyManager();
        m_AngelMgr = new AngelSystemManger();
        m_StarMgr = new StarSystemManager();
        m_FairyTotemMgr = new FairyTotemManager();
        m_GemStoneMgr = new GemStoneManager();
        m_RuneMgr = new RuneManagerSystem();
        m_QuestMgr = new QuestManager();
        m_ChallengMgr = new ChallengeManager();

        m_VipMgr = new VipManager();
        m_CryStalMgr = new CryStalManager();
        m_GhostManager = new GhostManager();
        m_PetManager = new PetManager();
        m_PVP = new PVP();
        // This object is the one InitData calls Init on right after the clear.
        m_PvstrideMgr = new PvStrideManager();
        m_PvPStrideRankManager = new PvPStrideRankManager();
        trade20 = new Trade20Manager();
        m_GuardianShipManager = new GuardianShipManager();
        m_GWBatleMgr = new GWBattleManager();
        m_MagicBoxMgr = new MagicBoxMgr();
		
		m_TowerMgr	=	new TowerManager();
        m_GodWeaponManager = new GodWeaponManager();
        m_GoddessManager = new GoddessManager();
        m_StroeHouseManager = new StoreHouseManager();
        m_ConvoySM  = new ConvoySystem();
        m_RouletteManager = new RouletteManager();
		// Like m_PvstrideMgr, this new instance is initialised by InitData after the clear.
		m_ActivityManager = new ActivityManager();
        m_WingMgr = new WingManager();
        m_GVGMgr  = new GVGSystemManager();
        m_GangSystem = new GangSystemManager();
        m_KingSystem = new KingSystemManager();
        m_MagicRingManager = new MagicRingManager();
        m_SoulManager = new SoulSystemManager();
        m_GangCity = new GangCityManager();
        m_LeftActivityManager =new LeftActivityManager();
            
        FriendList = new CFriendManager();
		gangManager = new GangManager();
		// The chat, rank and city-status lists are emptied in place, so code holding these list
		// objects sees them empty. If a setter had assigned null, Clear throws here.
		chatList.Clear();
        m_CurrentRanks.Clear();
        m_CityStatus.Clear();
        // The title, GM message, diamond counts and award number go back to zero or empty, and a
        // new chat rate limiter replaces the old one.
        m_playerTitle = 0;
        chatGM = string.Empty;
        chatSpeed = new ChatSpeed();
        m_Achi = new AchiMgr();
        RedDiamond = 0;
		BlueDiamond = 0;
		awardNumber = 0;
        // Static chat state is cleared as well, since it is not owned by the objects replaced
        // above.
        ChatMain.ClearMessageEffect();
        m_OpenMarketBtn.Clear();
		
	}

	
    
    //消息句柄
    public static CNetWorkGlobal NetWork
    {
        // A static shortcut to the singleton's network object, which the heartbeat and QuitGame
        // use to check the connection.
        get
        {
            return Singleton<Client>.Instance.m_NetWorkGlobal;
        }
    }          
    
	//客户端数据
    public CClientInfo Info
    {
        get
        {
            return m_ClientInfoData;
        }
    }

	//物品管理器
	public static CItemCollector ItemCollector { get { return Singleton<Client>.Instance.m_Items; } }
	//物品栏(主角)    
	public static CInventory Inventory { get { return Singleton<Client>.Instance.m_Inventory; } }
    //属性
    public static BattleAttibute RoleBattle { get { return Singleton<Client>.Instance.m_CurrentBattle; } }
    //CD队列
    public static SystemCD2 SysCDGroup { get { return Singleton<Client>.Instance.m_cdGroup; } }

    //技能
    public static SkillList RoleSkills { get { return Singleton<Client>.Instance.m_SkillList; } }
       
    //交易市场
    public static TreasureMarketManager Treasure { get { return Singleton<Client>.Instance.treasure; } }
	
	//战斗管理器
	public static BattleManager BattleMgr { get { return Singleton<Client>.Instance.m_BattleMgr; }}
    /// <summary>
    /// Returns the instance created in ClearLogicData, so it changes after each clear.
    /// </summary>
    public static Trade20Manager Trade20 { get { return Singleton<Client>.Instance.trade20; } }

    // 场景属性
    public static SceneAttibute CurrentScene { get { return Singleton<Client>.Instance.m_CurrentScene; } }
	
	//聊天列表
	public static System.Collections.ArrayList Chats{	get {return Singleton<Client>.Instance.chatList;	}	}
	
	
	//留言板信息
    public static string ChatGMMessage
    {
        // DoGMNotification writes here before raising its event, so this holds the latest GM text
        // even when no handler was attached.
        get { return Singleton<Client>.Instance.chatGM; }
        set { Singleton<Client>.Instance.chatGM = value; }
    }
	//聊天限速
	public static ChatSpeed ChatSpeedControl{get { return Singleton<Client>.Instance.chatSpeed;	}	}


    /// <summary>
    /// Server ticks since 1970 are divided by 10000, which turns 100-nanosecond ticks into
    /// milliseconds: 25,000,000 ticks become 2,500 ms.
    /// </summary>
    static public long GetServerTimeMills()
    {
        return Singleton<Client>.Instance.Info.ServerTime.GetServerTimeTicks1970() / 10000L;
    }

	//任务系统
	public static QuestManager QuestMgr { get { return Singleton<Client>.Instance.m_QuestMgr;	} }
	//挑战系统
	public static ChallengeManager ChallengeMgr { get { return Singleton<Client>.instance.m_ChallengMgr; } }
    //水晶系统
    public static CryStalManager CryStalMgr { get { return Singleton<Client>.instance.m_CryStalMgr; } }

    //VIP系统
    public static VipManager VipMgr { get { return Singleton<Client>.Instance.m_VipMgr;	} }
	
	//成就管理器
    public static AchiMgr AchiMgr { get { return Singleton<Client>.Instance.m_Achi;	} }
	//仙灵管理器
	public static FairyManager FairyMgr { get { return Singleton<Client>.instance.m_FairMgr; } }
	//天使系统
    public static AngelSystemManger AngelMgr { get { return Singleton<Client>.instance.m_AngelMgr; } }
	//图腾系统
    public static FairyTotemManager FairyTotemMgr { get { return Singleton<Client>.instance.m_FairyTotemMgr; } }
	//star系统
	public static StarSystemManager StarMgr { get { return Singleton<Client>.instance.m_StarMgr; } }
    //宝石管理器
	public static GemStoneManager GemStoneMgr{ get { return Singleton<Client>.instance.m_GemStoneMgr;} }
    //符文管理器
    public static RuneManagerSystem RuneMgr { get { return Singleton<Client>.instance.m_RuneMgr; } }
	//结晶塔管理器
	public static TowerManager TowerMgr { get { return Singleton<Client>.instance.m_TowerMgr; } }
	//活动系统
    public static ActivityManager ActivityMgr { get { return Singleton<Client>.instance.m_ActivityManager; } }
	//魂管理器
    public static SoulSystemManager SoulManager { get { return Singleton<Client>.instance.m_SoulManager; } }
	
	//仙盟管理器
    public static GangSystemManager GangMgr { get { return Singleton<Client>.instance.m_GangSystem; } }
	//国战管理器
    public static KingSystemManager KingMgr { get { return Singleton<Client>.instance.m_KingSystem; } }
    /// <summary>
    /// Like the other accessors, this goes through the singleton and returns whatever
    /// ClearLogicData last created.
    /// </summary>
    public static GangCityManager GangCityMgr { get { return Singleton<Client>.instance.m_GangCity; } }
	
    //幽灵大楼
    public static GhostManager GhostMar { get { return Singleton<Client>.instance.m_GhostManager; } }
	//精灵
    public static PetManager PetMgr { get { return Singleton<Client>.instance.m_PetManager; } }
    //时空列车
    public static PvStrideManager PvStrideMgr { get { return Singleton<Client>.instance.m_PvstrideMgr; } }
    //PVP排行榜
    public static PvPStrideRankManager PvPStrideRankMgr { get { return Singleton<Client>.instance.m_PvPStrideRankManager; } }
    //守护家园
    public static GuardianShipManager GuardianShipMgr { get { return Singleton<Client>.instance.m_GuardianShipManager; } }
    //国战战斗相关
    public static GWBattleManager GWBattleMgr{ get { return Singleton<Client>.instance.m_GWBatleMgr; } }
    //魔法宝箱--诸神遗迹
    public static MagicBoxMgr MagicBoxManager{ get { return Singleton<Client>.instance.m_MagicBoxMgr; } }
    //神兵
    public static GodWeaponManager GodWeaponMgr { get { return Singleton<Client>.instance.m_GodWeaponManager; } }
    //女神
    public static GoddessManager GoddessMgr { get { return Singleton<Client>.instance.m_GoddessManager; } }
    //仓库系统
    public static StoreHouseManager StoreHouseMgr { get { return Singleton<Client>.instance.m_StroeHouseManager; } }
    //遗迹护送
    public static ConvoySystem CSMgr { get { return Singleton<Client>.instance.m_ConvoySM; } }
    //彩票系统
    public static RouletteManager RouletteMgr { get { return Singleton<Client>.instance.m_RouletteManager; } }
    //翅膀系统
    public static WingManager WingMgr { get { return Singleton<Client>.instance.m_WingMgr;  } }
    //geshu系统
    public static GVGSystemManager GVGMgr{ get { return Singleton<Client>.instance.m_GVGMgr; } }
    //这个宝石镶嵌系统的方法
    public static PresentManager PresentMgr{ get { return Singleton<Client>.instance.m_PresentManager; } }
    //这个神环系统
    public static MagicRingManager MagicRingMgr { get { return Singleton<Client>.instance.m_MagicRingManager; } }
    //这个官方活动系统
    public static LeftActivityManager LeftActivityMgr { get { return Singleton<Client>.instance.m_LeftActivityManager; } }

    //金币是否未达上限
    public bool IsMoneyNotLimited()
    {
        // The comparison is strict, so money equal to MaxCoin already counts as limited and
        // returns false. It needs ClientRole to be set.
        return ClientRole.money < CPlayerConfig.MaxCoin;
    }

    //每日炼金最大次数
    public int MaxAlchemyCountOfDay
    {
        // Stored as given, with no clamp against the current count.
        get { return m_MaxAlchemyCountOfDay; }
        set { m_MaxAlchemyCountOfDay = value; }
    }

    //每日炼金当前次数
    public int CurAlchemyCountOfDay
    {
        // Not checked against MaxAlchemyCountOfDay here.
        get { return m_CurAlchemyCountOfDay; }
        set { m_CurAlchemyCountOfDay = value; }
    }

    //网络状态监听
    private void ClientListenNetWork(EClientNetWorkState a_eState, string ip, ushort port)
    {
        // A successful connect goes to DoConnectServerOk and returns before the log line, so only
        // non-connect states are logged.
        if (a_eState == EClientNetWorkState.E_CNWS_ON_CONNECTED)
        {
            DoConnectServerOk();
            return;
        }
        Debug.Log(string.Format("NetWork_Error:{0}[{1}:{2:d}]", a_eState, ip, port));
        // A disconnect while the state is not the enum's default switches to the reconnect state
        // and raises NetDisconnect.
        if (a_eState == EClientNetWorkState.E_CNWS_ON_DISCONNECTED && m_CurrentState != default(EClientState))
        {
            m_CurrentState = EClientState.E_CS_Reconect;
            NetDisconnect();
        }
        else if (a_eState == EClientNetWorkState.E_CNWS_ON_CONNECTED_FAILED && m_CurrentState != default(EClientState))
        {
            NetDisconnect();
        }
        else
        {
            // This branch handles every other case, including disconnect or failure while the
            // state is still the default. It frees the server button and then shows a centred tip.
            if (ReleaseServerBtn != null)
                ReleaseServerBtn();

            // Server time is compared with a fixed opening moment. A negative span, meaning the
            // server time is earlier, picks ConnectError2, and otherwise ConnectError1 is shown,
            // both with color 2.
            DateTime serverTime = Singleton<Client>.Instance.Info.ServerTime.GetServerTimeChina();
            DateTime openTime = new DateTime(2013, 1, 25, 14, 0, 0, 0);
            long span = serverTime.Ticks - openTime.Ticks;
            if (span < 0L)
                DoTishiCentre(0, Singleton<InnerLocalization>.Instance.GetLocalizationText("ConnectError2", string.Empty), 2);
            else
                DoTishiCentre(0, Singleton<InnerLocalization>.Instance.GetLocalizationText("ConnectError1", string.Empty), 2);
        }
    }

    /// <summary>
    /// The setter replaces the shared list, and ClearLogicData later empties whichever list is
    /// current.
    /// </summary>
    public static List<PBRank> ClientRanks
    {
        get { return Singleton<Client>.Instance.m_CurrentRanks; }
        set { Singleton<Client>.Instance.m_CurrentRanks = value; }
    }
    /// <summary>
    /// Works like ClientRanks: assigning replaces the list that ClearLogicData clears in place.
    /// </summary>
    public static List<PBStatue> CityStatus
    {
        get { return Singleton<Client>.instance.m_CityStatus; }
        set { Singleton<Client>.instance.m_CityStatus = value; }
    }
	/// <summary>
	/// Reset to 0 by ClearLogicData.
	/// </summary>
	public static long PlayerTitle
	{
		get { return Singleton<Client>.Instance.m_playerTitle; }
		set { Singleton<Client>.Instance.m_playerTitle = value; }
	}
    
    
    /*分隔符-------------------------------------------------------------------------------------------------------------------------------分隔符*/
    //音乐状态
    /// <summary>
    /// Each Do helper reaches the singleton and does nothing when no handler is attached.
    /// </summary>
    public static void DoMusicBack(string state) { if (Singleton<Client>.Instance.MusicBack != null) Singleton<Client>.Instance.MusicBack(state); }
    //音效
    public static void DoMusicEffect(float val) { if (Singleton<Client>.Instance.MusicEffect != null) Singleton<Client>.Instance.MusicEffect(val); }
    //登入事件
    public static void DoLogin() { if (Singleton<Client>.Instance.Login != null) Singleton<Client>.Instance.Login(); }
    //登入事件
    public static void DoAccountLogin(bool bo) { if (Singleton<Client>.Instance.AccountLogin != null) Singleton<Client>.Instance.AccountLogin(bo); }
    //登出事件
    public static void DoLogout() { if (Singleton<Client>.Instance.Logout != null) Singleton<Client>.Instance.Logout(); }
    //登入界面关闭
    public static void DoLoginClose() { if (Singleton<Client>.Instance.LoginClose != null) Singleton<Client>.Instance.LoginClose(); }
    /// <summary>
    /// The platform call "U3dRegisterGCM" runs first, on every call, whether or not a LoginSuccess
    /// handler is attached.
    /// </summary>
    public static void DoLoginSuccess()
    {
		PlatformCall.instance.Call("U3dRegisterGCM");
        if (Singleton<Client>.Instance.LoginSuccess != null) Singleton<Client>.Instance.LoginSuccess(); 
    }

    /// <summary>
    /// Same pattern as the helpers above: handlers run only when attached.
    /// </summary>
    public static void DoShowDailyQuest() { if (Singleton<Client>.Instance.ShowDailyQuest != null) Singleton<Client>.Instance.ShowDailyQuest(); }

    public static void DoAwardLoginGain() { if (Singleton<Client>.Instance.AwardLoginGain != null) Singleton<Client>.Instance.AwardLoginGain(); }

    /// <summary>
    /// nodeName and openFlag are forwarded unchanged.
    /// </summary>
    public static void DoUINodeShow(string nodeName, bool openFlag) { if (Singleton<Client>.Instance.UINodeShow != null) Singleton<Client>.Instance.UINodeShow(nodeName, openFlag); }
    
    
    /// <summary>
    /// Both times are forwarded as given; this helper does not touch the heartbeat counters.
    /// </summary>
    public static void DoPingTimeResp(long time, long serverTime) { if (Singleton<Client>.Instance.PingTimeResp != null) Singleton<Client>.Instance.PingTimeResp(time, serverTime); }
	
	
    
    /// <summary>
    /// Passes init through as the delegate's initall flag.
    /// </summary>
    public static void DoRoleListUpdate(bool init) { if (Singleton<Client>.Instance.RoleListUpdate != null) Singleton<Client>.Instance.RoleListUpdate(init); }
	
	
    /// <summary>
    /// parms is passed as object, so handlers must cast it based on what.
    /// </summary>
    public static void DoOpenUI(object parms, string what) { if (Singleton<Client>.Instance.OpenUI != null) Singleton<Client>.Instance.OpenUI(parms, what); }
	
	
	//text
    public static void DoTishiCentre(int textid, string text, int color = 0) { if (Singleton<Client>.Instance.TishiCentreDisplay != null) Singleton<Client>.Instance.TishiCentreDisplay(textid, text, color); }
    
    //Error event
    public delegate void OnServerError(int errorcode);
    /// <summary>
    /// Although this is an instance method, it raises the event on the singleton rather than on
    /// this object.
    /// </summary>
    public void DoServerError(int errorcode) { if (Singleton<Client>.Instance.ServerError != null) Singleton<Client>.Instance.ServerError(errorcode); }

    /// <summary>
    /// Unlike DoTishiCentre, color has no default here, so callers pass it every time.
    /// </summary>
    public static void DoPrettyTishiCentre(int textid, string text, int color) { if (Singleton<Client>.Instance.PrettyTishiCentreDisplay != null) Singleton<Client>.Instance.PrettyTishiCentreDisplay(textid, text, color); }
	
    /// <summary>
    /// Raises the Chat event. ShowSystemText and ShowUniqueSystemText both reach it with channel 0.
    /// </summary>
    public static void DoShowText(int channel, string text, int color) { if (Singleton<Client>.Instance.Chat != null) Singleton<Client>.Instance.Chat(channel, text, color); }

    public delegate void OnGMNotification(string str);
    /// <summary>
    /// When no handler is attached, the text falls back to a pretty centred tip with id 2130 and
    /// color 1.
    /// </summary>
    public static void DoGMNotification(string str)
    {
        ChatGMMessage = str;

        if (Singleton<Client>.Instance.GMNotification != null)
            Singleton<Client>.Instance.GMNotification(str);
        else
            DoPrettyTishiCentre(2130, str, 1);

    }

    /// <summary>
    /// msgID matters only when no handler is attached: 2130 passes through, and any other value
    /// becomes 0. For example, msgID 5 shows the tip with id 0.
    /// </summary>
    public static void DoGMNotification(string str, int msgID)
    {
        ChatGMMessage = str;

        if (Singleton<Client>.Instance.GMNotification != null)
            Singleton<Client>.Instance.GMNotification(str);
        else
        {
            if (msgID == 2130)
                DoPrettyTishiCentre(msgID, str, 1);
            else
                DoPrettyTishiCentre(0, str, 1);
        }
    }
 	
    /// <summary>
    /// Returns string.Empty when textid has no row in the text table.
    /// </summary>
    public static string GetText(int textid)
	{
        string text = string.Empty;

        WDBSheetLine record = CDataMgr.Text.GetData(textid);
        if (record != null)
        {
            text = record.GetData<string>(CClientTextTableField.m_nText);
        }
        return text;
    }

    /// <summary>
    /// Appends only to chatList, without raising any event. The color value is stored in
    /// send_role_id, and the sender name and VIP are left blank.
    /// </summary>
    private void AddSystemMessage(string text, int color)
    {
        net_protocol.S2CChatMessage message = new net_protocol.S2CChatMessage();
        message.message = text;
        message.message_type = net_protocol.S2CChatMessage.ChatMessageType.System;
        message.send_role_id = color;
        message.send_role_name = string.Empty;
        message.send_role_vip = 0;

        chatList.Add(new ChatCellData(message));
    }

    	//系统信息发送说明
   	public static void  ShowSystemText(EClientText text_id,params object[] args)
	{
		// Forwards to ShowTextComplex on channel 0 and discards the formatted text it returns.
		ShowTextComplex(0,text_id,args);
	}

    //显示唯一系统信息
    public static void ShowUniqueSystemText(string text, int color)
    {
        // The line is stored in chatList first, then shown through the Chat event on channel 0.
        // Unlike ShowTextComplex, there is no table lookup or priority check.
        Client.Instance.AddSystemMessage(text, color);
        DoShowText(0, text, color);
    }
	//退出游戏
    public void QuitGame()
    {

        // When connected, only a logout request is sent; no scene change happens here.
        if (NetWork.IsConnected())
        {
            CClientSendMessage.SendLogout();
        }
        else
        {
            // With the flag set, offline quitting loads the login scene itself. Otherwise it
            // leaves that to the Logout handlers.
            if (isUsedDefaultQuiteGame)
            {
                if (CurrentState == EClientState.E_CS_Hall) LoadLevel("LoginUI", EClientState.E_CS_Login);
                else AsyncLoadLevel("LoginUI", EClientState.E_CS_Login);
            }
            else
            {
                DoLogout();
            }

        }
    }
	
	//complex
	public static string ShowTextComplex(int channel,EClientText text_id,params object[] args)
	{

        // Returns string.Empty when the enum value has no row or the row's text is null.
        WDBSheetLine record = CDataMgr.Text.GetData((int)text_id);
        if (record != null)
        {
            string str = record.GetData<string>(CClientTextTableField.m_nText);
            if (str != null)
            {
			    int priority  = record.GetData<int>(CClientTextTableField.m_nPriority);
			    int color	  = record.GetData<int>(CClientTextTableField.m_nColor);
                // string.Format throws FormatException when the text names an index that args
                // lacks, for example {1} with only one argument.
                string text   = string.Format(str,args);
			    // The priority flags are tested independently: Bit(0) sends the text to chat and
			    // Bit(1) to the centred tip. Both can fire, and with neither set the text is still
			    // formatted and returned.
			    if((GemFormula.CheckBitFlag (GemFormula.Bit (0), priority))!=0)
					DoShowText(channel, text, color);
				
			    if((GemFormula.CheckBitFlag (GemFormula.Bit (1), priority))!=0)
					DoTishiCentre((int)text_id, text, color);
			    return text;
		    }
		}

        return string.Empty;	
    }

    /// <summary>
    /// Takes no arguments; it only signals handlers.
    /// </summary>
    public static void DoTipsCentreStart() { if (Singleton<Client>.Instance.TipsCentreStart != null) Singleton<Client>.Instance.TipsCentreStart(); }

    //事件
    public static void DoTipsCentreEnd() { if (Singleton<Client>.Instance.TipsCentreEnd != null) Singleton<Client>.Instance.TipsCentreEnd(); }
    //事件
    public static void DoGuideUpdate() { if (Singleton<Client>.Instance.GuideUpdate != null) Singleton<Client>.Instance.GuideUpdate(); }
    /// <summary>
    /// change_quantity is forwarded as the delegate's change argument.
    /// </summary>
    public static void DoItemQuantityChange(CItem item, int change_quantity) { if (Singleton<Client>.Instance.ItemQuantityChanged != null) Singleton<Client>.Instance.ItemQuantityChanged(item, change_quantity); }

    //事件
    public static void DoItemCreated(CItem item) 
    { 
        // GuideMgr.OnCreateItem runs after the handlers, and runs even when none is attached.
        if (Singleton<Client>.Instance.ItemCreated != null) 
            Singleton<Client>.Instance.ItemCreated(item);

        GuideMgr.OnCreateItem(item);
    }
    //事件
    public static void DoItemDeleted(CItem item , int slot) 
    {
        // slot is forwarded as the delegate's src_slot.
        if (Singleton<Client>.Instance.ItemDeleted != null)
            Singleton<Client>.Instance.ItemDeleted(item, slot);
    }

    //事件
    public static void DoItemSet(CItem item, int src_slot)
    { 
        // Reaches the singleton through instance rather than Instance.
        if (Singleton<Client>.instance.ItemSet != null) 
            Singleton<Client>.instance.ItemSet(item, src_slot); 
    }

    //事件
    public static void DoItemDataChange(CItem item) { if (Singleton<Client>.Instance.ItemDataChanged != null) Singleton<Client>.Instance.ItemDataChanged(item); }

    //事件
    public static void DoItemChange(CItem item) { if (Singleton<Client>.Instance.ItemChanged != null) Singleton<Client>.Instance.ItemChanged(item); }
    //事件
    public static void DoEnterResp() { if (Singleton<Client>.Instance.EnterResp != null) Singleton<Client>.Instance.EnterResp(); }
    //事件
    public static void DoItemTooltips(CItemProto item, Vector3 postion, float offset) { if (Singleton<Client>.Instance.ItemToolTips != null) Singleton<Client>.Instance.ItemToolTips(item, postion, offset); }
    //事件
    public static void DoShopItemTooltips(CItemProto item, Vector3 postion, float offset) { if (Singleton<Client>.Instance.ShopItemToolTips != null) Singleton<Client>.Instance.ShopItemToolTips(item, postion, offset); }
    //事件
    public static void DoLoginAwardToolTips(string content, Vector3 postion, float offset = 0f) { if (Singleton<Client>.Instance.LoginAwardToolTips != null) Singleton<Client>.Instance.LoginAwardToolTips(content, postion, offset); }

    //事件
    public static void DoBagSizeChanged() { if (Singleton<Client>.Instance.BagSizeChanged != null) Singleton<Client>.Instance.BagSizeChanged(); }
    //事件
    public static void DoCrystalBagSizeChanged() { if (Singleton<Client>.Instance.CrystalBagSizeChanged != null) Singleton<Client>.Instance.CrystalBagSizeChanged(); }

    //事件
    public static void DoPetBagSizeChanged() { if (Singleton<Client>.instance.PetBagSizeChanged != null) Singleton<Client>.Instance.PetBagSizeChanged(); }
    /// <summary>
    /// Raises the stoneEmbed event with the embedded item.
    /// </summary>
    public static void DoStoneEmbed(CItem item) { if (Singleton<Client>.Instance.stoneEmbed != null) { Singleton<Client>.Instance.stoneEmbed(item); } }
    //事件
    public static void DoGemBagSizeChanged() { if (Singleton<Client>.Instance.GemBagSizeChanged != null) Singleton<Client>.Instance.GemBagSizeChanged(); }
    //事件
    public static void DoAngelBagSizeChanged() { if (Singleton<Client>.Instance.AngelBagSizeChanged != null) Singleton<Client>.Instance.AngelBagSizeChanged(); }

    //事件
    public static void DoExpLevelChanged(bool levelup) 
    { 
        // Handlers run first. Only on a level-up is the new level then sent to the platform as
        // "U3dUserLevel", which reads ClientRole.level and so needs a role set.
        if (Singleton<Client>.Instance.ExpLevelChanged != null) Singleton<Client>.Instance.ExpLevelChanged(levelup); 
		if(levelup)
		{
            PlatformCall.Instance.Call("U3dUserLevel", ClientRole.level.ToString());
		}
    }
    //事件
    public static void DoBattleAttrChanged() { if (Singleton<Client>.Instance.BattleAttrChanged != null) Singleton<Client>.Instance.BattleAttrChanged(); }

    //事件
    public static void DoGodPowerChanged() { if (Singleton<Client>.Instance.GodPowerChanged != null) Singleton<Client>.Instance.GodPowerChanged(); }
    //事件
    public static void DoMoneyChanged() { if (Singleton<Client>.Instance.MoneyChanged != null) Singleton<Client>.Instance.MoneyChanged(); }

    /// <summary>
    /// type goes to handlers unchanged.
    /// </summary>
    public static void DoDiamondChanged(int type) { if (Singleton<Client>.Instance.DiamondChanged != null) Singleton<Client>.Instance.DiamondChanged(type); }

    /// <summary>
    /// Takes no arguments, so handlers read the new honor value themselves.
    /// </summary>
    public static void DoHonorChanged() { if (Singleton<Client>.Instance.HonorChanged != null) Singleton<Client>.Instance.HonorChanged(); }

    /// <summary>
    /// The ShopTypes value tells handlers which shop currency changed.
    /// </summary>
    public static void DoShopMoneyChanged(ShopTypes type) { if (Singleton<Client>.Instance.ShopMoneyChanged != null) Singleton<Client>.Instance.ShopMoneyChanged(type); }

    //交易市场列表获取
    public static void DoTreasureListGot() { if (Singleton<Client>.Instance.TreasureListGot != null) Singleton<Client>.Instance.TreasureListGot(); }
}
