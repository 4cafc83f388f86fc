using System;
using System.Collections.Generic;
using System.Collections;
using net_protocol;
using UnityEngine;
using Object = UnityEngine.Object;

//包括对server的连接,及一些备用的全局变量
public partial class Client : Singleton<Client>
{
	//clienthandle类对象，用于存储从网络处理过的数据
    private CClientHandleMessage m_ClientHandle = new CClientHandleMessage(); 
	/// <summary>
	/// Inline field initializers such as these run before the constructor body, so every Client
	/// starts with its own handle, network and info objects.
	/// </summary>
	private CNetWorkGlobal m_NetWorkGlobal = new CNetWorkGlobal();          //网络全局对象
	private CClientInfo m_ClientInfoData = new CClientInfo();               //存储全局信息
    /// <summary>
    /// Defaults to false; nothing in this declaration sets it.
    /// </summary>
    private bool m_nInited;
    /// <summary>
    /// Static, so one value is shared by every Client instance and outlives any single instance.
    /// </summary>
    public static int HideNetPlayer;
    public static int RedDiamond;
    public static int BlueDiamond;
    /// <summary>
    /// Public and mutable, so any script may overwrite it.
    /// </summary>
    public ClientCheatType cheatType;
    private GameVersion m_GameVersion;

    public delegate void OnMusicBack();
    /// <summary>
    /// C# events with no subscribers are null, so every raise of this and the events below must
    /// check for null first or it throws NullReferenceException.
    /// </summary>
    public event OnMusicBack MusicBack;
    public delegate void OnMusicEffect();
    public event OnMusicEffect MusicEffect;
    public delegate void OnLogin();
    /// <summary>
    /// Handlers are stored in order and run in that order on raise; an exception in one handler
    /// stops the ones after it.
    /// </summary>
    public event OnLogin Login;
    public delegate void OnLoginClose();
    public event OnLoginClose LoginClose;
    public delegate void OnLogout();
    public event OnLogout Logout;
    public delegate void OnLoginSuccess();
    public event OnLoginSuccess LoginSuccess;
    public delegate void OnShowDailyQuest();
    public event OnShowDailyQuest ShowDailyQuest;

    public delegate void OnAwardLoginGain();
    public event OnAwardLoginGain AwardLoginGain;

    public delegate void OnUINodeShow();
    public event OnUINodeShow UINodeShow;

    public delegate void OnRoleListUpdate();
    public event OnRoleListUpdate RoleListUpdate;
    public delegate void OnPingTimeResp();
    public event OnPingTimeResp PingTimeResp;
    public delegate void OnChatString();
    public event OnChatString Chat;
    public delegate void OnGMNotification();
    public event OnGMNotification GMNotification;
    public delegate void OnPrivateChatPlayer();
    public event OnPrivateChatPlayer PrivateChatPlayer;
    public delegate void OnOpenUI();
    public event OnOpenUI OpenUI;

    /// <summary>
    /// Parameterless notifications carry no data, so handlers must read the current state
    /// themselves.
    /// </summary>
    public delegate void OnItemQuantityChanged();
    //当物品数量发生变化时通知
    public event OnItemQuantityChanged ItemQuantityChanged;
    public delegate void OnItemChanged();
    public event OnItemChanged ItemChanged;
    public delegate void OnItemSet();
    public event OnItemSet ItemSet;
    public delegate void OnItemDataChanged();
    public event OnItemDataChanged ItemDataChanged;

    public delegate void OnEnterResp();
    public event OnEnterResp EnterResp;
    public delegate void OnItemCreated();
    public event OnItemCreated ItemCreated;
    public delegate void OnItemDeleted();
    public event OnItemDeleted ItemDeleted;
    /// <summary>
    /// The id is passed straight to handlers; nothing here checks that it exists.
    /// </summary>
    public delegate void OnItemToolTips(int id);
    public event OnItemToolTips ItemToolTips;
    public delegate void OnLoginAwardToolTips(int id);
    public event OnLoginAwardToolTips LoginAwardToolTips;
    public delegate void OnShopItemToolTips(int id);
    public event OnShopItemToolTips ShopItemToolTips;

    /// <summary>
    /// Handlers get the new size as an argument, so they need not query the inventory again.
    /// </summary>
    public delegate void OnBagSizeChanged(int bagsize);
    public event OnBagSizeChanged BagSizeChanged;

    public delegate void OnGemBagSizeChanged(int Gembagsize);
    public event OnGemBagSizeChanged GemBagSizeChanged;
    public delegate void OnCrystalBagSizeChanged(int crystalSize);
    public event OnCrystalBagSizeChanged CrystalBagSizeChanged;
    public delegate void OnPetBagSizeChanged(int petSize);
    public event OnPetBagSizeChanged PetBagSizeChanged;
    /// <summary>
    /// The result arrives as a string; callers and handlers must agree on its format.
    /// </summary>
    public delegate void OnStoneEmbed(int sourceID, int destID, string result);
    public event OnStoneEmbed stoneEmbed;
    public delegate void OnRuneBagSizeChanged(int size);
    public event OnRuneBagSizeChanged RuneBagSizeChanged;

    public delegate void OnAngelBagSizeChanged(int bagsize);
    public event OnAngelBagSizeChanged AngelBagSizeChanged;

    public delegate void OnTishiCentreDisplay(string content);
    public event OnTishiCentreDisplay TishiCentreDisplay;

    /// <summary>
    /// Carries both a numeric code and a text; handlers should not assume the text is non-null.
    /// </summary>
    public delegate void OnServerError(int ErrorCode, string ErrorDes);
    public event OnServerError ServerError;

    /// <summary>
    /// Unlike ServerError, this passes only the ErrorCode enum value, with no text.
    /// </summary>
    public delegate void OnPrettyTishiCentreDisplay(ErrorCode type);
    public event OnPrettyTishiCentreDisplay PrettyTishiCentreDisplay;

    //修改人物等级,exp,升级所需经验
    public delegate void OnExpLevelChanged();
    public event OnExpLevelChanged ExpLevelChanged;
    public delegate void OnGodPowerChanged();
    //godpower changed
    public event OnGodPowerChanged GodPowerChanged;
    public delegate void OnMoneyChanged();
    public event OnMoneyChanged MoneyChanged;
    public delegate void OnDiamondChanged();
    public event OnDiamondChanged DiamondChanged;
    public delegate void OnHonorChanged();
    public event OnHonorChanged HonorChanged;
    public delegate void OnShopMoneyChanged();
    public event OnShopMoneyChanged ShopMoneyChanged;
    public delegate void OnBattleAttrChanged();
    public event OnBattleAttrChanged BattleAttrChanged;
    public delegate void OnAchiChanged(int id);
    public event OnAchiChanged AchiChanged;
    public delegate void OnTreasureListGot();
    public event OnTreasureListGot TreasureListGot;

    public delegate void OnSkillDataUpdate();
    public event OnSkillDataUpdate SkillDataUpdate;

