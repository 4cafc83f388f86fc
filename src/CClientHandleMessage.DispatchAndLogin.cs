/*
 * Routes each message received from the server to the handler for its numeric code, and handles
 * the login and enter-game responses. The constructor builds an array of delegates indexed by
 * message code, and HandleMessage looks each incoming message up in it. Most handlers decode the
 * payload into a protocol type and then write the result into shared client state: static members
 * of Client and the Singleton<Client>.Instance object. The login path runs in this order:
 * HandleAuth stores the role list, HandleCreateRole appends to it, and HandleEnter loads the full
 * role snapshot into the client's managers. The table must be filled before the first
 * HandleMessage call, which the constructor guarantees.
 */
using UnityEngine;
using System.Collections.Generic;
using net_protocol;

public partial class CClientHandleMessage : ILogicHandleMessage
{
	/// <summary>
	/// Fills the handler table once: each server message code is mapped to the handler that decodes it.
	/// </summary>
	public CClientHandleMessage()
	{
		// The array is sized to the MAX code, so each valid code works directly as an index. Any
		// slot that no line below assigns stays null, and HandleMessage logs a message with that
		// code instead of handling it. Every code used below must be less than MAX, or the
		// assignment throws IndexOutOfRangeException while the object is being built.
		m_HandleMap = new OnHandleOneMessage[NetOpcodes_S2CEnum.MAX];
		// Entries here are keyed by code value, so their order does not matter. If the same code
		// is assigned twice, the later delegate silently replaces the earlier one.
		m_HandleMap[NetOpcodes_S2CEnum.S2C_360_GET_CHARGER_ORDER] = Handle360GetChargerOrder;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ACTIVITY_END] = HandleActivityEnd;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ACTIVITY_ENTER_SCENE] = HandleActivityEnterScene;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ACTIVITY_LIST] = HandleActivityList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ACTIVITY_PLAYER_STATE] = HandleActivityPlayerState;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ACTIVITY_QUIT_SCENE] = HandleActivityQuitScene;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ACTIVITY_START] = HandleActivityStart;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ACTIVITY_WILL_END] = HandleActivityWillEnd;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ADD_FRIEND] = HandleAddFriend;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ALCHEMY] = HandleAlchemy;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_AUCTION_TIME] = HandleAuctionTime;
		// The login entry points HandleAuth, HandleCreateRole (S2C_CREATE_ROLE) and HandleEnter
		// (S2C_ENTER) are defined below in this file. Most other targets are not.
		m_HandleMap[NetOpcodes_S2CEnum.S2C_AUTH] = HandleAuth;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_AUTHUR_DATA_LOAD] = HandleAuthurDataLoad;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_AWARD_FRANCHISE_GAIN] = HandleAwardFranchiseGain;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_AWARD_STATUS] = HandleAwardStatus;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_AWARD_VIP_GAIN] = HandleAwardVipGain;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_BATTLE_STAR_AWARD] = HandleBattleStarAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_BROADCAST] = HandleBroadCast;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CHAT_MESSAGE] = HandleChatMessage;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_BUFFERS] = HandleBuffers;
		// The S2C_BULLETIN code is routed to HandleServerWillShutdown, so a bulletin message runs
		// that handler.
		m_HandleMap[NetOpcodes_S2CEnum.S2C_BULLETIN] = HandleServerWillShutdown;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_BUY_BOAT_HP] = HandleBuyBoatHp;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_BUY_GIFT] = HandleBuyGift;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_BUY_ITEM_SUCCESS] = HandleBuyItemSuccess;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CHANGE_GVG_RES_DATA] = HandleChangeGvgResData;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CHANGE_PWD] = HandleChangePwd;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CHARGE_AWARD_GAIN] = HandleChargeAwardGain;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CHARGE_AWARD_QUERY] = HandleChargeAwardQuery;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CHEAT_CATCH] = HandleCheatCatch;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CHEAT_CHECK] = HandleCheatCheck;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CHECK_GANG_SUPPORT_AWARD] = HandleCheckGangSupportAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_EQIP] = HandleCityEqip;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_PET_CHANGE] = HandleCityPetChange;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_SPRITE] = HandleCitySprite;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_STATUE] = HandleCityStatue;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_TITLE_CHANGE] = HandleCityTitleChange;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_WALK_NOTIFY] = HandleCityWalkNotify;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_WING_CHANGED] = HandleCityWingChanged;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_COMPENSATION_GAIN] = HandleCompensationGain;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_COMPENSATION_QUERY] = HandleCompensationQuery;
		// Handler names are used here exactly as they are declared, including their spelling.
		// Renaming one means changing both the declaration and this line.
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CONSTELLATION] = HandlerConsTellation;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CONSTELLATION_STAR_OPEN] = HandleronsTellationStarOpen;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CONVOY_BEGIN] = HandleConvoyBegin;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CONVOY_DIRECT_COMPLETE] = HandleConvoyDirectComplete;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CONVOY_DRAW_AWARD] = HandleConvoyDrawAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CONVOY_ENTER] = HandleConvoyEnter;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CONVOY_LOG] = HandleConvoyLog;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CONVOY_REFRESH] = HandleConvoyRefresh;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CONVOY_WREST] = HandleConvoyWrest;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CONVOY_WREST_END] = HandleConvoyWrestEnd;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_COUSUME_RANK_AWARD] = HandleCousumeRankAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_COUSUME_RANK_POINT] = HandleCousumeRankPoint;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CREATE_BULLET] = HandleCreateBullet;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CREATE_ROLE] = HandleCreateRole;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CREATE_ROOM] = HandlerS2CCreateRoom;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CREATE_USER] = HandleCreateUser;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CRESH_ENTER_GAME_HALL] = HandleCreshEnterGameHall;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_DAILY_AWARD_DRAW] = HandleDailyAwardDraw;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_DAILY_COUNT] = HandleDailyCount;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_DAILY_COUNT_RESET] = HandleDailyCountReset;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_DAILY_DATA_RESET] = HandleDailyDataReset;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_DATA_COUNT] = HandleDataCount;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_DAY_COUNT_UPDATE] = HandleDayCountUpdate;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_DIAMOND_BALANCE] = HandleDiamondBalance;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_DISPLAY_NET_PLAYER] = HandleDisplayNetPlayer;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_DISPLAY_SPRITE_IDS] = HandleDisplaySpriteIds;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_EARLY_ACTIVITY_BTN_DISPLAY] = HandleEarlyActivityBtnDisplay;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_EARLY_ACTIVITY_DRAW] = HandleEarlyActivityDraw;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_BREAK_DOWN_BATCH] = HandleEnchantBreakDownBatch;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_PIECE] = HandleEnchantPiece;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_POWER] = HandleEnchantPower;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_POWER_INFUSION] = HandleEnchantPowerInfusion;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_PROGRESS_ACTIVE] = HandleEnchantProgressActive;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_REFINE] = HandleEnchantRefine;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_REFINE_BATCH] = HandleEnchantRefineBatch;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_REFINE_BATCH_END] = HandleEnchantRefineBatchEnd;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ENCHANT_STONE_BREAK_DOWN] = HandleEnchantStoneBreakDown;
		// S2C_ENTER delivers the full role snapshot after a role is chosen. See HandleEnter below.
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER] = HandleEnter;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER_PVS_INTERGRAL_ROOM] = HandleEnterPvsIntergralRoom;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER_PVS_RANK_ROOM] = HandleEnterPvsRankRoom;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER_PV_STRIDE_INTEGRAL] = HandleEnterPvStrideIntegral;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER_PV_STRIDE_NO_BATTLE] = HandleEnterPvStrideNoBattle;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER_PV_STRIDE_RANK_BATTLE] = HandleEnterPvStrideRankBattle;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER_STORE_HOUSE] = HandleEnterStoreHouse;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ENTER_WING_SCENE] = HandleEnterWingScene;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_FARM_BUY_LAND_DATA] = HandleFarmBuyLandData;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_FARM_BUY_SEEDS_DATA] = HandleFarmBuySeedsData;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_FARM_BUY_TIME_DATA] = HandleFarmBuyTimeData;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_FARM_HARVEST_DATA] = HandleFarmHarvestData;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_FARM_SOW_SEED_DATA] = HandleFarmSowSeedData;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_FLOWER] = HandleFlower;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_FLOWER_ADD_FRIEND] = HandleFlowerAddFriend;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_FLOWER_CHECK] = HandleFlowerCheck;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_FLOWER_EFFECT] = HandleFlowerEffect;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_FOWER_RANK] = HandleFowerRank;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_FRIEND_BROADCAST] = HandleFriendBroadCast;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_FRIEND_DETIALS] = HandleFriendDetials;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_FRIEND_LIST] = HandleFriendList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GAME_SET_LEFT] = HandlerS2CGameSetLeft;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_APPLIED_LIST] = HandleGangAppliedList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_APPLY] = HandleGangApply;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_APPLY_LIST] = HandleGangApplyList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_APPOINT] = HandleGangAppoint;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_APPROVE] = HandleGangApprove;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BUILDING_LIST] = HandleGangBuildingList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_BUILDING_UPGRADE] = HandleGangBuildingUpgrade;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_CHANGE_INTRO] = HandGangChangeIntro;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_CON_LOSE] = HandleGangConLose;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_CREATE] = HandleGangCreate;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_DATA_CHANGE] = HandleGangDataChange;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_DISBAND] = HandleGangDisband;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_DISMISS] = HandleGangDismiss;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_DONATE] = HandleGangDonate;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_DONATE_LIST] = HandleGangDonateList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_GET] = HandleGangGet;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_GIVE_UP] = HandleGangGiveUp;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_LEVEL_UP] = HandleGangLevelUp;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_LIST] = HandleGangList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_MEMBER_DATA_CHANGE] = HandleGangMemberDataChange;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_MEMBER_LEVEL_UP] = HandleGangMemberLevelUp;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_MEMBER_LIST] = HanldeGangMemberList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_MEMBER_LOGIN] = HandleGangMemberLogin;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_MEMBER_LOGOUT] = HandleGangMemberLogout;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_PRAY] = HandleGangPray;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_PRAY_LIST] = HandleGangPrayList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_PVE_AWARD] = HandleGangPveAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_PVE_LEVEL_UP] = HandleGangPVELevelUp;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_PVE_NEXT_ORDER] = HandleGangPveNextOrder;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_PVE_RANK_LIST] = HandleGangPveRankList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_QUIT] = HandleGangQuit;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_REGECT] = HandleGangRegect;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_SHOP_CHARGE] = HandleGangShopCharge;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_SHOP_DATA_GET] = HandleGangShopDataGet;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_SHOP_FLUSH] = HandleGangShopFlush;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GANG_SKILL_UPGRADE] = HandleGangSkillUpgrade;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GEM_EMBED] = HandleGemEmbed;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GEM_MAKE_SLOT] = HandleGemMakeSlot;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GEM_MERGE] = HandleGemMerge;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GEM_UNLOAD] = HandleGemUnLoad;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GEN_SPRITE_SKILL] = HandleGenSpriteSkill;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_ACTIVE_YEAR_APPLAY] = HandleGetActiveYearApplay;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_ACTIVE_YEAR_DATA] = HandleGetActiveYearData;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_AWARD_SUCCESS] = HandleGetAwardSuccess;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_DOUBLE_GIFT] = HandleGetDoubleGift;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_EARLY_ACTIVITY_INFO] = HandleGetEarlyActivityInfo;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_FARM_DATA] = HandleGetFarmData;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_FARM_SEEDS_DATA] = HandleGetFarmSeedsData;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_GANG_CITY_TIME_COUNT] = HandleGetGangCityTimeCount;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_GVG_RES_BID] = HandleGetGvgResBid;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_GVG_RES_DATA] = HandleGetGvgResData;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_GVG_SUPPORT_AWARD] = HandleGetGvgSupportAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_GVG_SUPPORT_RESOULT] = HandleGetGvgSupportResoult;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_LOCAL_SERVER_TIME] = HandleGetLocalServerTime;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_MINE_DATA] = HandleGetMineData;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_RANDOM_NAME] = HandleGetRandomName;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_RANK] = HandleGetRank;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_ROULETTE_LOG] = HandleGetRouletteLog;
		// The response to the request that HandleAuth sends on login arrives under this code.
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GET_SERVER_TIME] = HandleGetServerTime;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GHOST_HERITAGE] = HandleGhostHeritage;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GIFT_GET] = HandleGiftGet;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GIFT_INFO_CONTENT] = HandleGiftInfoContent;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GODDESS_AWARD] = HandleGoddessAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GODDESS_PRAY] = HandleGoddessPray;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GODDESS_PRICE] = HandleGoddessPrice;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GOD_POWER_BREAKDOWN] = HandleGodPowerBreakdown;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GOD_POWER_CRAFT] = HandleGodPowerCraft;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GODWEAPON_LIST] = HandleGodWeaponList;
		// The embed and offload codes both go to the same handler. That handler therefore serves
		// both responses, and any change to it affects both.
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GODWEAPON_EMBED] = HandleGodWeaponSoul;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GODWEAPON_OFFLOAD] = HandleGodWeaponSoul;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GVG_CHECK_SUPPORT_AWARD] = HandleGvgCheckSupportAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_HANG_ACCELERATE] = HandleHangAccelerate;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_HANG_ACTION] = HandleHangAction;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_HANG_BEGIN] = HandleHangBegin;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_HANG_CANCEL] = HandleHangCancel;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_HANG_OFFLINE_ACTION] = HandleHangOfflineAction;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_HIDDEN_NET_PLAYER] = HandleHiddenNetPlayer;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_HIDE_WING] = HandleHideWing;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_INCREASE_ANGEL_BAG] = HandleIncreaseAngelBag;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_INCREASE_PET_BAG] = HandleIncreasePetBag;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_INCREASE_STONE_BAG] = HandleIncreaseStoneBag;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KICK_PLAYER] = HandlerS2cKickPlayer;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KINGDOM_DESC] = HandleKingDomDesc;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KINGDOM_LOBBY] = HandleKingDomLobby;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KINGDOM_NAME] = HandleKingDomName;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_ADD_ACCEPT_UNION] = HandleKingAddAcceptUnion;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_APPLY_UNION] = HandleKingApplyUnion;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_BATTLE_BEGIN] = HandleKingBattleBegin;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_BATTLE_END] = HandleKingBattleEnd;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_BATTLE_ENTER] = HandleKingBattleEnter;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_BATTLE_MOVE] = HandleKingBattleMove;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_BATTLE_PLAYER_UPDATE] = HandleKingBattlePlayerUpdate;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_BATTLE_TIME_COUNT] = HandleKingBattleTimeCount;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_BATTLE_UPDATE] = HandleKingBattleUpdate;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_CHANGE_MEMBER_JOB] = HandleKingChangeMemberJob;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_DEL_ACCEPT_UNION] = HandleKingDelAcceptUnion;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_EXIT_UNION] = HandleKingExitUnion;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_GANG_MEMBER_LIST] = HandleKingGangMemberList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_GVE_AWARD] = HandleKingGVEAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_GVE_ENTER_SCENE] = HandleKingGVEEnterScene;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_GVE_RANK] = HandleKingGVERank;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_GVE_SCENE_PASSED] = HandleKingGVEScenePassed;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_GVE_UPDATE] = HandleKingGVEUpdate;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_JOIN_BATTLE_INFO] = HandleKingJoinBattleInfo;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_KICK_OUT_MEMBER] = HandleKingKickOutMember;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_LAND] = HandleKingLand;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_MODIFY_UNION_INFO] = HandleKingModifyUnionInfo;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_PLAYER_ENTER] = HandleKingPlayerEnter;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_PLAYER_EXIT] = HandleKingPlayerExit;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_PLAYER_STATE] = HandleKingPlayerState;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_POWER_GANG_LIST] = HandleKingPowerGangList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_POWER_INFO] = HandleKingPowerInfo;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_POWER_INFO_UPDATE] = HandleKingPowerInfoUpdate;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_POWER_JOIN_LIST] = HandleKingPowerJoinList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_POWER_REMAIN_TIME] = HandleKingPowerRemainTime;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_POWER_SUPPORT] = HandleKingPowerSupport;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_POWER_VS_LIST] = HandleKingPowerVSList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_PRESTIGE] = HandleKingPrestige;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_SHOP_CHARGE] = HandleKingShopCharge;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_SHOP_FLUSH] = HandleKingShopFlush;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_SHOP_GET_DATA] = HandleKingShopGetData;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_TRANSFER_UNION] = HandleKingTransferUnion;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_UNION] = HandleKingUnion;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_UNION_DONATE] = HandleKingUnionDonate;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_UNION_PRAY] = HandleKingUnionPray;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_UPDATE_FOOD] = HandleKingUpdateFood;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_UPDATE_MEMBER_PRESTIGE] = HandleKingUpdateMemberPrestige;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_UPDATE_PRESTIGE] = HandleKingUpdatePrestige;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_KING_UPDATE_STONE] = HandleKingUpdateStone;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_LEVEL_DAY_AWARD] = HandleLevelDayAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_LOGIN_IN_OTHER_PLACE] = HanleLoginInOtherPlace;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_MEDAL_CHANGE] = HandleMedalChange;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_MINE_CLICK_DATA] = HandleMineClickData;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_MONTER_ACTIVE] = HandleMonterActive;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_MONTH_CARD_DAILY_AWARD] = HandleMonthCardDailyAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_NEW_TIGER_BUY] = HandleNewTigerBuy;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_NEW_YEAR_FIRE] = HandleNewYearFire;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_NEW_YEAR_GIFT] = HandleNewYearGift;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_NEW_YEAR_GIFT_EXCHANGE_SUCC] = HandleNewYearGiftExChangeSucc;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_NEW_YEAR_SIGN_SUCC] = HandleNewYearSignSucc;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_OBTAIN_GODDESS_AWARD] = HandleObtainGoddessAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_OFFLINE_EXP] = HandleOffLineExp;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_OPEN_PRO] = HandleOpenPro;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_CREATE] = HandlePetCreate;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_DOMEST] = HandlePetDomest;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_FEED] = HandlePetFeed;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_FOLLOW] = HandlePetFollow;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_QUAL_RESET] = HandlePetQualReset;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_QUAL_SAVE] = HandlePetQualSave;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_SELL] = HandlePetSell;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_SKILL_ACTIVE] = HandlePetSkillActive;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_SKILL_ACTIVE_BATCH] = HandlePetSkillActiveBatch;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_SKILL_ADD_WISH] = HandlePetSkillAddWish;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_SKILL_EMBED] = HandlePetSkillEmbed;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_SKILL_INHERIT] = HandlePetSkillInherit;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_SKILL_LOCK] = HandlePetSkillLock;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_SKILL_SPECIALIZE] = HandlePetSkillSpecialize;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_SKILL_USE_LUCKY_ITEM] = HandlePetSkillUseLuckyItem;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PET_TRAIN_UPDATE] = HandlePetTrainUpdate;
		// Ping replies are decoded by HandlePingTime below, which resets the ping state before
		// reporting the times.
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PING_TIME] = HandlePingTime;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PLAYER_ENTER_PVS_ROOM] = HandlePlayerEnterPvsRoom;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PLAYER_LEAVE_ROOM] = HandlePlayerLeaveRoom;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PLAYER_READY] = HandleS2cPlayerReady;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PLAYER_UNREADY] = HandleS2cPlayerUnReady;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PLAYE_FAST_ENTER] = HandleS2cPlayeFastEnter;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PLAY_BOULT] = HandlePlayBoult;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PLAY_FIGHT] = HandlePlayFight;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_POP_GM_UI] = HandlePopGmUI;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PRESSENT_FLOWER] = HandlePressentFlower;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PRESTIGE] = HandlePrestige;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_ADD_MONSTER] = HandlerS2CPveAddMonster;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_BEFORE_INIT] = HandlerS2CPveBeforeInit;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_CLEAR_CROSS] = HandlerS2CPveClearCross;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_CROSS] = HandlerS2CPveCross;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_END] = HandlerS2CPveEnd;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_GAME_INIT_SCENE] = HandlerS2CPveGameInitScene;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_GAME_SCENE_MAIN_AI] = HandlerS2CPveGameSceneMainAi;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_GAME_SCENE_ORDER_START] = HandlerS2CPveGameSceneOrderStart;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_GO] = HandlerS2CPveGo;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_PLAYER_DEAD] = HandlerS2CPvePlayerDead;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_PLAYER_POSITION] = HandlerS2CPvePlayerPosition;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVE_RANK_LIST] = HandlePveRankList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_INFO] = HandlePvpInfo;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVS_RANK_ORDER_CHANGE] = HandlePvsRankOrderChange;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVS_SCORE_RANK_DATA] = HandlePvsScoreRankData;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVS_SUPPORT] = HandlePvsSupport;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVS_SUPPORT_RESOULT] = HandlePvsSupportResoult;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PV_STRIDE_STATE_CHANGE] = HandlePvStrideStateChange;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_QUIT_PVS_INTEGRAL_ROOM] = HandleQuitPvsIntegralRoom;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_QUIT_PVS_RANK_ROOM] = HandleQuitPvsRankRoom;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_QUIT_PV_STRIDE] = HandleQuitPvStride;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_RANK_STATE] = HandRankState;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_RANK_UPDATE] = HandleRankUpdate;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_REFRESH_FLOWER_SEL] = HandleRefreshFlowerSel;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_REFRESH_MINE_DATA] = HandleRefreshMineData;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_REFRESH_PVS_NO_BATTLE_UI] = HandleRefreshPvsNoBattleUI;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_REFRESH_TOTLE_FLOWER] = HandleRefreshTotleFlower;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_REFRESH_WING_LIGHT] = HandleRefreshWingLight;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_REMOVE_FRIEND] = HandleRemoveFriend;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_RING_BREAK_GEM_SUC] = HandleRingBreakGemSuc;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_RING_INFO] = HandleRingInfo;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_RING_UPDATE] = HandleRingUpdate;
		// Experience and level updates go to HandleRoleExpLevel below, which compares the new
		// level with the stored one to detect a level-up.
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ROLE_EXP_LEVEL] = HandleRoleExpLevel;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ROOM_BROADCAST] = HandleRoomBroadcast;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ROOM_ENTER] = HandlerS2cRoomEnter;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ROOM_QUIT] = HandlerS2cRoomQuit;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ROOOM_LIST] = HandleRooomList;
		// Unlike most entries, this one's handler decodes its payload as a raw struct rather than
		// through DeSerializeProtocol.
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ROOOM_PING_NOTIFY] = HandleRoomPingNotify;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ROOOM_START_GAME] = HandleRooomStartGame;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ROOOM_GAME_BEGIN] = HandleRooomGameBegin;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ROULETTE_AWARD_GET] = HandleRouletteAwardGet;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ROULETTE_AWARD_SHOW] = HandleRouletteAwardShow;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ROULETTE_BUY] = HandleRouletteBuy;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ROULETTE_SCORE] = HandleRouletteScore;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ROULETTE_SHOW] = HandleRouletteShow;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_EMMED] = HandleRuneEmmed;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_HERITAGE] = HandleRuneHeritage;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_INCREASE_BAG] = HanleRuneInCreaseBag;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_LOCK] = HandleRuneLock;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_OPEN_SIZE] = HandleRuneOpenSize;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_RESPONANCE_LEVEL] = HandleRuneResponanceLevel;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_SELL_BATCH] = HandleRuneSellBatch;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_SLOT_UPDATE] = HandleRuneSlotUpdate;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_STONE_CHANGE] = HandleRuneStoneChange;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_RUNE_UNLOAD] = HandleRuneUnLoad;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SCENE_RELIVE] = HandleSceneRelive;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SCORE_RANK_AWARD] = HandleScoreRankAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SELECT_WING_LIGHT] = HandleSelectWingLight;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SERVER_DO_TISHI_CENTER] = HandleServerDoTishiCenter;
		// Standalone error messages and the non-zero result fields of the login responses all end
		// in the same DoServerError call.
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SERVER_ERROR] = HandleServerError;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SEVEN_DAY_AWARD] = HandleSevenDayAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SKILL_EQUIP] = HandleSkillEquip;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SKILL_UNLOAD] = HandleSkillUnload;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SLOT_MACHINE_BATCH_COST] = HandleSlotMachineBatchCost;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SLOT_MACHINE_NEW_AWARD] = HandleSlotMachineNewAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SLOT_MACHINE_NEW_OPER] = HandleSlotMachineNewOper;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SLOT_MACHINE_START] = HandleSlotMachineStart;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SLOT_MACHINE_STATE] = HandSlotMachineState;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SPLURGE] = HandleSplurge;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SPRITE_ADVANCE] = HandleSpriteAdvance;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SPRITE_ADVANCE_PRO] = HandleSpriteAdvancePro;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SPRITE_EXP_UPDATE] = HandleSpriteExpUpdate;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SPRITE_FEED_RESP] = HandleSpriteFeedResp;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SPRITE_STIRPS] = HandleSpriteStirps;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_STAMINA] = HandleStamina;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_STAR_STONE] = HandleStarStone;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_TITLE_CHANGE] = HandleTitleChange;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_TOTAL_CHARGE] = HandleTotalCharge;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_TOTEM_ACTIVE] = HandleTotemActive;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_TOTEM_ELEMENT] = HandleTotemElement;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_TOTEM_MERGE] = HandleTotemMerge;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_TOWER_AWARD] = HandleTowerAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_UNION_LIST] = HandleUnionList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_UPDATE_UNION_MONEY] = HandleUpdateUnionMoney;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_UPDATE_WING_GOD_FEATHER] = HandleUpdateWingGodFeather;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_UPGRADE_WING_VIRTUE] = HandleUpgradeWingVirtue;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_USE_MOON_CARD] = HandleUseMoonCard;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_USE_WING_BLESS] = HandleUseWingBless;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_VERSION_DIFF] = HandleVersionDiff;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_VIP_AWARD_STAT_CHANGE] = HandleVipAwardStatChange;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_VIP_LEVEL_UPDATE] = HandleVIPLevelUpdate;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_WING_BATTLE_BEGIN] = HandleWingBattleBegin;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_WING_SCENE_PASSED] = HandleWingScenePassed;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_WORLD_COUSUME_RANK_CONFIG] = HandleWorldCousumeRankConfig;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_WORLD_COUSUME_RANK_LIST] = HandleWorldCousumeRankList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_WORLD_WAR_ENTER_PVP] = HandleWorldWarEnterPvP;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_WORLD_WAR_PVI_END] = HandleWorldWarPviEnd;
		// From here on the entries are not in alphabetical order by code name, so search by code
		// before adding one to avoid a duplicate slot.
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_ENTER_NOTIFY] = HandleCityEnterNotify;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CITY_QUIT] = HandleCityQuit;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SCENE_ENTER_SCENE] = HandleSceneEnterScene;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PLAYER_BATTLE_ATTR] = HandlePlayerBattleAttr;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SCENE_PASSED] = HandleScenePassed;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_AUTHUR_MAP_END_BATCH] = HandleAuthurMapEndBatch;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_AUTHUR_MAP_LIST_AWARD] = HandleAuthurMapListAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_AUTHUR_MAP_COUNT_AWARD] = HandleAuthurMapCountAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_QUEST_LIST] = HandleQuestList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_QUEST_STATE] = HandleQuestState;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_DAILY_QUEST] = HandleDailyQuest;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_DAILY_QUEST_STATE] = HandleDailyQuestState;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_DAILY_QUEST_REFRESH] = HandleDailyQuestRefresh;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ACHI_COMPLETE] = HandleAchiComplete;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_TL_SHOW] = HandleTLShow;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_TL_OPEN] = HandleTLOpen;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_TL_REFRESH] = HandleTLRefresh;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_TL_SELL] = HandleTLSell;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_TLAWARD_SHOW] = HandleTLAwardShow;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_TLAWARD_GET] = HandleTLAwardGet;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SLOT_MACHINE_PRICE] = HandleSlotMachinePrice;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SLOT_AWARD_LIST] = HandleSlotAwardList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SLOT_SINGLE_OPER] = HandleSlotSingleOper;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GOD_POWER_UPDATE] = HandleGodPowerUpdate;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GOD_POWER_PIECE] = HandleGodPowerPiece;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_GOD_POWER_EQUIP] = HandleGodPowerEquip;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SPRITE_UPDATE] = HandleSpriteUpdate;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SPRITE_SKILL] = HandleSpriteSkill;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SYSTEM_CD] = HandleSystemCD;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_INVENTORY] = HandleInventory;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_INVENTORY_ADD_ITEM] = HandleInventoryAddItem;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_INVENTORY_DEL_ITEM] = HandleInventoryDelItem;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SOUL_EQUIP] = HandleSoulEquip;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_SOUL_DISPLAY] = HandleSoulDisplay;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_CONSTELLATION_STAR_LEVELUP] = HandleStarLevelUp;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PANDORABOX_OPEN] = HandlePandoraBoxOpen;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PANDORABOX_CHANGE] = HandlePandoraBoxChange;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PANDORABOX_ADD_DIAMOND] = HandlePandoraBoxAddDiamond;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PANDORABOX_SMELT] = HandlePandoraBoxSmelt;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_NEW_OCCUPATION_TASK_SUBMIT] = HandleOccupationTaskSubmit;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_ROOM_CREATED] = HandlePvpRoomCreated;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_ROOM_FAST_ENTERED] = HandlePvpRoomFastEntered;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_ROOM_PLAYERS] = HandlePvpRoomPlayers;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_ROOM_OUTED] = HandlePvpRoomOuted;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_ROOM_KICK_ROLE] = HandlePvpRoomKickRole;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_ROOM_LIST] = HandlePvpRoomList;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_ROOM_SEAT_MOVED] = HandlePvpRoomSeatMoved;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_PLAYER_READY] = HandlePvpPlayerReady;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_PLAYER_UNREADY] = HandlePvpPlayerUnready;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_AWARD] = HandlePvpAward;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ARENA_OPEN] = HandleArenaOpen;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ARENA_RECORD] = HandleArenaRecord;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ARENA_END] = HandleArenaEnd;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_COUNT] = HandlePvpCount;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_ARENA_COUNT] = HandleArenaCount;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_ENTER_ZSZZ] = HandlePvpEnterZSZZ;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_QUIT_ZSZZ] = HandlePvpQuitZSZZ;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_MATCH_SUCCESS] = HandlePvpMatchSuccess;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_ROOM_START_GAME] = HandlePvpRoomStartGame;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_TIME_END] = HandlePvpTimeEnd;
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_GAME_END] = HandlePvpGameEnd;
		// This is the last assignment. Any code not listed above stays unhandled, even if a
		// matching handler method exists.
		m_HandleMap[NetOpcodes_S2CEnum.S2C_PVP_GAME_BEGIN] = HandlePvpGameBegin;
	}

	/// <summary>
	/// Entry point for each received message. It checks bounds, looks up the code in the table and
	/// calls the handler synchronously. No exception is caught here, so an exception from a handler
	/// or from decoding propagates to the caller.
	/// </summary>
	public void HandleMessage(CNetRecvMsg msg)
	{
		OnHandleOneMessage handler = null;
		// The range check keeps a malformed code from indexing outside the array. For example,
		// code -1 or code MAX leaves handler null and reaches the log branch instead of throwing.
		if (msg.m_nMsgID >= 0 && msg.m_nMsgID < m_HandleMap.Length)
		{
			handler = m_HandleMap[msg.m_nMsgID];
		}
		if (handler != null)
		{
			// The handler receives the whole message object and decodes the payload itself.
			handler(msg);
		}
		else
		{
			// This covers both codes out of range and codes in range whose slot was never
			// assigned. The message is dropped after it is logged.
			MonoBehaviour.print("This Message could not be processed :" + msg.m_nMsgID);
		}
	}

	/// <summary>
	/// The battle scene's SceneControl, or null outside a battle scene.
	/// </summary>
	public SceneControl GetSceneControl()
	{
		// The static instance is re-read on every call, so the cached field always matches the
		// current scene's instance, including null, rather than a value captured earlier.
		m_sceneControl = SceneControl.mSelf;
		return m_sceneControl;
	}

	/// <summary>
	/// Auth result with the account's roles; a non-zero result is reported as a server error.
	/// </summary>
	private void HandleAuth(CNetRecvMsg msg)
	{
		S2CAuthResp auth = msg.DeSerializeProtocol<S2CAuthResp>();
		// A failed auth returns before RoleList is touched, so any earlier role list stays in
		// place and login-success listeners are not notified.
		if (auth.result != 0)
		{
			Singleton<Client>.Instance.DoServerError(auth.result);
			return;
		}
		// The list from the response replaces the stored list wholesale, and roles from an earlier
		// auth are discarded.
		Client.RoleList = auth.roles;
		// The server-time request goes out during login. Its reply comes back through
		// HandleGetServerTime to the same ServerTime component.
		Singleton<Client>.Instance.Info.ServerTime.SendGetServerTime();
		// RoleList is assigned before both notifications, so listeners reading Client.RoleList
		// already see the new roles.
		Client.DoLoginSuccess();
		// Passes true here. HandleCreateRole passes false for the same notification.
		Client.DoRoleListUpdate(true);
	}

	/// <summary>
	/// The new role is added to the end of the role list.
	/// </summary>
	private void HandleCreateRole(CNetRecvMsg msg)
	{
		S2CreateRoleResp resp = msg.DeSerializeProtocol<S2CreateRoleResp>();
		// A response with result 0 but no role also takes the error path. DoServerError then
		// receives that result value as it stands, which can be 0.
		if (resp.result != 0 || resp.role == null)
		{
			Singleton<Client>.Instance.DoServerError(resp.result);
			return;
		}
		// The create response carries a role object with a different shape, so its id, name, level
		// and occupation are copied into a summary of the same type the auth list holds. The field
		// name maps to role_name.
		PBRoleSummary role = new PBRoleSummary();
		role.role_id = resp.role.role_id;
		role.role_name = resp.role.name;
		role.level = resp.role.level;
		role.occupation = resp.role.occupation;
		// Covers a role created when no role list has been stored yet, so that Add below never
		// runs on null.
		if (Client.RoleList == null)
		{
			Client.RoleList = new List<PBRoleSummary>();
		}
		// The role is appended without checking for an existing role_id. If the same response
		// arrived twice, the role would be listed twice.
		Client.RoleList.Add(role);
		Client.DoRoleListUpdate(false);
	}

	/// <summary>
	/// Applies the enter-game response, which carries the whole role snapshot. On a non-zero result
	/// it reports the error and stops. Otherwise it distributes each part of the data to its
	/// manager in a fixed order and then signals that entry has finished.
	/// </summary>
	private void HandleEnter(CNetRecvMsg msg)
	{
		S2CEnterResp resp = msg.DeSerializeProtocol<S2CEnterResp>();
		// A failed enter returns before any state changes and before DoEnterResp, so listeners on
		// that notification only ever hear about a successful result.
		if (resp.result != 0)
		{
			Singleton<Client>.Instance.DoServerError(resp.result);
			return;
		}
		// With result 0 but no data, every initialisation step is skipped, yet DoEnterResp at the
		// end still runs.
		if (resp.data != null)
		{
			// ClientRole has to be set first. RoleSkills.Init further down reads
			// ClientRole.occupation, and HandleRoleExpLevel later compares against
			// ClientRole.level.
			Client.ClientRole = resp.data.role_attr;
			Client.RoleBattle.Battle = resp.data.battle_attr;
			Singleton<Client>.Instance.m_OfflineHangSceneID = resp.data.hang_scene_id;
			Client.BattleMgr.Init(resp.data.pass_scene_info);
			// Each optional sub-message that is missing is replaced with an empty list. Consumers
			// therefore receive a list rather than null, but for a present sub-message its inner
			// list is passed through unchanged.
			Singleton<Client>.Instance.m_HeroDayCountList = resp.data.scene_day_count != null ? resp.data.scene_day_count.scene_day_count : new List<PBCount>();
			Client.DoDayCountReset(resp.data.day_count != null ? resp.data.day_count.day_count : new List<PBDayCount>());
			Client.DoDailyCountReset(resp.data.dailyCount != null ? resp.data.dailyCount.daily_count : new List<PBDailyCount>());
			Singleton<Client>.Instance.mDataCountList = resp.data.data_count != null ? resp.data.data_count.data_count : new List<PBCount>();
			// A missing pet block is replaced with a new default instance, so the three pet calls
			// below read from a non-null object.
			S2CPetList pets = resp.data.petList != null ? resp.data.petList : new S2CPetList();
			// The parsed pet list is stored before Init receives the equipped and displayed pet
			// ids, and the training list is assigned last.
			Client.PetMgr.PetList = Client.PetMgr.ParseToPetList(pets.pet);
			Client.PetMgr.Init(pets.equipPetId, pets.displayPet);
			Client.PetMgr.TrainList = pets.training;
			Client.ClientRanks = resp.data.rank_list;
			Singleton<Client>.Instance.m_PveRankState = resp.data.rank_state;
			Client.VipMgr.VipAwardStates = resp.data.vip_award_status;
			// Same default-instance rule as the pets: Init receives the flags and powers from the
			// response or from an empty S2CPowers. InitPowerEqip then takes the equipped list
			// directly from the data.
			S2CPowers powers = resp.data.powers != null ? resp.data.powers : new S2CPowers();
			Client.AngelMgr.Init(powers.npc_flags, powers.powers);
			Client.AngelMgr.InitPowerEqip(resp.data.godpower_equip);
			// When no cooldown block is present, Init receives string.Empty rather than null.
			Client.SysCDGroup.Init(resp.data.systemcd != null ? resp.data.systemcd.str_value : string.Empty);
			// Quests, daily quests and achievements are applied only when present. Unlike the
			// counters above, an absent block leaves whatever these managers already hold
			// untouched.
			if (resp.data.quests != null)
			{
				Client.QuestMgr.SetQuests(resp.data.quests.quests);
			}
			if (resp.data.daily_quest != null)
			{
				Client.QuestMgr.SetDailyQuests(resp.data.daily_quest.quests);
			}
			if (resp.data.completeAchi != null)
			{
				CompleteAchis(resp.data.completeAchi);
			}
			if (resp.data.star_open_pro != null)
			{
				// Stars are handed to StarMgr one at a time, in the order the response lists them.
				foreach (PBStar star in resp.data.star_open_pro.star_open_pro)
				{
					Client.StarMgr.UpdateStarProList(star);
				}
			}
			Client.RuneMgr.ResonanceLevel = resp.data.rune_resonance;
			// A missing weapon block becomes an empty list of open weapon ids.
			Client.GodWeaponMgr.InitWeaponList(resp.data.godWeaponList != null ? resp.data.godWeaponList.open_weapon : new List<int>());
			// Any positive wing value shows the wing, and 0 or a negative value hides it, while
			// DisPlayWing keeps the raw number. For example, wing 3 gives bShow true and
			// DisPlayWing 3, and wing 0 gives false and 0.
			Client.WingMgr.CurWing.bShow = resp.data.wing > 0;
			Client.WingMgr.CurWing.DisPlayWing = resp.data.wing;
			// Any non-zero value counts as true. For example, 1 gives CanGetAward true and 0 gives
			// false.
			Client.GoddessMgr.CanGetAward = resp.data.lakessAward != 0;
			// A missing enchant block falls back to a default S2CEnchantAttr, so the process and
			// power fields are read from that instance.
			S2CEnchantAttr enchant = resp.data.enchantAttr != null ? resp.data.enchantAttr : new S2CEnchantAttr();
			Singleton<Client>.Instance.enchantProcess = enchant.process;
			Singleton<Client>.Instance.enchantPower = enchant.enchantPower;
			// The seven-day and level award lists are initialised only when their blocks are
			// present.
			if (resp.data.day7Award != null)
			{
				Client.LeftActivityMgr.initSevenDayAward(resp.data.day7Award.elemList);
			}
			if (resp.data.levelAward != null)
			{
				Client.LeftActivityMgr.initLevelAward(resp.data.levelAward.elemList);
			}
			// This call depends on ClientRole having been assigned above, because it reads the
			// occupation from it.
			Client.RoleSkills.Init(Client.ClientRole.occupation);
			// Pvp.Init receives the whole data object, but only when its pvp_info part is present.
			if (resp.data.pvp_info != null)
			{
				Client.Pvp.Init(resp.data);
			}
			// Runs after RoleSkills.Init, keeping the same order on every enter.
			Client.RoleSkills.InitFiarySkill();
			// Both totem blocks fall back to default instances, so init always receives fields of
			// non-null objects.
			S2CTotem totem = resp.data.totem != null ? resp.data.totem : new S2CTotem();
			S2CSpriteTotemEnter spriteTotem = resp.data.spriteTotem != null ? resp.data.spriteTotem : new S2CSpriteTotemEnter();
			Client.FairyTotemMgr.init(totem.elements, spriteTotem.totems, spriteTotem.pro);
			// The bag and growth setup receives the whole data object and runs last within the
			// data branch.
			InitBagAndGrowth(resp.data);
		}
		// Runs for every zero-result response, with or without data, and after all managers above
		// have been filled.
		Client.DoEnterResp();
	}

	/// <summary>
	/// The role's experience and level after a gain.
	/// </summary>
	private void HandleRoleExpLevel(CNetRecvMsg msg)
	{
		// The payload reuses the RoleAttr type, but only its exp and level fields are read.
		RoleAttr attr = msg.DeSerializeProtocol<RoleAttr>();
		// The comparison has to happen before the overwrite below. For example, stored level 10
		// and received level 11 give true, and received level 10 or lower gives false, with
		// experience still updated.
		bool levelup = attr.level > Client.ClientRole.level;
		Client.ClientRole.exp = attr.exp;
		Client.ClientRole.level = attr.level;
		// Listeners receive the new values already stored, together with the flag computed from
		// the old level.
		Client.DoExpLevelChanged(levelup);
	}

	/// <summary>
	/// Handles the server's reply to a ping.
	/// </summary>
	private void HandlePingTime(CNetRecvMsg msg)
	{
		S2CPingTimeResp resp = msg.DeSerializeProtocol<S2CPingTimeResp>();
		// The ping state is reset before the times are reported, so listeners run after the reset.
		Singleton<Client>.Instance.ResetPing();
		// The client time is passed through as the response carries it, alongside the server time,
		// to the listeners of DoPingTimeResp.
		Client.DoPingTimeResp(resp.client_time, resp.server_time);
	}

	/// <summary>
	/// Forwards the decoded reply to the ServerTime component, which sent the request during
	/// HandleAuth.
	/// </summary>
	private void HandleGetServerTime(CNetRecvMsg msg)
	{
		// Decoding and handling happen in one expression, so a decoding failure propagates like
		// any other handler exception.
		Singleton<Client>.Instance.Info.ServerTime.HandleGetServerTimeResp(msg.DeSerializeProtocol<S2CGetServerTimeResp>());
	}

	/// <summary>
	/// A server error sent as its own message rather than as a result field.
	/// </summary>
	private void HandleServerError(CNetRecvMsg msg)
	{
		// The payload is a single integer wrapper whose int_value is the error code.
		PBInt error = msg.DeSerializeProtocol<PBInt>();
		// Goes through the same DoServerError path that the login handlers use for non-zero
		// results.
		Singleton<Client>.Instance.DoServerError(error.int_value);
	}

	/// <summary>
	/// Another room member's ping, passed on by the room broadcast.
	/// </summary>
	private void HandleRoomPingNotify(CNetRecvMsg msg)
	{
		// The payload is read as a fixed-layout struct straight from the message buffer instead of
		// through DeSerializeProtocol. The byte layout sent by the room broadcast must therefore
		// match UsPingNotify exactly.
		UsPingNotify notify = (UsPingNotify)UsStructTo.BytesToStuct(msg.m_DataMsg.GetBuffer(), typeof(UsPingNotify));
		// Only the sender's role_id and time are forwarded to listeners. Nothing is stored here.
		Singleton<Client>.Instance.DoRoomPingNotify(notify.role_id, notify.time);
	}
}
