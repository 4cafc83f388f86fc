/*
 * Gathers the client's shared state in one Singleton<Client> object: a long set of C# events
 * through which game systems announce changes, plus the managers, lists and flags those systems
 * read and write. Only Client's own code can raise its events; other code can only add or remove
 * handlers. An event with no handlers is null, so raising it needs a null check. Some members are
 * built by field initializers when Client is constructed, while many managers start as null and
 * must be assigned before use. Static fields belong to the type, so every Client object shares
 * them.
 */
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
	/// Built by its initializer when Client is constructed, so it is non-null from the start unless
	/// something later reassigns it.
	/// </summary>
	private CNetWorkGlobal m_NetWorkGlobal = new CNetWorkGlobal();          //网络全局对象
	private CClientInfo m_ClientInfoData = new CClientInfo();               //存储全局信息
    /// <summary>
    /// No initializer, so it starts false, and the empty constructor does not change it; it stays
    /// false until some code assigns it.
    /// </summary>
    private bool m_nInited;
    /// <summary>
    /// Static, so one value is shared by every Client instance and is reached through the type
    /// name; like RedDiamond and BlueDiamond below, it starts at 0.
    /// </summary>
    public static int HideNetPlayer;
    public static int RedDiamond;
    public static int BlueDiamond;
    /// <summary>
    /// Public field with no initializer, so it starts at the zero value of ClientCheatType, and any
    /// code holding the Client can overwrite it.
    /// </summary>
    public ClientCheatType cheatType;
    private GameVersion m_GameVersion;

    /// <summary>
    /// Declared as an event, so outside code can only subscribe with += or unsubscribe with -=.
    /// Invoking it, and checking it for null when it has no handlers, can only happen inside
    /// Client.
    /// </summary>
    public event OnMusicBack MusicBack;
    public event OnMusicEffect MusicEffect;
    /// <summary>
    /// Login, LoginClose, Logout and LoginSuccess are four separate events, so a handler that
    /// follows the whole login flow must subscribe to each one it needs.
    /// </summary>
    public event OnLogin Login;
    public event OnLoginClose LoginClose;
    public event OnLogout Logout;
    public event OnLoginSuccess LoginSuccess;
    public event OnShowDailyQuest ShowDailyQuest;

    public event OnAwardLoginGain AwardLoginGain;

    public event OnUINodeShow UINodeShow;

    public event OnRoleListUpdate RoleListUpdate;
    public event OnPingTimeResp PingTimeResp;
    public event OnChatString Chat;
    public event OnGMNotification GMNotification;
    public event OnPrivateChatPlayer PrivateChatPlayer;
    public event OnOpenUI OpenUI;

    /// <summary>
    /// Parameterless notifications carry no data, so handlers must read the current state
    /// themselves.
    /// </summary>
    //当物品数量发生变化时通知
    public event OnItemQuantityChanged ItemQuantityChanged;
    /// <summary>
    /// ItemChanged, ItemSet and ItemDataChanged are distinct from ItemQuantityChanged and from each
    /// other. Subscribing to one does not deliver the others.
    /// </summary>
    public event OnItemChanged ItemChanged;
    public event OnItemSet ItemSet;
    public event OnItemDataChanged ItemDataChanged;

    public event OnEnterResp EnterResp;
    public event OnItemCreated ItemCreated;
    public event OnItemDeleted ItemDeleted;
    public event OnItemToolTips ItemToolTips;
    public event OnLoginAwardToolTips LoginAwardToolTips;
    public event OnShopItemToolTips ShopItemToolTips;

    /// <summary>
    /// Each bag kind below has its own size-changed event and delegate type. A handler on
    /// BagSizeChanged does not hear gem, crystal, pet, rune or angel bag changes.
    /// </summary>
    public event OnBagSizeChanged BagSizeChanged;

    public event OnGemBagSizeChanged GemBagSizeChanged;
    public event OnCrystalBagSizeChanged CrystalBagSizeChanged;
    public event OnPetBagSizeChanged PetBagSizeChanged;
    public event OnStoneEmbed stoneEmbed;
    public event OnRuneBagSizeChanged RuneBagSizeChanged;

    public event OnAngelBagSizeChanged AngelBagSizeChanged;

    public event OnTishiCentreDisplay TishiCentreDisplay;

    public event OnServerError ServerError;

    public event OnPrettyTishiCentreDisplay PrettyTishiCentreDisplay;

    //修改人物等级,exp,升级所需经验
    public event OnExpLevelChanged ExpLevelChanged;
    //godpower changed
    public event OnGodPowerChanged GodPowerChanged;
    /// <summary>
    /// Money, diamonds, honor and shop money each have their own event, so a view that shows
    /// several currencies must subscribe to each one separately.
    /// </summary>
    public event OnMoneyChanged MoneyChanged;
    public event OnDiamondChanged DiamondChanged;
    public event OnHonorChanged HonorChanged;
    public event OnShopMoneyChanged ShopMoneyChanged;
    public event OnBattleAttrChanged BattleAttrChanged;
    public event OnAchiChanged AchiChanged;
    public event OnTreasureListGot TreasureListGot;

    /// <summary>
    /// Unlike its neighbours, this is a public delegate field, not an event. Any code holding the
    /// Client can invoke it, or replace every handler at once with plain assignment. It is null
    /// until something is assigned or added.
    /// </summary>
    public OnSkillDataUpdate SkillDataUpdate;

    public event OnFairyDataUpdate FairyDataUPdate;
    public event OnSpriteUpdate SpriteUPdate;
    public event OnSpriteEquipUpdate SpriteEquipUPdate;

    public event OnGodPowerUpdate GodPowerUpdate;
    public event OnGodPowerEquipUpdate GodPowerEquipUpdate;
    public event OnGodPowerMerge GodPowerMerge;
    public event OnStaminaUpdate StaminaUpdate;

    public event OnVIPLevelUpdate VIPLevelUpdate;


	//=================quest相关
    public event OnQuestAcceptable QuestAcceptable;
    public event OnQuestFinishable QuestFinishbale;
    public event OnConditionUpdate ConditionUpdate;
    public event OnQuestAccepted QuestAccepted;
    public event OnQuestFinished QuestFinished;
    public event OnDailyQuestFinished DailyQuestFinished;
    public event OnDailyQuestFinishable DailyQuestFinishable;
    public event OnDailyQuestAbandon DailyQuestAbandon;
    public event OnDailyQuestRefresh DailyQuestRefresh;
    public event OnDailyQuestAccepted DailyQuestAccepted;
    public event OnGetDailyQuest GetDailyQuest;


	//===================itemmgr相关=============
	private CItemCollector m_Items;                                          //客户端总物品集合
	/// <summary>
	/// Like m_Items above, this field has no initializer. Both stay null until assigned, and
	/// reaching a member through either one before then throws NullReferenceException.
	/// </summary>
	private CInventory m_Inventory;                                          //客户端玩家物品集合

	//更新城市威望
	public event OnUpdateCityPrestige UpdateCityPrestige;
	//更改城市等级
	public event OnUpdateCityLevel UpdateCityLevel;
	//更改城市VIP等级
	public event OnUpdateCityVip UpdateCityVip;
	/// <summary>
	/// A ulong id keys the bar; isNetPlayer tells the local player's bar from other players'.
	/// </summary>
	//更新城市中血条
	public event OnUpdateCityHpBar UpdateCityHpBar;
	//更新史诗副本中的角色名字
	public event OnUpdateBattleName UpdateBattleName;
	//更改竞技场排名
	public event OnUpdateCityRank UpdateCityRank;
    /// <summary>
    /// Passes the GameObject itself; handlers must cope with an object Unity has already destroyed,
    /// which compares equal to null.
    /// </summary>
    //更改竞技场状态
    public event OnUpdateCityRankStatus UpdateCityRankStatus;


	/// <summary>
	/// Separate from TipsCentreStart below; a handler added to one is never called through the
	/// other.
	/// </summary>
	public event OnTipsCentreEnd TipsCentreEnd;
	//系统提示栏展示
	public event OnTipsCentreStart TipsCentreStart;


    public event OnGuideUpdate GuideUpdate;
 	// 系统应用----------------
	public event OnEnterHall EnterHall;
	public event OnLeaveHall LeaveHall;
	public event OnEnterPVP EnterPVP;

    /// <summary>
    /// EnterPVP, EnterPVPAsync and EnterPVPUIScene are three independent events with their own
    /// delegate types. Raising one never raises the others.
    /// </summary>
    public event OnEnterPVPAsync EnterPVPAsync;

    public event OnEnterPVPUIScene EnterPVPUIScene;

	public event OnConstellationGet ConstellationGet;
    public event OnConstellationOpenStar ConstellationOpenStar;
	
	public event OnDoCityEnterNotify CityEnterNotify;
	public event OnDoCityQuit CityQuit;
	public event OnDoCityEqip CityEqip;
	public event OnDoCitySprite CitySprite;
	/// <summary>
	/// Shares a theme with the static HideNetPlayer field, but the event holds handlers and the
	/// field holds a value. Assigning the field raises nothing by itself.
	/// </summary>
	public event OnDoCityHideNetPlayer CityHideNetPlayer;

	public event OnAlchemy Alchemy;

    public event OnGetRandomName GetRandomName;

    public event OnGetSlotMachineState GetSlotMachineState;
    public event OnGetSlotMachinePrice GetSlotMachinePrice;
	
	public event OnHangBegin HangBegin;
	public event OnHangCancel HangCancel;
	public event OnHangAction HangAction;
	public event OnHangAccelerate HangAccelerate;
	public event OnHangOfflineAction HangOfflineAction;
	public event OnOfflineExp OfflineExp;
	public event OnDailyCountReset DailyCountReset;
	/// <summary>
	/// The daily-count and day-count events come in update/reset pairs, and their data sits in the
	/// separate lists m_DailyCountList and m_DayCountList. Changing or clearing a list raises
	/// neither event.
	/// </summary>
	public event OnDailyCountUpdate DailyCountUpdate;
    /// <summary>
    /// Handlers get the type of the day count that changed, as a DayCountEnum.
    /// </summary>
	public event OnDayCountUpdate DayCountUpdate;
	public event OnDayCountReset DayCountReset;
	public event OnDataCountUpdate DataCountUpdate;
	public event OnSlotMachineStart SlotMachineStart;
	public event OnSlotMachineNewOper SlotMachineNewOper;
	public event OnSlotMachineNewAward SlotMachineNewAward;
	
	public event OnSpriteStirpsResp SpriteStirpsResp;
	public event OnSpriteFeedResp SpriteFeedResp;
	public event OnSpriteAdvanceResp SpriteAdvanceResp;
	public event OnSpriteAdvanceProResp SpriteAdvanceProResp;
	public event OnSelectGemEquip SelectGemEquip;
	public event OnGemMerge GemMerge;
	
	public event OnGemMakeSlot GemMakeSlot;
	
	public event OnGemEmbed GemEmbed;
	
	public event OnGemUnLoad GemUnLoad;
	public event OnCrystalEmbed CrystalEmbed;
	public event OnUpdateStarPro UpdateStarPro;

    public event OnUpdateRuneStone UpdateRuneStone;
    public event OnUpdateRuneOpenSize UpdateRuneOpenSize;
    public event OnRuneUpdate RuneUpdate;
    public event OnRuneXiLian RuneXiLian;
    public event OnRuneHeritage RuneHeritage;
    public event OnBtnEnable BtnEnable;

    public event OnTipsBtnBuySuccess TipsBtnBuySuccess;

    public event OnAwardVipGain AwardVipGain;

    public event OnSkillUnload SkillUnload;

    public event OnSetFriendList SetFriendList;
    public event OnSetPlayerBasicInfo SetPlayerBasicInfo;
    public event OnRefreshFriendData RefreshFriendData;

    public event OnSetFriendDetial SetFriendDetial;
    public event OnShowFriendDetial ShowFriendDetial;
    public event OnFriendBroadCast FriendBroadCast; //点击喇叭按钮之后弹出outputwnd1返回该消息

    //gang
    public event OnGangShopDataGet GangShopDataGet;

    public event OnGangShopCharge GangShopCharge;

    public event OnPvPRank PvPRank;

    public event OnDailyAwardDraw DailyAwardDraw;

    public event OnGangGet GangGet;

    public event OnGangMemberList GangMemberList;

    public event OnGangRefreshDonateList GangRefreshDonateList;

    public event OnGangRefreshMemberList GangRefreshMemberList;

    public event OnGangRefreshBasicInfo GangRefreshBasicInfo;

    public event OnRefreshGangList RefreshGangList;

    public event OnGangList GangList;

    public event OnGangMessageList GangMessageList;

    public event OnGangApplyJoin GangApplyJoin;

    public event OnGangEnterPray EnterPray;

    public event OnGangRefreshPrayList RefreshPrayList;

    public event OnGangRefreshBuildingList RefreshBuildingList;

    public event OnGangUpgradeBuilding UpgradeGangBuilding;

    public event OnGangUpgradeSkill UpgradeGangSkill;

    public event OnGangAEnterShop EnterGangShop;

    public event OnGangEnterBuinding EnterGangBuilding;

    public event OnGangRejectJoin GangRejectJoin;

    public event OnGangEnterContriBute GangEnterContriBute;

    public event OnAwardFranchiseGain AwardFranchiseGain;

    public event OnGangDonateSuccess GangDonateSuccess;

    public event OnGangPraySuccess GangPraySuccess;

    public event OnGangMyrContriChange GangMyContriChange;

    public event OnGangMainBtnInfoRefresh GangMainBtnInfoRefresh;

    //activity系统-------------------------
    /// <summary>
    /// Signals a change in some activity feature; no data is passed.
    /// </summary>
    public event OnActivityChangeState ActivityChangeState;   //通知活动某种特性
    public event OnActivityStart ActivityStart;  //通知活动马上开始   
    public event OnActivityEnd ActivityEnd;   //通知活动结束
    
    public event OnBuySceneCount BuySceneCount;


    public event OnCloseFriendMenu CloseFriendMenu;


    public event OnLoginInOtherPlace LoginInOtherPlace;


    public event OnVersionChange VersionChange;
    public event OnRoomPingNotify RoomPingNotify;

    // 绑定手机号码
    public event OnBindSuccess BindSuccess;

    public event OnSetHp SetHp;
	public event OnMoveBoat MoveBoat;

	public event OnHardening Hardening;
	public event OnEnchantPower EnchantPower;
	public event OnEnchantPiece EnchantPiece;

    public event OnPveRankList PveRankList;
    public event OnBattleStarAward BattleStarAward;
	public event OnEnterStoreHouse EnterStoreHouse;
	//===================交易系统相关==========
	private TreasureMarketManager treasure;
	/// <summary>
	/// Neither the treasure market manager above nor this trade manager has an initializer, so both
	/// are null until assigned.
	/// </summary>
	private Trade20Manager trade20;
	
	// 挑战系统相关
	public event OnCheckAwardStatus CheckAwardStatus;
	/// <summary>
	/// Built eagerly along with the VIP, crystal and PVP objects and the two player lists below, so
	/// these six members are non-null once Client is constructed.
	/// </summary>
	private ChallengeManager m_ChallengMgr = new ChallengeManager();
	private VipManager m_VipMgr = new VipManager();
	private CryStalManager m_CryStalMgr = new CryStalManager();
	private PVP m_PVP = new PVP();
	/// <summary>
	/// Kept apart from m_NetCityPlayerList, though both hold PlayerAttr entries; adding to or
	/// clearing one list leaves the other untouched.
	/// </summary>
	private List<PlayerAttr> m_PlayerList = new List<PlayerAttr>();
	private List<PlayerAttr> m_NetCityPlayerList = new List<PlayerAttr>();
	
	//=========战斗系统======================
	private BattleManager m_BattleMgr;                                      //战斗管理器
	
	public event OnChangePwdSuccess ChangePwdSuccess;

    public event OnConnectServerOk ConnectServerOk;

	public event OnSerialCodeGain SerialCodeGain;

	public event OnCompensationGain CompensationGain;

	public event OnCompensationQuery CompensationQuery;

	public event OnChargeAwardGain ChargeAwardGain;

	public event OnChargeAwardQuery ChargeAwardQuery;

	public event OnPveRankState PveRankState;
	
    public event OnBankBalance BankBalance;

    public event OnBankDraw BankDraw;

    public event OnAccountLogin AccountLogin;

    public event OnTotalCharge TotalCharge;

    public event OnTigerStopRoll TigerStopRoll;

    public event OnGetAuthurMapLog GetAuthurMapLog;

    public event OnGetAuthurMapSumLog GetAuthurMapSumLog;

    public event OnGangBattleEnter GangBattleEnter;

    public event OnGangBattleEnterNotify GangBattleEnterNotify;

    public event OnGangBattleQuitNotify GangBattleQuitNotify;

    public event OnGangBattleState GangBattleState;

    public event OnGangBattlePvpEnd GangBattlePvpEnd;

    public event OnGangBattlePlayerList GangBattlePlayerList;

    public event OnGangBattleKillOffPlayer GangBattleKillOffPlayer;

    public event OnGangBattleFight GangBattleFight;

    public event OnGangBattleFightCountDown GangBattleFightCountDown;

    public event OnGangBattleAward GangBattleAward;

    public event OnVipSingleStart VipSingleStart;

    public event OnTigerLog TigerLog;

    public event OnAutoRideStart AutoRideStart;

    public event OnAutoRideEnd AutoRideEnd;

    public event OnAutoBtnOpen AutoBtnOpen;

    public event OnOpenShop OpenShop;

    public event OnStarUpgrade StarUpgrade;

    public event OnChargeOrder ChargeOrder;

    public event OnCharge360 Charge360;

    public event OnGangTerritoryEnter GangTerritoryEnter;

    public event OnGangTerritoryChange GangTerritoryChange;

    public event OnGangTerritoryGetAward GangTerritoryGetAward;

    public event OnGangBattleBid GangBattleBid;

    public event OnGangBattleSupport GangBattleSupport;

    public event OnGetGangSupportAward GetGangSupportAward;

    public event OnEquipGhost EquipGhost;

	public event OnEquipPet EquipPet;

	public event OnCityPetChange CityPetChange;

    public event OnSelectedGhost SelectedGhost;

    public event OnGhostMerge GhostMerge;

    public event OnGhostFastTameStop GhostFastTameStop;

    public event OnSoulGetContract SoulGetContract;

    public event OnSoulRefresh SoulRefresh;

    public event OnSoulSelect SoulSelect;

    public event OnSoulDelete SoulDelete;

    public event OnSoulChallenge SoulChallenge;

    public event OnSoulDirectGet SoulDirectGet;

    public event OnSoulChallengeWin SoulChallengeWin;

    public event OnGhostAccretaAward GhostAccretaAward;

    public event OnGhostOperateSuccess GhostOperateSuccess;

	public event OnLimitMarketOpen LimitMarketOpen;
	public event OnSetLimitmarketData SetLimitmarketData;
	public event OnLimitMarketBuy LimitMarketBuy;

    public event OnOpenMarketBtn OpenMarketBtn;

    public event OnHideMarketBtn HideMarketBtn;


	public event OnOpenLotteryMarket OpenLotteryMarket;
	public event OnBuyLotteryMarket BuyLotteryMarket;

    public event OnGetServerTimeStamp GetServerTimeStamp;

	/// <summary>
	/// The field is named GetServerTime but typed OnGetLocalServerTime. GetServerTimeStamp above is
	/// a different event, so subscribing to one does not hook the other.
	/// </summary>
	public event OnGetLocalServerTime GetServerTime;
	
	public event OnTLShow TLShow;

	public event OnTLOpen TLOpen;

	public event OnTLAwardShow TLAwardShow;

	public event OnTLAwardGet TLAwardGet;

	public event OnFinishedChalleneg FinishedChallenge;

	public event OnEquipSoul EquipSoul;

	public event OnSoulDisplay SoulDisplay;
	public event OnPetDisplay PetDisplay;

	public event OnTLReSet TLReSet;

	public event OnTLSell TLSell;

	public event OnTameUpQuality TameUpQuality;

    public event OnGemResonance GemResonance;

    public event OnGemResonanceCost GemResonanceCost;
	public event OnUpdateOccupation UpdateOccupation;

    public event OnKakaoInviteInit KakaoInviteInit;

    public event OnKakaoInviteAward KakaoInviteAward;

	public event OnClearRole ClearRole;

	public event OnMagicItemDrag MagicItemDrag;
	public event OnMagicBoxOpen MagicBoxOpen;
	public event OnMagicBoxAdd MagicBoxAdd;
	public event OnMagicBoxCompose MagicBoxCompose;

	public event OnRefreshWeaponUI RefreshWeaponUI;
	public event OnGodWeaponEnterScene GodWeaponEnterScene;
	public event OnGodWeaponHang GodWeaponHang;

	public event OnCloseGodSoulDetail CloseGodSoulDetail;

    public event OnEarlyActivityList EarlyActivityList;
    public event OnEarlyActivityDraw EarlyActivityDraw;
    public event OnEarlyActivityDisplay EarlyActivityDisplay;
	/// <summary>
	/// Declared with OnEarlyActivityDisplay, the same delegate type as EarlyActivityDisplay, so one
	/// handler method can subscribe to both. They are still separate events and are raised
	/// independently.
	/// </summary>
	public event OnEarlyActivityDisplay GiftInfoContentReceive;
    public event OnOpenGiftInfo OpenGiftInfo;

	public event OnEnterPvStrideNoBattle EnterPvStrideNoBattle;

	public event OnEnterPvStrideIntegral EnterPvStrideIntegral;

	public event OnEnterPvStrideRankBattle EnterPvStrideRankBattle;

	public event OnQuitPvStride QuitPvStride;

	public event OnPvStrideStateChange PvStrideStateChange;

	public event OnEnterPvsIntergralRoom EnterPvsIntergralRoom;

	public event OnQuitPvsIntergralRoom QuitPvsIntergralRoom;

	public event OnEnterPvsRankRoom EnterPvsRankRoom;

	public event OnQuitPvsRankRoom QuitPvsRankRoom;

	public event OnPvsRankOrderChange PvsRankOrderChange;

	public event OnRefreshNoBattleUI RefreshNoBattleUI;

    public event OnHeritageGhost HeritageGhost;

    public event OnGhostHeritageSuccess GhostHeritageSuccess;

	public event OnPvSRankList PvSRankList;

	public event OnPvSRankConfig PvSRankConfig;

	public event OnConsumeStepInfo ConsumeStepInfo;

	public event OnResonanceLevel ResonanceLevel;

	public event OnChangePointState ChangePointState;

	public event OnGetAwardSuccess GetAwardSuccess;

	public event OnPlayerEnterPvsRoom PlayerEnterPvsRoom;

	public event OnPlayerLeavePvsRoom PlayerLeavePvsRoom;

	public event OnRefreshPvsScoreRankData RefreshPvsScoreRankData;

	public event OnCheckGangSupportAward CheckGangSupportAward;

	public event OnObtainConvoyAwardSuccess ObtainConvoyAwardSuccess;

	public event OnRefreshConvoyPlayer RefreshConvoyPlayer;

	public event OnRefreshMySelfConvoy RefreshMySelfConvoy;

	public event OnReplaceFirstPeople ReplaceFirstPeople;

	public event OnControlMovePeople ControlMovePeople;

	public event OnConvoyLogs ConvoyLogs;

	public event OnConvoyWrest ConvoyWrest;

    public event OnMonthCardAward MonthCardAward;

    public event OnConvoyDirectComplete ConvoyDirectComplete;
	public event OnPlayerTitleChange PlayerTitleChange;

    public event OnPopGmBtn PopGmBtn;

    public event OnPopGmMailBtn PopGmMailBtn;

    public event OnUsedMoonCard UsedMoonCard;

    public event OnGetGoddessPrice GetGoddessPrice;

    public event OnGoddessPraySuccess GoddessPraySuccess;

    public event OnObtainGoddessAwardSuccess ObtainGoddessAwardSuccess;

	public event OnSelectAngelForMerge SelectAngelForMerge;

	public event OnSelectCrystalForMerge SelectCrystalForMerge;
	public event OnSelectPetItem SelectPetItem;

	public event OnCityChangeWing CityChangeWing;

    public event OnCityStatueUpdate CityStatueUpdate;
	public event OnGoddessGetAwardSuccess GoddessGetAwardSuccess;

	public event OnPlayFight PlayFight;
	public event OnBeginRoulette BeginRoulette;
	public event OnShowRouletteItem ShowRouletteItem;
	public event OnUpdateRouletteScore UpdateRouletteScore;
	public event OnRouletteAwardMessage RouletteAwardMessage;
	public event OnGetRouletteLog GetRouletteLog;
	public event OnGetRouletteAward GetRouletteAward;
	public event OnRouletteResult RouletteResult;
	public event OnShowRouletteAward ShowRouletteAward;
    public event OnGetGangCityTimeCountDown GetGangCityTimeCountDown;
    //=================================================================

	public event OnCheatCheck CheatCheck;

	public event OnCheatCatch CheatCatch;

	public event OnEnchantRefineBatchEnd EnchantRefineBatchEnd;
    public event OnGet360ChargerOrder Get360ChargerOrderid;

	/// <summary>
	/// Both alchemy counters start at 0 with no initializer. The fields enforce no upper bound, so
	/// comparing current against maximum is up to the code that uses them.
	/// </summary>
	private int m_MaxAlchemyCountOfDay;
	private int m_CurAlchemyCountOfDay;
	/// <summary>
	/// Public and initialized to 4, as is choosedFairyEquip. The two are independent fields, so
	/// changing one leaves the other as it was.
	/// </summary>
	public int choosedEquip = 4;
	public int choosedFairyEquip = 4;
    /// <summary>
    /// Starts as String.Empty rather than null, so length checks and concatenation work before any
    /// gift text is set.
    /// </summary>
    public string giftInfo = string.Empty;
    public long use_id;
    /// <summary>
    /// Private and initialized to true, unlike most flags here, which default to false.
    /// </summary>
    bool isShowGiftInfo = true;
	public int m_OfflineHangSceneID;

    public event OnUpdateUnionMoney UpdateUnionMoney;

    public event OnOpenKingLand OpenKingLand;

    public event OnOpenKingList OpenKingList;

    public event OnChooseUnion ChooseUnion;

    public event OnApplyUnion ApplyUnion;

    public event OnUnionDonate UnionDonate;

    public event OnUpdateUnionIntro UpdateUnionIntro;

    public event OnChooseUnionMember ChooseUnionMember;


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

    public event OnKingUnionShopCharge KingUnionShopCharge;

    public event OnKingUnionShopGetData KingUnionShopGetData;

    public event OnKingShopFlush KingShopFlush;

    public event OnKingPrestigeChange KingPrestigeChange;

    public event OnRefreshKingUnionApply RefreshKingUnionApply;

    public event OnRefreshKingUnionMember RefreshKingUnionMember;

    public event OnRefreshUnionInfo RefreshUnionInfo;

    public event OnChangeUnionMemberJob ChangeUnionMemberJob;

    public event OnRefreshUnionList RefreshUnionList;

    public event OnChangeUnionUI ChangeUnionUI;

    public event OnPetQualSave PetQualSave;

    //gvg
    public event OnGetGvgResData GetGvgResData;

    public event OnChangeGvgResData ChangeGvgResData;

    public event OnGetGvgResBid GetGvgResBid;

    public event OnBuyGift BuyGift;

    public event OnGetGift GetGift;

	public event OnRefreshPetUI RefreshPetUI;

    public event OnGetFlowerPresent GetFlowerPresent;

    public event OnGetFlowerRank GetFlowerRank;

    public event OnGetGvgAuctionTime GetGvgAuctionTime;

    public event OnFlowerAddFriend FlowerAddFriend;

    public event OnFlowerPresentCheck FlowerPresentCheck;

    public event OnPetTrainUpdate PetTrainUpdate;

    public event OnPetQualReset PetQualReset;

    public event OnPetFeed PetFeed;

    public event OnPetSell PetSell;

    public event OnKingBattleEnter KingBattleEnter;

    public event OnJoinBattleNum JoinBattleNum;

    public event OnRefreshBattleMemberList RefreshBattleMemberList;

    public event OnRefreshJoinGangCell RefreshJoinGangCell;

    public event OnUpdateKingPowerInfo UpdateKingPowerInfo;

    public event OnUpdateKingPowerBidList UpdateKingPowerBidList;

    public event OnKingPowerJoinList KingPowerJoinList;

    public event OnKingPowerVSList KingPowerVSList;

    public event OnKingPowerGangList KingPowerGangList;

    /// <summary>
    /// Both rank and statue lists are created empty. An empty list here means no entries are held,
    /// not that the field is missing.
    /// </summary>
    private List<PBRank> m_CurrentRanks = new List<PBRank>();
    private List<PBStatue> m_CityStatus = new List<PBStatue>();
	/// <summary>
	/// Null until assigned; an empty list and a list not yet loaded are different states.
	/// </summary>
	/// <summary>
	/// Null until a role is assigned.
	/// </summary>
	private RoleAttr m_CurrentRoleInfo;								        //当前应用人物
	private long m_playerTitle;												//人物title
	/// <summary>
	/// Static and public, so every Client shares this flag and any code can toggle it. awardNumber
	/// below is likewise shared and starts at 0.
	/// </summary>
	public static bool isOpenAttackAreaView = false;
	public static int awardNumber = 0;
	/// <summary>
	/// Created eagerly, unlike the system managers that follow, which have no initializer.
	/// </summary>
	private QuestManager m_QuestMgr = new QuestManager();
	
	/// <summary>
	/// None of the fields from m_FairMgr through m_LeftActivityManager has an initializer, so each
	/// one is null after construction. Reaching a member through any of them before assignment
	/// throws NullReferenceException.
	/// </summary>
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
	/// <summary>
	/// m_CurrentBattle and m_CurrentScene hold whatever was last assigned to them, and both are
	/// null before the first assignment.
	/// </summary>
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
	
	/// <summary>
	/// Public flag that starts true. It is a plain field, so any code can switch it off, and that
	/// triggers nothing.
	/// </summary>
	public bool isUsedDefaultQuiteGame = true;

	/// <summary>
	/// Created eagerly, like GangManager below, so both exist as soon as Client is constructed.
	/// </summary>
	private CFriendManager FriendManager = new CFriendManager();
	/// <summary>
	/// The field has the same name as its type. Inside Client, C# resolves GangManager.X by
	/// context, so both instance and static members of GangManager stay reachable.
	/// </summary>
	private GangManager GangManager = new GangManager();


	// 下一个要进入的场景名
	private string m_sNextScene;
	
	public long m_NotifyOffLineExp;
	private ChatSpeed chatSpeed;
	
	// Chat
	private ArrayList chatList = new ArrayList();
	/// <summary>
	/// Starts as String.Empty rather than null, so string operations on it do not throw before it
	/// is set.
	/// </summary>
	private string chatGM = String.Empty;
	
	/// <summary>
	/// These ping counters have no initializers, so mLastPingTime and mTimeCount both start at 0.
	/// </summary>
	private int mLastPingTime;
	private float mTimeCount;
	public bool IsOpenGwBattleMap;
	/// <summary>
	/// The three public session values start at 0. PveSessionID and PveLocalSessionID are separate
	/// fields, so keeping them in step is up to the code that sets them.
	/// </summary>
	public long PveRoomIndex;
	public long PveSessionID;
	public long PveLocalSessionID;

	/// <summary>
	/// CurFlowerPresentRole and CurFlowerPresentName are independent public fields. Nothing ties
	/// one to the other, so whoever sets one must set the other to keep them matched.
	/// </summary>
	public long CurFlowerPresentRole;
	public string CurFlowerPresentName;
	public bool bPlayFlowerEffect;

	// 是否处于自动巡航状态
	public static bool PveAutoFight = true;
	public bool bShowPopGmBtn;
	
	/// <summary>
	/// A static Vector3 that starts at the origin. Vector3 is a struct, so copying ClientPos into a
	/// local and changing that copy leaves the field unchanged.
	/// </summary>
	public static Vector3 ClientPos = Vector3.zero;
	
	/// <summary>
	/// Static, so this state is shared by all Client instances and reads E_PVE_STATE_NONE until
	/// some code assigns it.
	/// </summary>
	public static E_PVE_STATE PveState = E_PVE_STATE.E_PVE_STATE_NONE;
	public bool bMoonCardState;
	public int enchantProcess;
	public int countTime;
	public int enchantPower;
	
	/// <summary>
	/// The static map id starts at 1 and DesNpcID at -1. Both live on the type, so they keep their
	/// values no matter which Client instance is in use.
	/// </summary>
	public static int CurrentMapID = 1;
	public static int DesNpcID = -1;
	/// <summary>
	/// A static, non-generic ArrayList shared by every user of Client. Entries come back as object
	/// and must be cast.
	/// </summary>
	public static ArrayList RoutPointList = new ArrayList();
	/// <summary>
	/// Built eagerly together with the ghost, pet and present managers and systemConfig below, so
	/// these members exist once Client is constructed.
	/// </summary>
	private GuideManager m_GuideMgr = new GuideManager();
	private GhostManager m_GhostManager = new GhostManager();
    private PetManager m_PetManager = new PetManager();
	private PresentManager m_PresentManager = new PresentManager();
    public SystemConfig systemConfig = new SystemConfig();

	public int m_PveRankState;

	/// <summary>
	/// These public lists start empty, so they can be iterated before any data arrives. Because
	/// they are public fields, callers can also swap in a different list, and a reference taken
	/// earlier then still points to the old one.
	/// </summary>
	public List<PBDayCount> m_DayCountList = new List<PBDayCount>();//每天的计数清0
	public List<PBDailyCount> m_DailyCountList = new List<PBDailyCount> ();
	public List<PBCount> mDataCountList = new List<PBCount>();
	public List<PBCount> m_HeroDayCountList = new List<PBCount>();
    /// <summary>
    /// Unlike the count lists above, this shop item list is private and starts empty.
    /// </summary>
    private List<PBGangShopItem> m_GangShopItemList = new List<PBGangShopItem>();
	/// <summary>
	/// HashSet ignores a repeated Add of the same int, so each value is stored at most once, and
	/// Contains checks run in constant time on average.
	/// </summary>
	public HashSet<int> m_OpenMarketBtn = new HashSet<int>();

	/// <summary>
	/// Explicitly set to null, which is already a reference field's default. It must be assigned
	/// before any member is used through it.
	/// </summary>
	private BundleManager m_BundleManager = null;

    /// <summary>
    /// Starts false, and updateInfo below starts as String.Empty, so both hold defined values
    /// before any update text arrives.
    /// </summary>
    public bool ShowupdateInfoStart = false;
    public string updateInfo = String.Empty;

	/// <summary>
	/// ChangedHeroID starts at -1 and IsDownLoadResourceInBack at false. Both are static, so they
	/// are shared through the type.
	/// </summary>
	public static int ChangedHeroID = -1;
	public static bool IsDownLoadResourceInBack = false;
	/// <summary>
	/// A static first-in-first-out queue of strings. Dequeue returns the oldest entry and throws
	/// InvalidOperationException when the queue is empty, so check Count or use TryDequeue first.
	/// </summary>
	public static Queue<string> GmMailMsgQueue = new Queue<string>();

	private Logger mLogger;
	
	/// <summary>
	/// Public and starts null, so readers must check it before touching any results.
	/// </summary>
	public ServerlistAnalyse ServerlistResult = null;

    /// <summary>
    /// Neither state field has an initializer, so both start at the zero value of EClientState.
    /// They are separate fields, and nothing copies one into the other automatically.
    /// </summary>
    private EClientState m_CurrentState;
	private EClientState m_LastState;

	/// <summary>
	/// mStartCount starts true, sTimeOut at 30 and sBadtime at 0. All three are plain fields with
	/// no logic attached, so changing them triggers nothing by itself.
	/// </summary>
	private bool mStartCount = true;
	private int sTimeOut = 30;
	public int sBadtime = 0;
	public float mPingTimgCount = 0;
	/// <summary>
	/// The body is empty. The field initializers above run before it, so the eagerly built managers
	/// and lists already exist, while fields without initializers are still null, zero or false.
	/// </summary>
	public Client()
	{
	}
}