    public delegate void OnFairyDataUpdate();
    /// <summary>
    /// The event name's casing differs from its delegate; subscribers must use FairyDataUPdate
    /// exactly.
    /// </summary>
    public event OnFairyDataUpdate FairyDataUPdate;
    public delegate void OnSpriteUpdate(int index, int type);
    /// <summary>
    /// Exact casing SpriteUPdate is part of the public name; renaming it breaks every subscriber.
    /// </summary>
    public event OnSpriteUpdate SpriteUPdate;
    public delegate void OnSpriteEquipUpdate();
    public event OnSpriteEquipUpdate SpriteEquipUPdate;

    public delegate void OnGodPowerUpdate(int index);
    public event OnGodPowerUpdate GodPowerUpdate;
    public delegate void OnGodPowerEquipUpdate();
    public event OnGodPowerEquipUpdate GodPowerEquipUpdate;
    /// <summary>
    /// Reports both outcomes; handlers must branch on success rather than assume it.
    /// </summary>
    public delegate void OnGodPowerMerge(bool success, int index);
    public event OnGodPowerMerge GodPowerMerge;
    public delegate void OnStaminaUpdate(int stamina);
    public event OnStaminaUpdate StaminaUpdate;

    public delegate void OnVIPLevelUpdate(int level);
    public event OnVIPLevelUpdate VIPLevelUpdate;


	//=================quest相关
    public delegate void OnQuestAcceptable();
    public event OnQuestAcceptable QuestAcceptable;
    public delegate void OnQuestFinishable();
    /// <summary>
    /// The event name is spelled QuestFinishbale; subscribers must use that spelling.
    /// </summary>
    public event OnQuestFinishable QuestFinishbale;
    public delegate void OnConditionUpdate();
    public event OnConditionUpdate ConditionUpdate;
    public delegate void OnQuestAccepted();
    public event OnQuestAccepted QuestAccepted;
    public delegate void OnQuestFinished();
    public event OnQuestFinished QuestFinished;
    public delegate void OnDailyQuestFinished();
    public event OnDailyQuestFinished DailyQuestFinished;
    public delegate void OnDailyQuestFinishable();
    public event OnDailyQuestFinishable DailyQuestFinishable;
    public delegate void OnDailyQuestAbandon();
    public event OnDailyQuestAbandon DailyQuestAbandon;
    public delegate void OnDailyQuestRefresh();
    public event OnDailyQuestRefresh DailyQuestRefresh;
    public delegate void OnDailyQuestAccepted();
    public event OnDailyQuestAccepted DailyQuestAccepted;
    public delegate void OnGetDailyQuest();
    public event OnGetDailyQuest GetDailyQuest;


	//===================itemmgr相关=============
	private CItemCollector m_Items;                                          //客户端总物品集合
	/// <summary>
	/// Also null until assigned, the same as m_Items.
	/// </summary>
	private CInventory m_Inventory;                                          //客户端玩家物品集合

	public delegate void OnUpdateCityPrestige(int Count);
	//更新城市威望
	public event OnUpdateCityPrestige UpdateCityPrestige;
	public delegate void OnUpdateCityLevel(int level);
	//更改城市等级
	public event OnUpdateCityLevel UpdateCityLevel;
	public delegate void OnUpdateCityVip(int level);
	//更改城市VIP等级
	public event OnUpdateCityVip UpdateCityVip;
	/// <summary>
	/// A ulong id keys the bar; isNetPlayer tells the local player's bar from other players'.
	/// </summary>
	public delegate void OnUpdateCityHpBar(ulong id, int hp, int maxhp,bool isNetPlayer);
	//更新城市中血条
	public event OnUpdateCityHpBar UpdateCityHpBar;
	public delegate void OnUpdateBattleName();
	//更新史诗副本中的角色名字
	public event OnUpdateBattleName UpdateBattleName;
	public delegate void OnUpdateCityRank();
	//更改竞技场排名
	public event OnUpdateCityRank UpdateCityRank;
    /// <summary>
    /// Passes the GameObject itself; handlers must cope with an object Unity has already destroyed,
    /// which compares equal to null.
    /// </summary>
    public delegate void OnUpdateCityRankStatus(GameObject obj);
    //更改竞技场状态
    public event OnUpdateCityRankStatus UpdateCityRankStatus;


	public delegate void OnTipsCentreEnd();
	public event OnTipsCentreEnd TipsCentreEnd;
	public delegate void OnTipsCentreStart(string Title , string Content);
	//系统提示栏展示
	public event OnTipsCentreStart TipsCentreStart;


    public delegate void OnGuideUpdate();
    public event OnGuideUpdate GuideUpdate;
 	// 系统应用----------------
 	public delegate void OnEnterHall();
	public event OnEnterHall EnterHall;
	public delegate void OnLeaveHall();
	public event OnLeaveHall LeaveHall;
	public delegate void OnEnterPVP();
	public event OnEnterPVP EnterPVP;

    public delegate void OnEnterPVPAsync();
    /// <summary>
    /// Kept separate from EnterPVP; subscribing to one does not receive the other.
    /// </summary>
    public event OnEnterPVPAsync EnterPVPAsync;

    public delegate void OnEnterPVPUIScene();
    public event OnEnterPVPUIScene EnterPVPUIScene;

	public delegate void OnConstellationGet();
	public event OnConstellationGet ConstellationGet;
    public delegate void OnConstellationOpenStar();
    public event OnConstellationOpenStar ConstellationOpenStar;
	
	public delegate void OnDoCityEnterNotify();
	public event OnDoCityEnterNotify CityEnterNotify;
	public delegate void OnDoCityQuit();
	public event OnDoCityQuit CityQuit;
	public delegate void OnDoCityEqip();
	public event OnDoCityEqip CityEqip;
	public delegate void OnDoCitySprite();
	public event OnDoCitySprite CitySprite;
	public delegate void OnDoCityHideNetPlayer();
	public event OnDoCityHideNetPlayer CityHideNetPlayer;

	public delegate void OnAlchemy();
	public event OnAlchemy Alchemy;

    public delegate void OnGetRandomName();
    public event OnGetRandomName GetRandomName;

    public delegate void OnGetSlotMachineState();
    public event OnGetSlotMachineState GetSlotMachineState;
    public delegate void OnGetSlotMachinePrice();
    public event OnGetSlotMachinePrice GetSlotMachinePrice;
	
	public delegate void OnHangBegin();
	public event OnHangBegin HangBegin;
	public delegate void OnHangCancel();
	public event OnHangCancel HangCancel;
	public delegate void OnHangAction();
	public event OnHangAction HangAction;
	public delegate void OnHangAccelerate();
	public event OnHangAccelerate HangAccelerate;
	public delegate void OnHangOfflineAction();
	public event OnHangOfflineAction HangOfflineAction;
	public delegate void OnOfflineExp();
	public event OnOfflineExp OfflineExp;
	public delegate void OnDailyCountReset();
	public event OnDailyCountReset DailyCountReset;
	public delegate void OnDailyCountUpdate();
	public event OnDailyCountUpdate DailyCountUpdate;
    /// <summary>
    /// Handlers get the PBDayCount instance itself, not a copy; changes made in a handler affect
    /// whoever raised it.
    /// </summary>
    public delegate void OnDayCountUpdate(PBDayCount DayCount);
	public event OnDayCountUpdate DayCountUpdate;
	public delegate void OnDayCountReset();
	public event OnDayCountReset DayCountReset;
	public delegate void OnDataCountUpdate();
	public event OnDataCountUpdate DataCountUpdate;
	public delegate void OnSlotMachineStart();
	public event OnSlotMachineStart SlotMachineStart;
	public delegate void OnSlotMachineNewOper();
	public event OnSlotMachineNewOper SlotMachineNewOper;
	public delegate void OnSlotMachineNewAward();
	public event OnSlotMachineNewAward SlotMachineNewAward;
	
