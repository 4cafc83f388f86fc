/*
 * Declares the delegate types for the Client singleton's callbacks, nested in the partial Client
 * class so other code refers to them as Client.OnXxx. Each declaration fixes only a signature:
 * which values a sender passes, of what type and in what order. No field, event or invocation is
 * declared alongside them. Many take no arguments and act as bare notifications, so their handlers
 * must read any changed state from other objects. Others carry net_protocol message objects, so a
 * change to those classes flows into every matching handler.
 */
using System.Collections.Generic;
using UnityEngine;
using net_protocol;
using EasyMotion2D;

//////////////////////////////////////////////////////////////////////////
//Client
//////////////////////////////////////////////////////////////////////////
public partial class Client : Singleton<Client>
{
    /// <summary>
    /// The gift kind arrives as a GiftInfoTypes value and the text as a separate string, so a
    /// handler can branch on the kind without parsing the content.
    /// </summary>
    public delegate void OnOpenGiftInfo(GiftInfoTypes giftType,string content);
    public delegate void OnOpenLotteryMarket(S2CAwardshopShow data);
    public delegate void OnOfflineExp(long exp);
    public delegate void OnRoomPingNotify(long roleid, int time);
    public delegate void OnJoinBattleNum();
    public delegate void OnKakaoInviteInit(S2CKoreaSnsSendList data);
    public delegate void OnKakaoInviteAward(S2CKoreaSnsAward data);
    /// <summary>
    /// The three values have different types: long activity id, then string code, then int count.
    /// Because of this, the compiler rejects most misordered calls, though an int passed where the
    /// long sits still converts implicitly.
    /// </summary>
    public delegate void OnSerialCodeGain(long activityId, string itemCode, int itemNum);
    /// <summary>
    /// Tooltip callbacks take a world or screen position plus an offset, so the handler places the
    /// tip and the sender only supplies the anchor.
    /// </summary>
    /// <summary>
    /// The slot is passed alongside the item because the item alone may no longer show where it sat
    /// once deleted.
    /// </summary>
    /// <summary>
    /// The second argument is named as a change in quantity. Handlers wanting the new total must
    /// read it from the item.
    /// </summary>
    /// <summary>
    /// src_slot is the slot the item came from, which the item itself may no longer hold.
    /// </summary>
    /// <summary>
    /// Takes the item prototype rather than a CItem instance, so it can describe items the player
    /// does not own.
    /// </summary>
    public delegate void OnRuneXiLian(CItem item,Enum_XiLianType type);
    public delegate void OnRuneBagSizeChanged();
    public delegate void OnRuneHeritage(CItem item);
    public delegate void OnRuneLock();
    /// <summary>
    /// The flag is an int rather than a bool, so it can carry more than two states. No meaning for
    /// its values is fixed by this declaration.
    /// </summary>
    public delegate void OnRuneUpdate(int flag);
    public delegate void OnUpdateRuneOpenSize();
    public delegate void OnUpdateRuneStone();
    public delegate void OnRefreshLockBtn(bool isLock);
    public delegate void OnStoneEmbed(CItem item);
    public delegate void OnPvsRankOrderChange();
    public delegate void OnKingShopFlush();
    public delegate void OnKingUnionShopCharge(int itemID);
    public delegate void OnKingUnionShopGetData();
    public delegate void OnPlayFight();
    public delegate void OnLeaveHall();
    public delegate void OnLoginInOtherPlace();
    public delegate void OnRefreshMagicRing();
    public delegate void OnRefreshWeaponUI();
    public delegate void OnRefreshPetUI();
    public delegate void OnRefreshPetSkillActiveUI(int type);
    public delegate void OnRefreshPetSkillPassUI();
    public delegate void OnSelectPetItem(int petID);
    public delegate void OnPetFeed();
    public delegate void OnPetSkillLock();
    public delegate void OnResetPetSkillList();
    /// <summary>
    /// Only the slot index is passed, so a handler must look up the skill held in that slot itself.
    /// </summary>
    public delegate void OnPetSkillRefresh(int slot);
    public delegate void OnPetToolTips();
    public delegate void OnPetDisplay(int display);
    /// <summary>
    /// PetID and displayPet are both int, so a call that swaps them compiles and silently passes
    /// the wrong values. Only roleid, a long in last place, is type-distinct.
    /// </summary>
    public delegate void OnPetSell(int PetID, int displayPet, long roleid);
    public delegate void OnStaminaUpdate(long st);
    public delegate void OnUseLuckyStone(int num);
    /// <summary>
    /// awardCount is a long while awardType is an int, so counts beyond int range fit. isContinue
    /// is the only flag.
    /// </summary>
    public delegate void OnVipSingleStart(int awardType, long awardCount, bool isContinue);
    public delegate void OnRecordCheat();
    public delegate void OnPetQualReset(S2CPet pet);
    public delegate void OnPetQualSave();
    public delegate void OnPetTrainUpdate();
    public delegate void OnTameUpQuality(int num, bool bShow);
    public delegate void OnOpenShop(int type);
    public delegate void OnOpenMarketBtn(E_COST_ACTIVE active);
    /// <summary>
    /// Seven int parameters in a row: the compiler checks none of their order. Every invoker and
    /// handler must agree position by position, from pos through endBatch; inserting a parameter in
    /// the middle shifts the meaning of all later ones without a compile error.
    /// </summary>
    public delegate void OnMoveBoat(int pos, int boultNum, int awardValue, int hp, int buff, int buffAward, int endBatch);
    public delegate void OnSetHp(int count);
    public delegate void OnShowTigerVipCost(int blue, int red);
    public delegate void OnLimitMarketOpen(int type);
    public delegate void OnSetLimitmarketData(S2COffshopShow data);
    public delegate void OnLimitMarketBuy(int index);
    public delegate void OnMusicBack(string state);
    public delegate void OnObtainGoddessAwardSuccess(int goddessID, int dayNum);
    public delegate void OnObtainConvoyAwardSuccess(string award);
    /// <summary>
    /// The list travels by reference, so a handler that adds or removes entries changes the same
    /// List the sender holds.
    /// </summary>
    public delegate void OnTigerLog(List<S2CSlotAward> awards);
    public delegate void OnTigerStopRoll();
    public delegate void OnSlotMachineNewAward(int awardType, long awardValue, int addCount);
    public delegate void OnSlotMachineNewOper(int slot, int op);
    /// <summary>
    /// The slot values and the award come together in one call, so a handler can start any display
    /// with both already known instead of waiting for a second notification.
    /// </summary>
    public delegate void OnSlotMachineStart(List<int> slots, PBAward award);
    public delegate void OnSpriteEquipUpdate(int iSkillID);
    public delegate void OnSpriteUpdate();
    public delegate void OnPutInSpriteItem(int itemIndex, long itemID);
    public delegate void OnRemoveFromSpriteItem(long itemID, int slot);
    public delegate void OnReleaseServerBtn();
    public delegate void OnRingBreakGemSuc();
    public delegate void OnPopGmBtn();
    public delegate void OnPopGmMailBtn();
    public delegate void OnUsedMoonCard();
    public delegate void OnTipsBtnBuySuccess();
    public delegate void OnMonthCardAward();
    public delegate void OnLanternChangeSucc(int index);
    public delegate void OnNewTigerObtainSucc(int index);
    public delegate void OnPveRankState(PBInt state);
    public delegate void OnPveRankList(S2CRankListWithRoleData data);
    public delegate void OnQuitPvStride();
    public delegate void OnPvPRank(int rank);
    public delegate void OnPvSRankConfig();
    public delegate void OnPvSRankList();
    public delegate void OnPvStrideStateChange();
    public delegate void OnSetPlayerBasicInfo(PlayerBasicInfoForShow playerInfo);
    public delegate void OnSetFriendList();
    public delegate void OnSetFriendDetial(S2CFriendDetail detial);
    /// <summary>
    /// Combines in one call the two objects that OnSetPlayerBasicInfo and OnSetFriendDetial deliver
    /// separately.
    /// </summary>
    public delegate void OnShowFriendDetial(PlayerBasicInfoForShow playerInfo, S2CFriendDetail detial);
    public delegate void OnRefreshFriendData();
    public delegate void OnPresentFlower();
    public delegate void OnRefreshTotleFlower(int count);
    public delegate void OnRefreshFlowerSel(int data);
    /// <summary>
    /// These four quest types share the signature (int questId) yet are distinct types. One method
    /// can be attached to any of them, but an instance of one cannot be assigned to a variable of
    /// another without wrapping.
    /// </summary>
    public delegate void OnQuestAccepted(int questId);
    public delegate void OnQuestAcceptable(int questId);
    public delegate void OnQuestFinishable(int questId);
    public delegate void OnQuestFinished(int questId);
    public delegate void OnVersionChange();
    public delegate void OnSkillDataUpdate(int skill_index);
    public delegate void OnSkillUnload(int skillId);
    public delegate void OnRefreshKingUnionApply();
    public delegate void OnRefreshKingUnionMember();
    public delegate void OnShowRouletteAward(List<S2CRouletteLevelAwards> list);
    /// <summary>
    /// The first four parameters are ints, so their order (pos, freeCount, cost, playCount) is
    /// enforced only by agreement between sender and handler; the list is last and typed
    /// distinctly.
    /// </summary>
    public delegate void OnShowRouletteItem(int pos, int freeCount, int cost, int playCount, List<S2CRoulette> list);
    public delegate void OnReplaceFirstPeople(PBConvoyPlayer player);
    public delegate void OnRefreshMySelfConvoy(PBConvoyPlayer player);
    public delegate void OnRefreshConvoyPlayer(List<PBConvoyPlayer> players);
    public delegate void OnRefreshBattleMemberList();
    public delegate void OnRefreshNoBattleUI(int count);
    public delegate void OnUpdateBattleName(string name);