	public delegate void OnSpriteStirpsResp();
	public event OnSpriteStirpsResp SpriteStirpsResp;
	public delegate void OnSpriteFeedResp();
	public event OnSpriteFeedResp SpriteFeedResp;
	public delegate void OnSpriteAdvanceResp();
	public event OnSpriteAdvanceResp SpriteAdvanceResp;
	/// <summary>
	/// IsExp picks between the two advance kinds; one delegate serves both.
	/// </summary>
	public delegate void OnSpriteAdvanceProResp(bool IsExp);
	public event OnSpriteAdvanceProResp SpriteAdvanceProResp;
	public delegate void OnSelectGemEquip(int index);
	public event OnSelectGemEquip SelectGemEquip;
	public delegate void OnGemMerge();
	public event OnGemMerge GemMerge;
	
	public delegate void OnGemMakeSlot();
	public event OnGemMakeSlot GemMakeSlot;
	
	public delegate void OnGemEmbed();
	public event OnGemEmbed GemEmbed;
	
	public delegate void OnGemUnLoad();
	public event OnGemUnLoad GemUnLoad;
	public delegate void OnCrystalEmbed();
	public event OnCrystalEmbed CrystalEmbed;
	public delegate void OnUpdateStarPro(int index, int pro);
	public event OnUpdateStarPro UpdateStarPro;

    public delegate void OnUpdateRuneStone(int index);
    public event OnUpdateRuneStone UpdateRuneStone;
    public delegate void OnUpdateRuneOpenSize();
    public event OnUpdateRuneOpenSize UpdateRuneOpenSize;
    public delegate void OnRuneUpdate(int index);
    public event OnRuneUpdate RuneUpdate;
    public delegate void OnRuneXiLian();
    public event OnRuneXiLian RuneXiLian;
    public delegate void OnRuneHeritage();
    public event OnRuneHeritage RuneHeritage;
    public delegate void OnBtnEnable();
    public event OnBtnEnable BtnEnable;

    public delegate void OnTipsBtnBuySuccess();
    public event OnTipsBtnBuySuccess TipsBtnBuySuccess;

    public delegate void OnAwardVipGain();
    public event OnAwardVipGain AwardVipGain;

    public delegate void OnSkillUnload();
    public event OnSkillUnload SkillUnload;

    public delegate void OnSetFriendList();
    public event OnSetFriendList SetFriendList;
    public delegate void OnSetPlayerBasicInfo();
    public event OnSetPlayerBasicInfo SetPlayerBasicInfo;
    public delegate void OnRefreshFriendData();
    public event OnRefreshFriendData RefreshFriendData;

    public delegate void OnSetFriendDetial();
    public event OnSetFriendDetial SetFriendDetial;
    public delegate void OnShowFriendDetial();
    public event OnShowFriendDetial ShowFriendDetial;
    public delegate void OnFriendBroadCast();
    /// <summary>
    /// Raised after the horn button opens the output window.
    /// </summary>
    public event OnFriendBroadCast FriendBroadCast; //点击喇叭按钮之后弹出outputwnd1返回该消息

    //gang
    public delegate void OnGangShopDataGet();
    public event OnGangShopDataGet GangShopDataGet;

    public delegate void OnGangShopCharge();
    public event OnGangShopCharge GangShopCharge;

    public delegate void OnPvPRank();
    public event OnPvPRank PvPRank;

    public delegate void OnDailyAwardDraw();
    public event OnDailyAwardDraw DailyAwardDraw;

    public delegate void OnGangGet();
    public event OnGangGet GangGet;

    public delegate void OnGangMemberList();
    public event OnGangMemberList GangMemberList;

    public delegate void OnGangRefreshDonateList();
    public event OnGangRefreshDonateList GangRefreshDonateList;

    public delegate void OnGangRefreshMemberList();
    public event OnGangRefreshMemberList GangRefreshMemberList;

    public delegate void OnGangRefreshBasicInfo();
    public event OnGangRefreshBasicInfo GangRefreshBasicInfo;

    public delegate void OnRefreshGangList();
    public event OnRefreshGangList RefreshGangList;

    public delegate void OnGangList();
    public event OnGangList GangList;

    public delegate void OnGangMessageList();
    public event OnGangMessageList GangMessageList;

    public delegate void OnGangApplyJoin();
    public event OnGangApplyJoin GangApplyJoin;

    public delegate void OnGangEnterPray();
    public event OnGangEnterPray EnterPray;

    public delegate void OnGangRefreshPrayList();
    public event OnGangRefreshPrayList RefreshPrayList;

    public delegate void OnGangRefreshBuildingList();
    public event OnGangRefreshBuildingList RefreshBuildingList;

    public delegate void OnGangUpgradeBuilding();
    public event OnGangUpgradeBuilding UpgradeGangBuilding;

    public delegate void OnGangUpgradeSkill();
    public event OnGangUpgradeSkill UpgradeGangSkill;

    public delegate void OnGangAEnterShop();
    public event OnGangAEnterShop EnterGangShop;

    public delegate void OnGangEnterBuinding();
    public event OnGangEnterBuinding EnterGangBuilding;

    public delegate void OnGangRejectJoin();
    public event OnGangRejectJoin GangRejectJoin;

    public delegate void OnGangEnterContriBute();
    public event OnGangEnterContriBute GangEnterContriBute;

    public delegate void OnAwardFranchiseGain();
    public event OnAwardFranchiseGain AwardFranchiseGain;

    public delegate void OnGangDonateSuccess();
    public event OnGangDonateSuccess GangDonateSuccess;

    public delegate void OnGangPraySuccess();
    public event OnGangPraySuccess GangPraySuccess;

    public delegate void OnGangMyrContriChange();
    public event OnGangMyrContriChange GangMyContriChange;

    public delegate void OnGangMainBtnInfoRefresh();
    public event OnGangMainBtnInfoRefresh GangMainBtnInfoRefresh;

    //activity系统-------------------------
    public delegate void OnActivityChangeState();
    /// <summary>
    /// Signals a change in some activity feature; no data is passed.
    /// </summary>
    public event OnActivityChangeState ActivityChangeState;   //通知活动某种特性
    public delegate void OnActivityStart();
    public event OnActivityStart ActivityStart;  //通知活动马上开始   
    public delegate void OnActivityEnd();  
    public event OnActivityEnd ActivityEnd;   //通知活动结束
    
    public delegate void OnBuySceneCount();
    public event OnBuySceneCount BuySceneCount;


    public delegate void OnCloseFriendMenu();
    public event OnCloseFriendMenu CloseFriendMenu;


    public delegate void OnLoginInOtherPlace();
    public event OnLoginInOtherPlace LoginInOtherPlace;


    public delegate void OnVersionChange();
    public event OnVersionChange VersionChange;
    public delegate void OnRoomPingNotify();
    public event OnRoomPingNotify RoomPingNotify;

    // 绑定手机号码
    public delegate void OnBindSuccess();
    public event OnBindSuccess BindSuccess;

    public delegate void OnSetHp();
    public event OnSetHp SetHp;
	public delegate void OnMoveBoat();
	public event OnMoveBoat MoveBoat;

	public delegate void OnHardening();
	public event OnHardening Hardening;
	public delegate void OnEnchantPower();
	public event OnEnchantPower EnchantPower;
	public delegate void OnEnchantPiece();
	public event OnEnchantPiece EnchantPiece;

    public delegate void OnPveRankList();
    public event OnPveRankList PveRankList;
    public delegate void OnBattleStarAward();
    public event OnBattleStarAward BattleStarAward;
	public delegate void OnEnterStoreHouse();
	public event OnEnterStoreHouse EnterStoreHouse;
	//===================交易系统相关==========
	private TreasureMarketManager treasure;
	private Trade20Manager trade20;
	
	// 挑战系统相关
	public delegate void OnCheckAwardStatus();
	public event OnCheckAwardStatus CheckAwardStatus;
	/// <summary>
	/// Created eagerly with the instance, unlike the managers further down, which start out null.
	/// </summary>
	private ChallengeManager m_ChallengMgr = new ChallengeManager();
	private VipManager m_VipMgr = new VipManager();
	private CryStalManager m_CryStalMgr = new CryStalManager();
	private PVP m_PVP = new PVP();
	/// <summary>
	/// Both player lists are created empty and never null at construction.
	/// </summary>
	private List<PlayerAttr> m_PlayerList = new List<PlayerAttr>();
	private List<PlayerAttr> m_NetCityPlayerList = new List<PlayerAttr>();
	
	//=========战斗系统======================
	private BattleManager m_BattleMgr;                                      //战斗管理器
	
	public delegate void OnChangePwdSuccess();
	public event OnChangePwdSuccess ChangePwdSuccess;

    public delegate void OnConnectServerOk();
    public event OnConnectServerOk ConnectServerOk;

	public delegate void OnSerialCodeGain();
	public event OnSerialCodeGain SerialCodeGain;

	public delegate void OnCompensationGain();
	public event OnCompensationGain CompensationGain;

	public delegate void OnCompensationQuery();
	public event OnCompensationQuery CompensationQuery;

	public delegate void OnChargeAwardGain();
	public event OnChargeAwardGain ChargeAwardGain;

	public delegate void OnChargeAwardQuery();
	public event OnChargeAwardQuery ChargeAwardQuery;

	public delegate void OnPveRankState();
	public event OnPveRankState PveRankState;
	
    public delegate void OnBankBalance();
    public event OnBankBalance BankBalance;

    public delegate void OnBankDraw();
    public event OnBankDraw BankDraw;

    public delegate void OnAccountLogin();
    public event OnAccountLogin AccountLogin;

    public delegate void OnTotalCharge();
    public event OnTotalCharge TotalCharge;

    public delegate void OnTigerStopRoll();
    public event OnTigerStopRoll TigerStopRoll;

    public delegate void OnGetAuthurMapLog();
    public event OnGetAuthurMapLog GetAuthurMapLog;

    public delegate void OnGetAuthurMapSumLog();
    public event OnGetAuthurMapSumLog GetAuthurMapSumLog;

    public delegate void OnGangBattleEnter();
    public event OnGangBattleEnter GangBattleEnter;

    public delegate void OnGangBattleEnterNotify();
    public event OnGangBattleEnterNotify GangBattleEnterNotify;

    public delegate void OnGangBattleQuitNotify();
    public event OnGangBattleQuitNotify GangBattleQuitNotify;

    public delegate void OnGangBattleState();
    public event OnGangBattleState GangBattleState;

    public delegate void OnGangBattlePvpEnd();
    public event OnGangBattlePvpEnd GangBattlePvpEnd;

    public delegate void OnGangBattlePlayerList();
    public event OnGangBattlePlayerList GangBattlePlayerList;

    public delegate void OnGangBattleKillOffPlayer();
    public event OnGangBattleKillOffPlayer GangBattleKillOffPlayer;

    public delegate void OnGangBattleFight();
    public event OnGangBattleFight GangBattleFight;

    public delegate void OnGangBattleFightCountDown();
    public event OnGangBattleFightCountDown GangBattleFightCountDown;

    public delegate void OnGangBattleAward();
    public event OnGangBattleAward GangBattleAward;

    public delegate void OnVipSingleStart();
    public event OnVipSingleStart VipSingleStart;

    public delegate void OnTigerLog();
    public event OnTigerLog TigerLog;

    public delegate void OnAutoRideStart();
    public event OnAutoRideStart AutoRideStart;

    public delegate void OnAutoRideEnd();
    public event OnAutoRideEnd AutoRideEnd;

    public delegate void OnAutoBtnOpen();
    public event OnAutoBtnOpen AutoBtnOpen;

    public delegate void OnOpenShop();
    public event OnOpenShop OpenShop;

    public delegate void OnStarUpgrade();
    public event OnStarUpgrade StarUpgrade;

    public delegate void OnChargeOrder();
    public event OnChargeOrder ChargeOrder;

    public delegate void OnCharge360();
    public event OnCharge360 Charge360;

    public delegate void OnGangTerritoryEnter();
    public event OnGangTerritoryEnter GangTerritoryEnter;

    public delegate void OnGangTerritoryChange();
    public event OnGangTerritoryChange GangTerritoryChange;

    public delegate void OnGangTerritoryGetAward();
    public event OnGangTerritoryGetAward GangTerritoryGetAward;

    public delegate void OnGangBattleBid();
    public event OnGangBattleBid GangBattleBid;

    public delegate void OnGangBattleSupport();
    public event OnGangBattleSupport GangBattleSupport;

    public delegate void OnGetGangSupportAward();
    public event OnGetGangSupportAward GetGangSupportAward;

    /// <summary>
    /// The same four-field shape appears in SelectedGhost and GhostOperateSuccess; keep their
    /// argument order the same when raising.
    /// </summary>
    public delegate void OnEquipGhost(int itemGUID, int ghostType, GameItem ghostAdj, bool IsEmbed );
    public event OnEquipGhost EquipGhost;

	public delegate void OnEquipPet(int itemGUID, GameItem petAdj);
	public event OnEquipPet EquipPet;

	public delegate void OnCityPetChange(int ModelType ,bool IsEquip);
	public event OnCityPetChange CityPetChange;

    public delegate void OnSelectedGhost(int ItemGUID, int ghostType, GameItem ghostAdj, bool IsEmbed);
    public event OnSelectedGhost SelectedGhost;

    public delegate void OnGhostMerge(int itemGUID);
    public event OnGhostMerge GhostMerge;

    public delegate void OnGhostFastTameStop(int itemGUID);
    public event OnGhostFastTameStop GhostFastTameStop;

    public delegate void OnSoulGetContract();
    public event OnSoulGetContract SoulGetContract;