    public delegate void OnRefreshGangList();
    public delegate void OnRefreshJoinGangCell(long id);
    public delegate void OnRefreshUnionInfo(int unionID);
    public delegate void OnRefreshUnionList();
    public delegate void OnUnionDonate();
    public delegate void OnUnionPray(int award);
    public delegate void OnUpdateUnionIntro();
    public delegate void OnUpdateUnionMoney();

    public delegate void OnLevelAwardSucc(int index);
    public delegate void OnSevenDayAwardSucc(int index);
    public delegate void OnNewYearSignSucc(int index);
    public delegate void OnNewYearLantern(List<PBNewYearGift> lanterns);
    public delegate void OnNewYearFire();

    public delegate void OnPlayerEnterPvsRoom();
    public delegate void OnPlayerLeavePvsRoom();

    public delegate void OnQuitPvsRankRoom();
    public delegate void OnQuitPvsIntergralRoom();
    public delegate void OnRefreshPvsScoreRankData();

    public delegate void OnSpriteFeedResp();
    public delegate void OnResonanceLevel();

    public delegate void OnSpriteStirpsResp();

    public delegate void OnSpriteAdvanceResp(int spriteid);

    public delegate void OnSpriteAdvanceProResp();

    public delegate void OnSoulChallenge(int monster);
    public delegate void OnSoulChallengeWin(int win, int monsterid);
    public delegate void OnSoulDelete(int pos);
    public delegate void OnSoulDirectGet(int monster);
    public delegate void OnSoulDisplay(int display);
    public delegate void OnSoulGetContract();
    public delegate void OnSoulRefresh();
    public delegate void OnSoulSelect(int pos);