    public delegate void OnSoulRefresh();
    public event OnSoulRefresh SoulRefresh;

    /// <summary>
    /// The soul type is a ulong while the item GUID is an int; the two must not be mixed up.
    /// </summary>
    public delegate void OnSoulSelect(  ulong __soulType, int __itemGUID, GameItem __itemAdj);
    public event OnSoulSelect SoulSelect;

    public delegate void OnSoulDelete();
    public event OnSoulDelete SoulDelete;

    public delegate void OnSoulChallenge();
    public event OnSoulChallenge SoulChallenge;

    public delegate void OnSoulDirectGet();
    public event OnSoulDirectGet SoulDirectGet;

    public delegate void OnSoulChallengeWin();
    public event OnSoulChallengeWin SoulChallengeWin;

    public delegate void OnGhostAccretaAward();
    public event OnGhostAccretaAward GhostAccretaAward;

    public delegate void OnGhostOperateSuccess(int itemGUID, int ghostType, GameItem adjItem,bool setEmbed);
    public event OnGhostOperateSuccess GhostOperateSuccess;

	public delegate void OnLimitMarketOpen();
	public event OnLimitMarketOpen LimitMarketOpen;
	public delegate void OnSetLimitmarketData();
	public event OnSetLimitmarketData SetLimitmarketData;
	public delegate void OnLimitMarketBuy();
	public event OnLimitMarketBuy LimitMarketBuy;

    public delegate void OnOpenMarketBtn();
    public event OnOpenMarketBtn OpenMarketBtn;

    public delegate void OnHideMarketBtn();
    public event OnHideMarketBtn HideMarketBtn;


	public delegate void OnOpenLotteryMarket();
	public event OnOpenLotteryMarket OpenLotteryMarket;
	public delegate void OnBuyLotteryMarket();
	public event OnBuyLotteryMarket BuyLotteryMarket;

    public delegate void OnGetServerTimeStamp();
    public event OnGetServerTimeStamp GetServerTimeStamp;

	public delegate void OnGetLocalServerTime();
	public event OnGetLocalServerTime GetServerTime;
	
	public delegate void OnTLShow();
	public event OnTLShow TLShow;

	public delegate void OnTLOpen();
	public event OnTLOpen TLOpen;

	public delegate void OnTLAwardShow();
	public event OnTLAwardShow TLAwardShow;

	public delegate void OnTLAwardGet();
	public event OnTLAwardGet TLAwardGet;

	public delegate void OnFinishedChalleneg();
	public event OnFinishedChalleneg FinishedChallenge;

	public delegate void OnEquipSoul(int itemGUID, int soulType, bool IsEmbed, GameItem soul);
	public event OnEquipSoul EquipSoul;

	public delegate void OnSoulDisplay();
	public event OnSoulDisplay SoulDisplay;
	public delegate void OnPetDisplay();
	public event OnPetDisplay PetDisplay;

	public delegate void OnTLReSet();
	public event OnTLReSet TLReSet;

	public delegate void OnTLSell();
	public event OnTLSell TLSell;

	public delegate void OnTameUpQuality(bool isSuccess,string SoulName);
	public event OnTameUpQuality TameUpQuality;

    public delegate void OnGemResonance();
    public event OnGemResonance GemResonance;

    public delegate void OnGemResonanceCost();
    public event OnGemResonanceCost GemResonanceCost;
	public delegate void OnUpdateOccupation(int accountIndex);
	public event OnUpdateOccupation UpdateOccupation;

    public delegate void OnKakaoInviteInit();
    public event OnKakaoInviteInit KakaoInviteInit;

    public delegate void OnKakaoInviteAward();
    public event OnKakaoInviteAward KakaoInviteAward;

	public delegate void OnClearRole();
	public event OnClearRole ClearRole;

	public delegate void OnMagicItemDrag(int itemIndex,GameObject itemObj);
	public event OnMagicItemDrag MagicItemDrag;
	public delegate void OnMagicBoxOpen();
	public event OnMagicBoxOpen MagicBoxOpen;
	public delegate void OnMagicBoxAdd(int slotIndex,int itemIndex,GameObject itemObj);
	public event OnMagicBoxAdd MagicBoxAdd;
	/// <summary>
	/// Handlers receive the protocol response object directly and must treat it as read-only shared
	/// data.
	/// </summary>
	public delegate void OnMagicBoxCompose(net_protocol.PBComposeResp resp);
	public event OnMagicBoxCompose MagicBoxCompose;

	public delegate void OnRefreshWeaponUI();
	public event OnRefreshWeaponUI RefreshWeaponUI;
	public delegate void OnGodWeaponEnterScene();
	public event OnGodWeaponEnterScene GodWeaponEnterScene;
	public delegate void OnGodWeaponHang();
	public event OnGodWeaponHang GodWeaponHang;

	public delegate void OnCloseGodSoulDetail();
	public event OnCloseGodSoulDetail CloseGodSoulDetail;

    public delegate void OnEarlyActivityList();
    public event OnEarlyActivityList EarlyActivityList;
    public delegate void OnEarlyActivityDraw();
    public event OnEarlyActivityDraw EarlyActivityDraw;
    public delegate void OnEarlyActivityDisplay();
    public event OnEarlyActivityDisplay EarlyActivityDisplay;
	/// <summary>
	/// Reuses the OnEarlyActivityDisplay delegate type, so its handlers take no arguments; changing
	/// that delegate changes both events.
	/// </summary>
	public event OnEarlyActivityDisplay GiftInfoContentReceive;
    public delegate void OnOpenGiftInfo();
    public event OnOpenGiftInfo OpenGiftInfo;

	public delegate void OnEnterPvStrideNoBattle();
	public event OnEnterPvStrideNoBattle EnterPvStrideNoBattle;

	public delegate void OnEnterPvStrideIntegral();
	public event OnEnterPvStrideIntegral EnterPvStrideIntegral;

	public delegate void OnEnterPvStrideRankBattle();
	public event OnEnterPvStrideRankBattle EnterPvStrideRankBattle;

	public delegate void OnQuitPvStride();
	public event OnQuitPvStride QuitPvStride;

	public delegate void OnPvStrideStateChange();
	public event OnPvStrideStateChange PvStrideStateChange;

	public delegate void OnEnterPvsIntergralRoom();
	public event OnEnterPvsIntergralRoom EnterPvsIntergralRoom;

	public delegate void OnQuitPvsIntergralRoom();
	public event OnQuitPvsIntergralRoom QuitPvsIntergralRoom;

	public delegate void OnEnterPvsRankRoom();
	public event OnEnterPvsRankRoom EnterPvsRankRoom;

	public delegate void OnQuitPvsRankRoom();
	public event OnQuitPvsRankRoom QuitPvsRankRoom;

	public delegate void OnPvsRankOrderChange();
	public event OnPvsRankOrderChange PvsRankOrderChange;

	public delegate void OnRefreshNoBattleUI();
	public event OnRefreshNoBattleUI RefreshNoBattleUI;

    public delegate void OnHeritageGhost(int itemguid, int itemindex, GameItem ghost);
    public event OnHeritageGhost HeritageGhost;

    public delegate void OnGhostHeritageSuccess();
    public event OnGhostHeritageSuccess GhostHeritageSuccess;

	public delegate void OnPvSRankList();
	public event OnPvSRankList PvSRankList;

	public delegate void OnPvSRankConfig();
	public event OnPvSRankConfig PvSRankConfig;

	public delegate void OnConsumeStepInfo();
	public event OnConsumeStepInfo ConsumeStepInfo;

	public delegate void OnResonanceLevel();
	public event OnResonanceLevel ResonanceLevel;

	public delegate void OnChangePointState();
	public event OnChangePointState ChangePointState;

	public delegate void OnGetAwardSuccess();
	public event OnGetAwardSuccess GetAwardSuccess;

	public delegate void OnPlayerEnterPvsRoom();
	public event OnPlayerEnterPvsRoom PlayerEnterPvsRoom;

	public delegate void OnPlayerLeavePvsRoom();
	public event OnPlayerLeavePvsRoom PlayerLeavePvsRoom;

	public delegate void OnRefreshPvsScoreRankData();
	public event OnRefreshPvsScoreRankData RefreshPvsScoreRankData;

	public delegate void OnCheckGangSupportAward();
	public event OnCheckGangSupportAward CheckGangSupportAward;

	public delegate void OnObtainConvoyAwardSuccess();
	public event OnObtainConvoyAwardSuccess ObtainConvoyAwardSuccess;

	public delegate void OnRefreshConvoyPlayer();
	public event OnRefreshConvoyPlayer RefreshConvoyPlayer;

	public delegate void OnRefreshMySelfConvoy();
	public event OnRefreshMySelfConvoy RefreshMySelfConvoy;

	public delegate void OnReplaceFirstPeople();
	public event OnReplaceFirstPeople ReplaceFirstPeople;

	public delegate void OnControlMovePeople();
	public event OnControlMovePeople ControlMovePeople;

	public delegate void OnConvoyLogs();
	public event OnConvoyLogs ConvoyLogs;

	public delegate void OnConvoyWrest();
	public event OnConvoyWrest ConvoyWrest;

    public delegate void OnMonthCardAward();
    public event OnMonthCardAward MonthCardAward;

    public delegate void OnConvoyDirectComplete();
    public event OnConvoyDirectComplete ConvoyDirectComplete;
	public delegate void OnPlayerTitleChange();
	public event OnPlayerTitleChange PlayerTitleChange;

    public delegate void OnPopGmBtn();
    public event OnPopGmBtn PopGmBtn;

    public delegate void OnPopGmMailBtn();
    public event OnPopGmMailBtn PopGmMailBtn;

    public delegate void OnUsedMoonCard();
    public event OnUsedMoonCard UsedMoonCard;

    public delegate void OnGetGoddessPrice();
    public event OnGetGoddessPrice GetGoddessPrice;

    public delegate void OnGoddessPraySuccess();
    public event OnGoddessPraySuccess GoddessPraySuccess;

    public delegate void OnObtainGoddessAwardSuccess();
    public event OnObtainGoddessAwardSuccess ObtainGoddessAwardSuccess;

	public delegate void OnSelectAngelForMerge();
	public event OnSelectAngelForMerge SelectAngelForMerge;

	public delegate void OnSelectCrystalForMerge();
	public event OnSelectCrystalForMerge SelectCrystalForMerge;
	public delegate void OnSelectPetItem(int indx);
	public event OnSelectPetItem SelectPetItem;

	public delegate void OnCityChangeWing();
	public event OnCityChangeWing CityChangeWing;

    public delegate void OnCityStatueUpdate();
    public event OnCityStatueUpdate CityStatueUpdate;
	public delegate void OnGoddessGetAwardSuccess();
	public event OnGoddessGetAwardSuccess GoddessGetAwardSuccess;

	public delegate void OnPlayFight();
	public event OnPlayFight PlayFight;
	public delegate void OnBeginRoulette();
	public event OnBeginRoulette BeginRoulette;
	public delegate void OnShowRouletteItem();
	public event OnShowRouletteItem ShowRouletteItem;
	public delegate void OnUpdateRouletteScore();
	public event OnUpdateRouletteScore UpdateRouletteScore;
	public delegate void OnRouletteAwardMessage();
	public event OnRouletteAwardMessage RouletteAwardMessage;
	public delegate void OnGetRouletteLog();
	public event OnGetRouletteLog GetRouletteLog;
	public delegate void OnGetRouletteAward();
	public event OnGetRouletteAward GetRouletteAward;
	public delegate void OnRouletteResult();
	public event OnRouletteResult RouletteResult;
	public delegate void OnShowRouletteAward();
	public event OnShowRouletteAward ShowRouletteAward;
    /// <summary>
    /// isLogin lets handlers tell a countdown fetched at login from one fetched later.
    /// </summary>
    public delegate void OnGetGangCityTimeCountDown(bool isLogin);
    public event OnGetGangCityTimeCountDown GetGangCityTimeCountDown;
    //=================================================================

	public delegate void OnCheatCheck();
	public event OnCheatCheck CheatCheck;

	public delegate void OnCheatCatch();
	public event OnCheatCatch CheatCatch;

	public delegate void OnEnchantRefineBatchEnd();
	public event OnEnchantRefineBatchEnd EnchantRefineBatchEnd;
    public delegate void OnGet360ChargerOrder();
    /// <summary>
    /// The event name ends in "orderid" while the delegate does not; use the event name when
    /// subscribing.
    /// </summary>
    public event OnGet360ChargerOrder Get360ChargerOrderid;

	private int m_MaxAlchemyCountOfDay;
	private int m_CurAlchemyCountOfDay;
	/// <summary>
	/// Public and starts at 4; nothing here limits the range it may be set to.
	/// </summary>
	public int choosedEquip = 4;
	public int choosedFairyEquip = 4;
    /// <summary>
    /// Starts as an empty string, never null, so Length checks are enough.
    /// </summary>
    public string giftInfo = string.Empty;
    public long use_id;
    /// <summary>
    /// Starts true; it is private, so only Client code can clear it.
    /// </summary>
    bool isShowGiftInfo = true;
	public int m_OfflineHangSceneID;

    public delegate void OnUpdateUnionMoney();
    public event OnUpdateUnionMoney UpdateUnionMoney;

    public delegate void OnOpenKingLand();
    public event OnOpenKingLand OpenKingLand;

    public delegate void OnOpenKingList();
    public event OnOpenKingList OpenKingList;

    public delegate void OnChooseUnion();
    public event OnChooseUnion ChooseUnion;

    public delegate void OnApplyUnion();
    public event OnApplyUnion ApplyUnion;

    public delegate void OnUnionDonate();
    public event OnUnionDonate UnionDonate;

    public delegate void OnUpdateUnionIntro();
    public event OnUpdateUnionIntro UpdateUnionIntro;

    public delegate void OnChooseUnionMember();
    public event OnChooseUnionMember ChooseUnionMember;