    /// <summary>
    /// Both parameters are long, so swapping roleid and title at a call site compiles without
    /// complaint.
    /// </summary>
    public delegate void OnPlayerTitleChange(long roleid, long title);

    public delegate void OnViewJoinFighterSet(bool flag);

    public delegate void OnTLOpen(S2CTLCard data);
    public delegate void OnTLSell();
    public delegate void OnTLShow(S2CTLCardList data);
    public delegate void OnTLAwardShow(S2CTLAwardList data);
    public delegate void OnTLAwardGet(S2CTLCardList data);
    /// <summary>
    /// Both counts are int and the compiler does not catch a swap, so keep the less-then-totle
    /// order at every invoker.
    /// </summary>
    public delegate void OnTLReSet(int less, int totle);

    /// <summary>
    /// gridID and direction are both int and easily swapped; result is a string, so the handler
    /// receives the outcome as text rather than as a code.
    /// </summary>
    public delegate void OnRouletteResult(int gridID, int direction, string result);
    public delegate void OnRouletteAwardMessage(string tips);
    public delegate void OnUpdateRouletteScore();


    public delegate void OnOpenKingLand();
    public delegate void OnUpdateKingDomName(string name);
    public delegate void OnUpdateKingDomIntro(string intro);
    public delegate void OnUpdateKingDomLobby();
    public delegate void OnOpenKingList();


    public delegate void OnKingPowerVSList(S2CKingPowerVSList vsList);
    public delegate void OnKingPowerJoinList(List<PBPowerRole> roleList);
    public delegate void OnKingPowerGangList(List<PBUnionGangInfo> infos);
    public delegate void OnUpdateKingPowerInfo();
    public delegate void OnUpdateKingPowerBidList();
    public delegate void OnUpdateKingPowerSupport();
    public delegate void OnUpdateKingPowerTime(int times);