    public delegate void OnKingPlayerEnter(PBKingPlayer PBPlayer);
    /// <summary>
    /// Players leave by instance id alone; the entry event carries the full PBKingPlayer.
    /// </summary>
    public delegate void OnKingPlayerExit(long InstId);
    public delegate void OnKingPlayerState(PBKingPlayer PBPlayer);
    public delegate void OnKingBattleTimeCount(PBKingBattleTimeCount PBTimeCount);
    public delegate void OnKingBattleBegin(PBKingBattleBeginResp PBBattleBegin);
    public delegate void OnKingBattleUpdate(PBKingBattleUpdateResp PBBattleUpdate);
    public delegate void OnKingBattlePlayerUpdate(PBKingBattlePlayerUpdate PBBattlePlayerUpdate);
    public delegate void OnPresentFlower(PBKingPresentFlowerResp PBPresentFlower);
    public delegate void OnGetMineData(PBKingMineResp PBMineResp);
    public delegate void OnMineClickData(PBKingMineGetResp PBMineClick);
    public delegate void OnRefreshMineData(PBKingMineRefreshResp PBMineData);
    public delegate void OnGetFarmData(PBKingFarmResp PBFarmResp);
    public delegate void OnFarmBuyLandData(PBKingFarmBuyLandResp PBFarmBuyLandResp);
    public delegate void OnGetFarmSeedsData(PBKingFarmSeedsResp PBFarmSeedsResp);
    public delegate void OnFarmSowSeedData(PBKingFarmSowSeedResp PBFarmSowSeedResp);
    public delegate void OnFarmBuySeedsData(PBKingFarmBuySeedResp PBFarmBuySeedResp);
    public delegate void OnFarmBuyTimeData(PBKingFarmAddTimeResp PBFarmAddTimeResp);
    public delegate void OnFarmHarvestData(PBKingFarmHarvestResp PBFarmHarvestResp);
	public delegate void OnKingBattleEnd(PBKingBattleEndResp PBKingEnd);
    public delegate void OnRefreshTotleFlower(PBKingPresentFlowerPlayerResp PBPresentFlower);
    public delegate void OnRefreshFlowerSel(PBKingPresentFlowerPlayerResp PBPresentFlower);
    public delegate void OnKingUpdatePrestige();
    public delegate void OnKingUpdateFood();
    public delegate void OnKingUpdateStone();
    public delegate void OnCloseKingManage();
    public delegate void OnFlowerEffectDel();

    public event OnKingPlayerEnter KingPlayerEnter;
    public event OnKingPlayerExit KingPlayerExit;
    public event OnKingPlayerState KingPlayerState;
    public event OnKingBattleTimeCount KingBattleTimeCount;
    public event OnKingBattleBegin KingBattleBegin;
    public event OnKingBattleUpdate KingBattleUpdate;
    public event OnKingBattlePlayerUpdate KingBattlePlayerUpdate;
    public event OnPresentFlower PresentFlower;
    public event OnGetMineData GetMineData;
    public event OnMineClickData MineClickData;
    public event OnRefreshMineData RefreshMineData;
    public event OnGetFarmData GetFarmData;
    public event OnFarmBuyLandData FarmBuyLandData;
    public event OnGetFarmSeedsData GetFarmSeedsData;
    public event OnFarmSowSeedData FarmSowSeedData;
    public event OnFarmBuySeedsData FarmBuySeedsData;
    public event OnFarmBuyTimeData FarmBuyTimeData;
    public event OnFarmHarvestData FarmHarvestData;
	public event OnKingBattleEnd KingBattleEnd;
    public event OnRefreshTotleFlower RefreshTotleFlower;
    public event OnRefreshFlowerSel RefreshFlowerSel;
    public event OnKingUpdatePrestige KingUpdatePrestige;
    public event OnKingUpdateFood KingUpdateFood;
    public event OnKingUpdateStone KingUpdateStone;
    public event OnCloseKingManage CloseKingManage;
    public event OnFlowerEffectDel FlowerEffectDel;

    public delegate void OnKingUnionShopCharge();
    public event OnKingUnionShopCharge KingUnionShopCharge;

    public delegate void OnKingUnionShopGetData();
    public event OnKingUnionShopGetData KingUnionShopGetData;

    public delegate void OnKingShopFlush();
    public event OnKingShopFlush KingShopFlush;

    public delegate void OnKingPrestigeChange();
    public event OnKingPrestigeChange KingPrestigeChange;

    public delegate void OnRefreshKingUnionApply();
    public event OnRefreshKingUnionApply RefreshKingUnionApply;

    public delegate void OnRefreshKingUnionMember();
    public event OnRefreshKingUnionMember RefreshKingUnionMember;

    public delegate void OnRefreshUnionInfo();
    public event OnRefreshUnionInfo RefreshUnionInfo;

    public delegate void OnChangeUnionMemberJob();
    public event OnChangeUnionMemberJob ChangeUnionMemberJob;

    public delegate void OnRefreshUnionList();
    public event OnRefreshUnionList RefreshUnionList;

    public delegate void OnChangeUnionUI();
    public event OnChangeUnionUI ChangeUnionUI;

    public delegate void OnPetQualSave();
    public event OnPetQualSave PetQualSave;

    //gvg
    public delegate void OnGetGvgResData();
    public event OnGetGvgResData GetGvgResData;

    public delegate void OnChangeGvgResData(PBChangeGvgResData PBGvgRes);
    public event OnChangeGvgResData ChangeGvgResData;

    public delegate void OnGetGvgResBid();
    public event OnGetGvgResBid GetGvgResBid;

    public delegate void OnBuyGift();
    public event OnBuyGift BuyGift;

    public delegate void OnGetGift();
    public event OnGetGift GetGift;

	public delegate void OnRefreshPetUI();
	public event OnRefreshPetUI RefreshPetUI;

    public delegate void OnGetFlowerPresent();
    public event OnGetFlowerPresent GetFlowerPresent;

    public delegate void OnGetFlowerRank();
    public event OnGetFlowerRank GetFlowerRank;

    public delegate void OnGetGvgAuctionTime();
    public event OnGetGvgAuctionTime GetGvgAuctionTime;

    public delegate void OnFlowerAddFriend(int roleId, string roleName);
    public event OnFlowerAddFriend FlowerAddFriend;

    public delegate void OnFlowerPresentCheck();
    public event OnFlowerPresentCheck FlowerPresentCheck;

    public delegate void OnPetTrainUpdate();
    public event OnPetTrainUpdate PetTrainUpdate;

    public delegate void OnPetQualReset();
    public event OnPetQualReset PetQualReset;

    public delegate void OnPetFeed();
    public event OnPetFeed PetFeed;

    public delegate void OnPetSell();
    public event OnPetSell PetSell;

    public delegate void OnKingBattleEnter();
    public event OnKingBattleEnter KingBattleEnter;

    public delegate void OnJoinBattleNum(int Num, int init);
    public event OnJoinBattleNum JoinBattleNum;

    public delegate void OnRefreshBattleMemberList(PBKingPlayerBattle MemberList);
    public event OnRefreshBattleMemberList RefreshBattleMemberList;

    public delegate void OnRefreshJoinGangCell();
    public event OnRefreshJoinGangCell RefreshJoinGangCell;

    public delegate void OnUpdateKingPowerInfo();
    public event OnUpdateKingPowerInfo UpdateKingPowerInfo;

    public delegate void OnUpdateKingPowerBidList();
    public event OnUpdateKingPowerBidList UpdateKingPowerBidList;

    public delegate void OnKingPowerJoinList();
    public event OnKingPowerJoinList KingPowerJoinList;

    public delegate void OnKingPowerVSList();
    public event OnKingPowerVSList KingPowerVSList;

    public delegate void OnKingPowerGangList();
    public event OnKingPowerGangList KingPowerGangList;

    /// <summary>
    /// Ranks and statues start as empty lists, never null.
    /// </summary>
    private List<PBRank> m_CurrentRanks = new List<PBRank>();
    private List<PBStatue> m_CityStatus = new List<PBStatue>();
	/// <summary>
	/// Null until assigned; an empty list and a list not yet loaded are different states.
	/// </summary>
	private List<PBRoleSummary> m_RoleList;							    //可选人物列表
	/// <summary>
	/// Null until a role is assigned.
	/// </summary>
	private RoleAttr m_CurrentRoleInfo;								        //当前应用人物
	private long m_playerTitle;												//人物title
	/// <summary>
	/// Static flag shared across every instance, with no locking.
	/// </summary>
	public static bool isOpenAttackAreaView = false;
	public static int awardNumber = 0;
	private QuestManager m_QuestMgr = new QuestManager();
	
	private FairyManager m_FairMgr;
	private AngelSystemManger m_AngelMgr;
	private StarSystemManager m_StarMgr;
	private FairyTotemManager m_FairyTotemMgr;
	private GemStoneManager m_GemStoneMgr;
	private RuneManagerSystem m_RuneMgr;
	private TowerManager m_TowerMgr;
	private ActivityManager m_ActivityManager;
	private GangSystemManager m_GangSystem;
    private KingSystemManager m_KingSystem;
    private GangCityManager m_GangCity;
	private SoulSystemManager m_SoulManager;
	private BattleAttibute m_CurrentBattle;
	private SystemCD2 m_cdGroup;
	private SceneAttibute m_CurrentScene;
	private AchiMgr m_Achi;
	private MagicBoxMgr m_MagicBoxMgr;
	private GodWeaponManager m_GodWeaponManager;
	private GoddessManager m_GoddessManager;
	private StoreHouseManager m_StroeHouseManager;
	private PvPStrideRankManager m_PvPStrideRankManager;
	private SkillList m_SkillList;
	private PVEMoreControl m_CPveMore;
	private RoomSceneController m_RoomSceneControl;
	private PvStrideManager m_PvstrideMgr;
	private GWBattleManager m_GWBatleMgr;
	private GuardianShipManager m_GuardianShipManager;
	private ConvoySystem m_ConvoySM;
	private RouletteManager m_RouletteManager;

	private WingManager m_WingMgr;
	private GVGSystemManager m_GVGMgr;
	private MagicRingManager m_MagicRingManager;
	private LeftActivityManager m_LeftActivityManager;
	
	public bool isUsedDefaultQuiteGame = true;

	/// <summary>
	/// Both managers are created along with the Client.
	/// </summary>
	private CFriendManager FriendManager = new CFriendManager();
	private GangManager GangManager = new GangManager();


	// 下一个要进入的场景名
	private string m_sNextScene;
	
	public long m_NotifyOffLineExp;
	private ChatSpeed chatSpeed;
	
	// Chat
	private ArrayList chatList = new ArrayList();
	/// <summary>
	/// Starts empty, not null.
	/// </summary>
	private string chatGM = String.Empty;
	
	private int mLastPingTime;
	private float mTimeCount;
	public bool IsOpenGwBattleMap;
	public long PveRoomIndex;
	public long PveSessionID;
	public long PveLocalSessionID;

	public long CurFlowerPresentRole;
	public string CurFlowerPresentName;
	public bool bPlayFlowerEffect;

	// 是否处于自动巡航状态
	public static bool PveAutoFight = true;
	public bool bShowPopGmBtn;
	
	/// <summary>
	/// Static, shared by all instances; Vector3 is a struct, so reads hand out copies.
	/// </summary>
	public static Vector3 ClientPos = Vector3.zero;
	
	/// <summary>
	/// Starts at NONE and is shared statically.
	/// </summary>
	public static E_PVE_STATE PveState = E_PVE_STATE.E_PVE_STATE_NONE;
	public bool bMoonCardState;
	public int enchantProcess;
	public int countTime;
	public int enchantPower;
	
	/// <summary>
	/// Static defaults: the map id starts at 1 and the target NPC id at -1.
	/// </summary>
	public static int CurrentMapID = 1;
	public static int DesNpcID = -1;
	/// <summary>
	/// Static ArrayList shared process-wide; nothing here synchronizes it.
	/// </summary>
	public static ArrayList RoutPointList = new ArrayList();
	private GuideManager m_GuideMgr = new GuideManager();
	private GhostManager m_GhostManager = new GhostManager();
    private PetManager m_PetManager = new PetManager();
	private PresentManager m_PresentManager = new PresentManager();
    public SystemConfig systemConfig = new SystemConfig();

	public int m_PveRankState;

	/// <summary>
	/// Per-day counters; the field's own note says they reset to zero each day.
	/// </summary>
	public List<PBDayCount> m_DayCountList = new List<PBDayCount>();//每天的计数清0
	public List<PBDailyCount> m_DailyCountList = new List<PBDailyCount> ();
	public List<PBCount> mDataCountList = new List<PBCount>();
	public List<PBCount> m_HeroDayCountList = new List<PBCount>();
    private List<PBGangShopItem> m_GangShopItemList = new List<PBGangShopItem>();
	/// <summary>
	/// HashSet gives duplicate-free membership; adding an id already present leaves the set
	/// unchanged.
	/// </summary>
	public HashSet<int> m_OpenMarketBtn = new HashSet<int>();

	/// <summary>
	/// Explicitly null until assigned.
	/// </summary>
	private BundleManager m_BundleManager = null;

    public bool ShowupdateInfoStart = false;
    public string updateInfo = String.Empty;

	public static int ChangedHeroID = -1;
	public static bool IsDownLoadResourceInBack = false;
	/// <summary>
	/// Static Queue&lt;T&gt; is not thread-safe; enqueue and dequeue must happen on one thread.
	/// </summary>
	public static Queue<string> GmMailMsgQueue = new Queue<string>();

	private Logger mLogger;
	
	/// <summary>
	/// Null until a server list result is stored.
	/// </summary>
	public ServerlistAnalyse ServerlistResult = null;

    /// <summary>
    /// The current and previous states are both kept, so code can compare a transition; both start
    /// at the enum's default value.
    /// </summary>
    private EClientState m_CurrentState;
	private EClientState m_LastState;

	/// <summary>
	/// Counting starts enabled.
	/// </summary>
	private bool mStartCount = true;
	private int sTimeOut = 30;
	/// <summary>
	/// Public counter starting at 0; nothing here bounds it.
	/// </summary>
	public int sBadtime = 0;
	public float mPingTimgCount = 0;
	/// <summary>
	/// The empty body means all setup comes from the field initializers above; managers without
	/// initializers stay null after construction.
	/// </summary>
	public Client()
	{
	}
}