    public delegate void OnKingBattleUpdate();
    public delegate void OnKingBattlePlayerUpdate();
    public delegate void OnKingUpdateFood(int food);
    public delegate void OnKingUpdateStone(int stone);
    public delegate void OnKingUpdatePrestige(int prestige);
    public delegate void OnKingGVEUpdate();

    public delegate void OnKingBattleEnter();
    public delegate void OnKingBattleBegin();
    public delegate void OnKingBattleEnd(int result);
    public delegate void OnKingBattleTimeCount();

    public delegate void OnKingGVERankUpdate(S2CKingGveRank ranks);

    public delegate void OnKingPlayerEnter();
    public delegate void OnKingPlayerExit(long roleid);
    /// <summary>
    /// The player is named by roleid as a long and the state as an int, matching the long role ids
    /// used by OnKingPlayerExit.
    /// </summary>
    public delegate void OnKingPlayerState(long roleid,int state);

    public delegate void OnKingPrestigeChange();
    /// <summary>
    /// Unlike OnKingPrestigeChange, which passes nothing, this type carries the new prestige value,
    /// so its handlers need not fetch it.
    /// </summary>
    public delegate void OnPrestigeChanged(int prestige);

    public delegate void OnTotemActiveSuccess();
    public delegate void OnTotemActiveFailed();
    public delegate void OnTotemElementUpdate(int type,int count);
    public delegate void OnTotemMergeSuccess(int itemID, int count);
    public delegate void OnRefreshTotemInfo(int totemID);

    public delegate void OnMagicBoxAdd();
    public delegate void OnMagicBoxOpen();
    public delegate void OnMagicBoxCompose();

    public delegate void OnSelectCrystalForMerge(int stoneID);
    public delegate void OnSelectAngelForMerge(int godID);
    public delegate void OnSelectFairyCell(int FairyID);
    public delegate void OnSelectGemCell(int gemID);
    public delegate void OnSelectGemEquip(CItem item);
    /// <summary>
    /// Passes a list of item ids by reference rather than the items, so handlers resolve each id
    /// and see any change the sender makes to the list.
    /// </summary>
    public delegate void OnSelectedGhost(List<long> itemIds);

    public delegate void OnMineClickData(S2CHoleList data);
    public delegate void OnRefreshMineData(S2CHoleList data);

    public delegate void OnPrivateChatPlayer(S2CPrivateChatPlayer msg);

    // 星陨
    public delegate void OnStarUpgrade(PBStar data);
    public delegate void OnUpdateStarPro();

    public delegate void OnVIPLevelUpdate(long lv);

    /// <summary>
    /// These three city types share the shape (long roleId, int value). A method fitting one fits
    /// all three, so pick the delegate by meaning, not by signature.
    /// </summary>
    public delegate void OnUpdateCityPrestige(long roleId, int prestige);
    public delegate void OnUpdateCityLevel(long roleId, int lv);
    public delegate void OnUpdateCityVip(long roleId, int lv);
    public delegate void OnUpdateCityRank(int type, List<S2CRankRowData> rankData);
    /// <summary>
    /// Carries both the rank entries and a separate int status for the role, so handlers get the
    /// list and its status in one call.
    /// </summary>
    public delegate void OnUpdateCityRankStatus(long roleId, List<PBRank> ranks, int rankStatus);
    /// <summary>
    /// Passes both the previous and the new value, so the handler has the starting point of the
    /// change without keeping its own copy.
    /// </summary>
    public delegate void OnUpdateCityHpBar(float oldValue, float newValue);

    public delegate void OnUpdateOccupation(PlayerAttr player);

    public delegate void OnUpdateSmallRing(net_protocol.PBRing ring, bool isCrt, int exp);

    //receive from server

    public delegate void OnTotalCharge();

    /// <summary>
    /// This type and OnTishiCentreDisplay have identical parameter lists but are distinct types.
    /// Handlers written for one can be attached to the other, yet instances do not convert between
    /// them.
    /// </summary>
    public delegate void OnPrettyTishiCentreDisplay(int text_id, string text, int color);
    public delegate void OnTishiCentreDisplay(int text_id, string text, int color);


    public delegate void OnMagicItemDrag();
}
