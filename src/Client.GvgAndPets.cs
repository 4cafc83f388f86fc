/*
 * Static relays on the Client singleton: each method takes a payload from its caller, looks up a
 * matching delegate field on the one Client instance, and invokes it only when at least one
 * handler is attached. With no listener, raising the event does nothing. Callers never hold
 * references to listeners; UI and game code subscribe to the instance fields, and these methods
 * fan the payload out to them. DoGetActiveYearData is the one relay that does extra work, showing
 * a UI node before it notifies anyone. The delegate types declared here set the signatures that
 * subscriber methods must match.
 */
using UnityEngine;
using System.Collections.Generic;
using net_protocol;

public partial class Client : Singleton<Client>
{
    /// <summary>
    /// Handler shape for the server time text. GetLocalServerTime forwards the string unchanged, so
    /// any parsing or formatting is left to subscribers.
    /// </summary>
    public delegate void OnGetLocalServerTime(string time);
    /// <summary>
    /// Static, so any caller can use it without a Client reference; it reaches listeners through
    /// the shared singleton. The field is tested first, so when nothing is subscribed the time
    /// string is dropped, not queued for handlers that subscribe later.
    /// </summary>
    public static void GetLocalServerTime(string timeStr)
    {
        // A delegate field is null until something subscribes, and invoking a null delegate throws
        // NullReferenceException. This guard is what lets the relay be called before any listener
        // exists. Every relay below repeats the same check-then-invoke pattern.
        if (instance.GetServerTime != null)
        {
            // A multicast delegate runs its subscribers in subscription order on the calling
            // thread. If one handler throws, the rest are skipped and the exception reaches
            // whoever called GetLocalServerTime.
            instance.GetServerTime(timeStr);
        }
    }

    /// <summary>
    /// Parameterless signal: listeners learn only that the event happened, with nothing to inspect.
    /// </summary>
    public static void DoRecordCheat()
    {
        // Goes through the generic base type's static member instead of the unqualified instance
        // used elsewhere, but follows the same rule of invoking only when a handler exists.
        if (Singleton<Client>.instance.RecordCheat != null)
        {
            Singleton<Client>.Instance.RecordCheat();
        }
    }

    //----------挖矿系统
    public delegate void OnGetMineData(S2CHoleList data);
    /// <summary>
    /// The mining relays all carry S2CHoleList but go to three separate fields: initial data, click
    /// results and refreshes. A listener attached to one of them receives none of the others.
    /// </summary>
    public static void DoGetMineData(S2CHoleList data)
    {
        // Only the delegate is null-checked; a null data argument is passed on to handlers as is.
        if (instance.GetMineData != null)
            instance.GetMineData(data);
    }

    /// <summary>
    /// Same payload type as DoGetMineData, but a separate field, so click handling can be
    /// subscribed independently of the first load.
    /// </summary>
    public static void DoMineClickData(S2CHoleList data)
    {
        if (instance.MineClickData != null)
            instance.MineClickData(data);
    }

    /// <summary>
    /// Refresh relay; a view wanting every mining update must subscribe here as well as to the get
    /// and click fields.
    /// </summary>
    public static void DoRefreshMineData(S2CHoleList data)
    {
        if (instance.RefreshMineData != null)
            instance.RefreshMineData(data);
    }
    //----------end 

    //----------------种田系统相关
    public delegate void OnGetFarmData(S2CLandList data);
    /// <summary>
    /// Farming relays split by payload. Land results (get, buy land, sow, buy time, harvest) carry
    /// S2CLandList, while seed queries and seed purchases carry S2CSeedsList, matching the delegate
    /// declared above each method.
    /// </summary>
    public static void DoGetFarmData(S2CLandList data)
    {
        if (instance.GetFarmData != null)
            instance.GetFarmData(data);
    }

    /// <summary>
    /// Buying land returns the land list, not a single plot, so handlers can redraw every plot from
    /// one payload.
    /// </summary>
    public delegate void OnFarmBuyLandData(S2CLandList data);
    public static void DoFarmBuyLandData(S2CLandList data)
    {
        if (instance.FarmBuyLandData != null)
            instance.FarmBuyLandData(data);
    }

    /// <summary>
    /// Seed data travels as S2CSeedsList, so seed handlers cannot be attached to any of the
    /// land-list fields.
    /// </summary>
    public delegate void OnGetFarmSeedsData(S2CSeedsList data);
    public static void DoGetFarmSeedsData(S2CSeedsList data)
    {
        if (instance.GetFarmSeedsData != null)
            instance.GetFarmSeedsData(data);
    }

    /// <summary>
    /// Sowing reports back with a land list, because what changes is the state of a plot.
    /// </summary>
    public delegate void OnFarmSowSeedData(S2CLandList data);
    public static void DoFarmSowSeedData(S2CLandList data)
    {
        if (instance.FarmSowSeedData != null)
            instance.FarmSowSeedData(data);
    }

    /// <summary>
    /// Buying seeds reports back with a seed list, unlike buying land or time, which report with
    /// land lists.
    /// </summary>
    public delegate void OnFarmBuySeedsData(S2CSeedsList data);
    public static void DoFarmBuySeedsData(S2CSeedsList data)
    {
        if (instance.FarmBuySeedsData != null)
            instance.FarmBuySeedsData(data);
    }

    public delegate void OnFarmBuyTimeData(S2CLandList data);
    /// <summary>
    /// Buying time also returns S2CLandList, so it can reuse a handler written for any other
    /// land-list relay.
    /// </summary>
    public static void DoFarmBuyTimeData(S2CLandList data)
    {
        if (instance.FarmBuyTimeData != null)
            instance.FarmBuyTimeData(data);
    }

    public delegate void OnFarmHarvestData(S2CLandList data);
    /// <summary>
    /// Harvest results arrive as a land list; the relay does not tell handlers which plot changed.
    /// </summary>
    public static void DoFarmHarvestData(S2CLandList data)
    {
        if (instance.FarmHarvestData != null)
            instance.FarmHarvestData(data);
    }

    //----------------end


    public static void DoRefreshTotleFlower(int count)
    {
        // Passes the flower total straight through with no range check, so zero or negative counts
        // reach handlers unchanged.
        if (instance.RefreshTotleFlower != null)
        {
            instance.RefreshTotleFlower(count);
        }
    }

    public static void DoRefreshFlowerSel(int data)
    {
        // The int selection value is forwarded as given; the relay does not check it against any
        // list of choices.
        if (instance.RefreshFlowerSel != null)
        {
            instance.RefreshFlowerSel(data);
        }
    }

    /// <summary>
    /// Prestige, food and stone each have their own field. A panel showing all three must subscribe
    /// to each of the three relays below.
    /// </summary>
    public static void DoKingUpdatePrestige(int prestige)
    {
        if (instance.KingUpdatePrestige != null)
        {
            instance.KingUpdatePrestige(prestige);
        }
    }

    /// <summary>
    /// Food value only; a prestige or stone change does not trigger this field.
    /// </summary>
    public static void DoKingUpdateFood(int food)
    {
        if (instance.KingUpdateFood != null)
        {
            instance.KingUpdateFood(food);
        }
    }

    /// <summary>
    /// Stone value only; same pattern as the prestige and food relays above.
    /// </summary>
    public static void DoKingUpdateStone(int stone)
    {
        if (instance.KingUpdateStone != null)
        {
            instance.KingUpdateStone(stone);
        }
    }
       

    /// <summary>
    /// No-argument request to close the king management view. Whichever subscriber handles it
    /// decides how the close happens.
    /// </summary>
    public delegate void OnCloseKingManage();
    public static void DoCloseKingManage()
    {
        if (instance.CloseKingManage != null)
        {
            instance.CloseKingManage();
        }
    }

    public delegate void OnFlowerEffectDel();
    /// <summary>
    /// Signal with no payload; every attached handler runs, whatever flower effect it owns.
    /// </summary>
    public static void DoFlowerEffectDel()
    {
        if (instance.FlowerEffectDel != null)
        {
            instance.FlowerEffectDel();
        }
    }

    /// <summary>
    /// Parameterless; subscribers must already hold whatever pet quality state they save.
    /// </summary>
    public static void DoPetQualSave()
    {
        if (instance.PetQualSave != null)
        {
            instance.PetQualSave();
        }
    }

    /// <summary>
    /// Carries no number despite the name, so handlers must read the count from their own data.
    /// </summary>
    public static void DoJoinBattleNum()
    {
        if (instance.JoinBattleNum != null)
        {
            instance.JoinBattleNum();
        }
    }

    public static void DoRefreshBattleMemberList()
    {
        if (instance.RefreshBattleMemberList != null)
        {
            instance.RefreshBattleMemberList();
        }
    }

    /// <summary>
    /// The long id is forwarded as given, and the relay does not check it against any list of
    /// gangs.
    /// </summary>
    public static void DoRefreshJoinGangCell(long id)
    {
        if (instance.RefreshJoinGangCell != null)
        {
            instance.RefreshJoinGangCell(id);
        }
    }

    //-------------- 王权相关

    public static void DoUpdateKingPowerInfo()
    {
        // No payload; listeners reload king power info from their own source when signaled.
        if (instance.UpdateKingPowerInfo != null)
        {
            instance.UpdateKingPowerInfo();
        }
    }

    public static void DoUpdateKingPowerBidList()
    {
        if (instance.UpdateKingPowerBidList != null)
        {
            instance.UpdateKingPowerBidList();
        }
    }

    /// <summary>
    /// List&lt;PBPowerRole&gt; is a reference type, so every handler sees the same list object. A
    /// handler that changes it affects later handlers and the caller.
    /// </summary>
    public static void DoKingPowerJoinList(List<PBPowerRole> list)
    {
        if (instance.KingPowerJoinList != null)
        {
            instance.KingPowerJoinList(list);
        }
    }

    /// <summary>
    /// The whole S2CKingPowerVSList message is forwarded, not a copy, so handlers share it.
    /// </summary>
    public static void DoKingPowerVSList(S2CKingPowerVSList vslist)
    {
        if (instance.KingPowerVSList != null)
        {
            instance.KingPowerVSList(vslist);
        }
    }

    /// <summary>
    /// Same sharing rule as DoKingPowerJoinList: all handlers receive the one list instance.
    /// </summary>
    public static void DoKingPowerGangList(List<PBUnionGangInfo> infos)
    {
        if (instance.KingPowerGangList != null)
        {
            instance.KingPowerGangList(infos);
        }
    }

    /// <summary>
    /// The bool is forwarded unchanged; each handler decides what true and false mean for the
    /// fighter set view.
    /// </summary>
    public static void DoViewJoinFighterSet(bool flag)
    {
        if (instance.ViewJoinFighterSet != null)
        {
            instance.ViewJoinFighterSet(flag);
        }
    }

    public delegate void OnHideJoinFighterSet();
    /// <summary>
    /// Separate hide signal, distinct from calling DoViewJoinFighterSet with false. Handlers on one
    /// field do not hear the other.
    /// </summary>
    public static void DoHideJoinFighterSet()
    {
        if (instance.HideJoinFighterSet != null)
        {
            instance.HideJoinFighterSet();
        }
    }
        

    /// <summary>
    /// The slot number goes out as is; the relay does not bounds-check it.
    /// </summary>
    public static void DoPetSkillRefresh(int slot)
    {
        if (instance.PetSkillRefresh != null)
        {
            instance.PetSkillRefresh(slot);
        }
    }

    /// <summary>
    /// Reset signal with no payload; subscribers rebuild their pet skill lists themselves.
    /// </summary>
    public static void DoResetPetSkillList()
    {
        if (instance.ResetPetSkillList != null)
        {
            instance.ResetPetSkillList();
        }
    }

    public static void DoPetSkillLock()
    {
        if (instance.PetSkillLock != null)
        {
            instance.PetSkillLock();
        }
    }

    /// <summary>
    /// Lock state for a button, forwarded unchanged.
    /// </summary>
    public static void DoRefreshLockBtn(bool isLock)
    {
        if (instance.RefreshLockBtn != null)
        {
            instance.RefreshLockBtn(isLock);
        }
    }

    public static void DoRuneLock()
    {
        if (instance.RuneLock != null)
        {
            instance.RuneLock();
        }
    }

    /// <summary>
    /// The fairy id is passed on without validation, so an unknown id reaches handlers.
    /// </summary>
    public static void DoSelectFairyCell(int fairyID)
    {
        if (instance.SelectFairyCell != null)
        {
            instance.SelectFairyCell(fairyID);
        }
    }

    /// <summary>
    /// The award int is forwarded as given to prayer handlers.
    /// </summary>
    public static void DoUnionPray(int award)
    {
        if (instance.UnionPray != null)
        {
            instance.UnionPray(award);
        }
    }

    public static void DoSelectGemCell(int gemID)
    {
        if (instance.SelectGemCell != null)
        {
            instance.SelectGemCell(gemID);
        }
    }

    public delegate void OnChooseUnionFighter(int unionID);
    /// <summary>
    /// Choice of union by id. Its field is separate from OnChooseUnion's shape, so handlers pick
    /// one or the other.
    /// </summary>
    public static void DoChooseUnionFighter(int unionID)
    {
        if (instance.ChooseUnionFighter != null)
        {
            instance.ChooseUnionFighter(unionID);
        }
    }

    /// <summary>
    /// The name string passes through unchanged, including null or empty values.
    /// </summary>
    public static void DoUpdateKingDomName(string name)
    {
        if (instance.UpdateKingDomName != null)
        {
            instance.UpdateKingDomName(name);
        }
    }

    /// <summary>
    /// The intro text likewise passes through without trimming or checks.
    /// </summary>
    public static void DoUpdateKingDomIntro(string intro)
    {
        if (instance.UpdateKingDomIntro != null)
        {
            instance.UpdateKingDomIntro(intro);
        }
    }

    public static void DoUpdateKingDomLobby()
    {
        if (instance.UpdateKingDomLobby != null)
        {
            instance.UpdateKingDomLobby();
        }
    }

    public static void DoUpdateKingPowerSupport()
    {
        if (instance.UpdateKingPowerSupport != null)
        {
            instance.UpdateKingPowerSupport();
        }
    }


    /// <summary>
    /// Two ints in a fixed order, blue then red. Swapping the arguments at a call site swaps how
    /// handlers read them, with no error.
    /// </summary>
    public static void DoShowTigerVipCost(int blue, int red)
    {
        if (instance.ShowTigerVipCost != null)
        {
            instance.ShowTigerVipCost(blue, red);
        }
    }

    public delegate void OnGetActiveYearData(C2SActivityApplyContent data);
    /// <summary>
    /// Takes a C2SActivityApplyContent, the same message type used by OnGetActiveYearData handlers.
    /// </summary>
    public static void DoGetActiveYearData(C2SActivityApplyContent data)
    {
        // Runs before the null check, so the ActivityYear node is shown even when no handler is
        // attached. It is also shown before handlers receive the data, so they can rely on it
        // being visible.
        DoUINodeShow("ActivityYear", true);

        if (instance.GetActiveYearData != null)
            instance.GetActiveYearData(data);
    }

    public delegate void OnGetActiveYearApplay(int data);
    /// <summary>
    /// The int result is forwarded as is; the method name is kept as it stands.
    /// </summary>
    public static void DoGetActiveYearApplay(int data)
    {
        if (instance.GetActiveYearApplay != null)
            instance.GetActiveYearApplay(data);
    }
    //--------我要封王
    public static void DoUpdateKingPowerTime(int t)
    {
        // The time value t is forwarded without unit conversion.
        if (instance.UpdateKingPowerTime != null)
        {
            instance.UpdateKingPowerTime(t);
        }
    }


    public static void DoRefreshPetSkillPassUI()
    {
        // Uses the base type's instance member both to test and to invoke.
        if(Singleton<Client>.instance.RefreshPetSkillPassUI != null)
        {
            Singleton<Client>.instance.RefreshPetSkillPassUI();
        }
    }

    public delegate void OnGangPassiveSkillUpdateSucc(int skillID, int skillLevel);
    /// <summary>
    /// skillID comes first and skillLevel second. Both are ints, so reversing them at a call site
    /// compiles and silently misreports.
    /// </summary>
    public static void DoGangPassiveSkillUpdateSucc(int skillID, int skillLevel)
    {
        if (instance.GangPassiveSkillUpdateSucc != null)
        {
            instance.GangPassiveSkillUpdateSucc(skillID, skillLevel);
        }
    }

    /// <summary>
    /// Its parameter type matches the OnGangPveAward signature declared further down.
    /// </summary>
    public static void DoPveAward(S2CGangPveAward award)
    {
        if(Singleton<Client>.Instance.PveAward != null)
        {
            Singleton<Client>.Instance.PveAward(award);
        }
    }

    public delegate void OnGangPveRankList(S2CGangPveRankList list);
    /// <summary>
    /// Forwards the whole rank list message; any sorting is up to handlers.
    /// </summary>
    public static void DoGangPveRankList(S2CGangPveRankList list)
    {
        if(Singleton<Client>.Instance.GangPveRankList != null)
        {
            Singleton<Client>.Instance.GangPveRankList(list);
        }
    }

    public static void DoPetToolTips()
    {
        if (instance.PetToolTips != null)
        {
            instance.PetToolTips();
        }
    }

    /// <summary>
    /// Update signal with no payload for the king GVE view.
    /// </summary>
    public static void DoKingGVEUpdate()
    {
        if (instance.KingGVEUpdate != null)
        {
            instance.KingGVEUpdate();
        }
    }


    /// <summary>
    /// Rank data is passed as one S2CKingGveRank object shared by all handlers.
    /// </summary>
    public static void DoKingGVERankUpdate(S2CKingGveRank ranks)
    {
        if (instance.KingGVERankUpdate != null)
        {
            instance.KingGVERankUpdate(ranks);
        }
    }

    //使用幸运之石
    public static void DoUseLuckyStone(int num)
    {
        // The count of lucky stones used is forwarded without any lower bound.
        if (instance.UseLuckyStone != null)
            instance.UseLuckyStone(num);
    }

    //新春签到
    public static void DoNewYearSignSucc(int index)
    {
        // The index of the sign-in slot is handed on; this relay does not bounds-check it.
        if (instance.NewYearSignSucc != null)
            instance.NewYearSignSucc(index);
    }

    //春节七天乐
    public static void DoSevenDayAwardSucc(int index)
    {
        // Same index-forwarding pattern as the sign-in relay, on its own field.
        if (instance.SevenDayAwardSucc != null)
            instance.SevenDayAwardSucc(index);
    }

    //等级狂欢
    public static void DoLevelAwardSucc(int index)
    {
        // Level award index, forwarded on a field separate from the other award relays.
        if (instance.LevelAwardSucc != null)
            instance.LevelAwardSucc(index);
    }

    //光亮
    public delegate void OnCircleEffectStart(int type);
    /// <summary>
    /// Start and end use separate fields but take the same int type. A listener subscribed to both
    /// can match an end to its start by that value.
    /// </summary>
    public static void DoCircleEffectStart(int type)
    {
        if (instance.CircleEffectStart != null)
            instance.CircleEffectStart(type);
    }

    public delegate void OnCircleEffectEnd(int type);
    /// <summary>
    /// If only the start relay has a subscriber, end events are dropped without any error.
    /// </summary>
    public static void DoCircleEffectEnd(int type)
    {
        if (instance.CircleEffectEnd != null)
            instance.CircleEffectEnd(type);
    }

    //更换提灯
    public static void DoLanternChangeSucc(int index)
    {
        // Lantern index forwarded on its own field.
        if (instance.LanternChangeSucc != null)
            instance.LanternChangeSucc(index);
    }

    //喜庆
    public static void DoNewYearFire()
    {
        // Parameterless festive effect signal.
        if (instance.NewYearFire != null)
            instance.NewYearFire();
    }

    //绿色需求 宠物属性界面 刷新技能方案UI
    public static void DoRefreshPetSkillActiveUI(int type)
    {
        // The int type selects which skill scheme UI to refresh; handlers interpret the value.
        if(instance.RefreshPetSkillActiveUI != null)
        {
            instance.RefreshPetSkillActiveUI(type);
        }
    }

    //提灯基础
    public static void DoNewYearLantern(List<PBNewYearGift> lanterns)
    {
        // The lantern list is shared by reference with all handlers.
        if (instance.NewYearLantern != null)
            instance.NewYearLantern(lanterns);
    }

    //虎餐卡
    public static void DoNewTigerObtainSucc(int index)
    {
        // Index forwarded on the tiger card field, separate from the other index relays.
        if (instance.NewTigerObtainSucc != null)
            instance.NewTigerObtainSucc(index);
    }

    public delegate void OnFinishPetSkillActiveAnim();
    /// <summary>
    /// Completion signal for an animation; handlers that chain steps can continue from here.
    /// </summary>
    public static void DoFinishPetSkillActiveAnim()
    {
        if (instance.FinishPetSkillActiveAnim != null)
            instance.FinishPetSkillActiveAnim();
    }

    public delegate void OnChangeToSmallRing(PBRing ring);
    /// <summary>
    /// The PBRing object passes to every handler without being copied.
    /// </summary>
    public static void DoChangeToSmallRing(PBRing ring)
    {
        if(instance.ChangeToSmallRing != null)
        {
            instance.ChangeToSmallRing(ring);
        }
    }

    public static void DoRefreshMagicRing()
    {
        // Refresh signal with no ring data; handlers reread the state themselves.
        if (instance.RefreshMagicRing != null)
        {
            instance.RefreshMagicRing();
        }
    }

    public delegate void OnGemPutIn(CItem item);
    /// <summary>
    /// CItem is forwarded unchecked, so a null item reaches handlers.
    /// </summary>
    public static void DoGemPutIn(CItem item)
    {
        if (instance.GemPutIn != null)
        {
            instance.GemPutIn(item);
        }
    }

    //绿色需求 煞气之甲
    public static void DoPutInSpriteItem(int itemIndex, long itemID)
    {
        // The argument order here is index then long id, while DoRemoveFromSpriteItem takes long
        // id then slot. A call written for one relay cannot simply be reused for the other.
        if (instance.PutInSpriteItem != null)
        {
            instance.PutInSpriteItem(itemIndex, itemID);
        }
    }

    public static void DoRemoveFromSpriteItem(long itemID, int slot)
    {
        // id comes first here, then slot, which is the reverse of the put-in relay above.
        if (instance.RemoveFromSpriteItem != null)
        {
            instance.RemoveFromSpriteItem(itemID, slot);
        }
    }

    public static void DoTotemMergeSuccess(int itemID, int count)
    {
        // itemID and count are both ints in this fixed order.
        if (instance.TotemMergeSuccess != null)
        {
            instance.TotemMergeSuccess(itemID, count);
        }
    }

    public static void DoTotemElementUpdate(int type, int count)
    {
        // Element type and count are forwarded unchanged.
        if (instance.TotemElementUpdate != null)
        {
            instance.TotemElementUpdate(type, count);
        }
    }

    public static void DoTotemActiveSuccess()
    {
        // Success and failure are separate fields, so a view must subscribe to both to learn every
        // outcome.
        if (instance.TotemActiveSuccess != null)
        {
            instance.TotemActiveSuccess();
        }
    }

    public static void DoTotemActiveFailed()
    {
        // Failure has no payload, so handlers cannot tell why activation failed from this call
        // alone.
        if (instance.TotemActiveFailed != null)
        {
            instance.TotemActiveFailed();
        }
    }

    public static void DoRefreshTotemInfo(int totemID)
    {
        // Refreshes one totem by id; other totems are not signaled.
        if (instance.RefreshTotemInfo != null)
        {
            instance.RefreshTotemInfo(totemID);
        }
    }

    public static void DoRingBreakGemSuc()
    {
        // Gem-break success signal with no item data.
        if (instance.RingBreakGemSuc != null)
        {
            instance.RingBreakGemSuc();
        }
    }

    public static void DoUpdateSmallRing(PBRing ring, bool isCrt, int exp)
    {
        if (instance.UpdateSmallRing != null)
        {
            // Three values are passed in order: the ring, the isCrt flag and the exp amount, with
            // no checks on any of them.
            instance.UpdateSmallRing(ring, isCrt, exp);
        }
    }

    /// <summary>
    /// Declarations only. Each one fixes the parameter list a method needs in order to be added to
    /// a field of that delegate type.
    /// </summary>
    public delegate void OnAchiChanged(AchiDataClient data);
    public delegate void OnActivityChangeState(PlayerAttr attr);
    public delegate void OnActivityEnd(int activityID);
    public delegate void OnActivityStart(int activityID);
    public delegate void OnAlchemy(int money);
    public delegate void OnApplyUnion(int unionID, long gangID);
    public delegate void OnAutoBtnOpen(bool isOpen);
    /// <summary>
    /// Receives the award list when auto ride ends; auto ride start, declared next, carries
    /// nothing.
    /// </summary>
    public delegate void OnAutoRideEnd(List<S2CAuthurMapAward> awards);
    public delegate void OnAutoRideStart();
    public delegate void OnAwardFranchiseGain();
    public delegate void OnAwardVipGain(int lv);
    public delegate void OnBankBalance(int number);
    public delegate void OnBankDraw();
    public delegate void OnBattleStarAward(int battleId, List<PBAward> awardList);
    /// <summary>
    /// Four values, with the award list last; posStart, posEnd and direction are plain ints with no
    /// stated range.
    /// </summary>
    public delegate void OnBeginRoulette(int posStart, int posEnd, int direction, List<PBAward> list);
    public delegate void OnBindSuccess();
    public delegate void OnBtnEnable();
    public delegate void OnBuyGift();
    public delegate void OnBuyLotteryMarket(S2CAwardshopAward data);
    public delegate void OnBuySceneCount();
    public delegate void OnChangeGvgResData(S2CKingMaterialList data);
    public delegate void OnChangePointState(int status, float ratio, int diamond);
    public delegate void OnChangePwdSuccess();
    public delegate void OnChangeUnionMemberJob(long gangID, int job);
    public delegate void OnChangeUnionUI(AllianceUIState state);
    public delegate void OnCharge360(string order);
    public delegate void OnChargeAwardGain(long activityId, string itemCode, int itemNum);
    public delegate void OnChargeAwardQuery(List<S2CActivityItemQueryResult> results);
    public delegate void OnChargeOrder(string order);
    public delegate void OnChatString(int channal, string str, int color);
    public delegate void OnCheatCatch();
    /// <summary>
    /// Takes a long time and an int interval, two different numeric widths, so a subscriber must
    /// match them exactly.
    /// </summary>
    public delegate void OnCheatCheck(long time, int intertime);
    public delegate void OnCheckAwardStatus(int number);
    public delegate void OnCheckGangSupportAward(S2CGangBattleSupportResult data);
    public delegate void OnChooseUnion(int unionID);
    public delegate void OnChooseUnionMember(long gangID);
    public delegate void OnCityChangeWing(PlayerAttr data);
    public delegate void OnCityPetChange(int PetID, int displayPet, long roleid);
    public delegate void OnCityStatueUpdate();
    public delegate void OnClearRole();
    public delegate void OnCloseFriendMenu();
    public delegate void OnCloseGodSoulDetail(int weaponID);
    public delegate void OnCompensationGain(long activityId, string itemCode, int itemNum);
    public delegate void OnCompensationQuery(List<S2CActivityItemQueryResult> results);
    public delegate void OnConditionUpdate();
    public delegate void OnConnectServerOk();
    public delegate void OnConstellationGet();
    public delegate void OnConstellationOpenStar(int id);
    /// <summary>
    /// Five ints in a row, so a mismatch in argument order would compile unnoticed.
    /// </summary>
    public delegate void OnConsumeStepInfo(int step, int rankIndex, int hastime, int btnStatus, int lastPoint);
    public delegate void OnControlMovePeople(bool flag);
    public delegate void OnConvoyDirectComplete();
    public delegate void OnConvoyLogs(List<PBConvoyLog> logs);
    public delegate void OnConvoyWrest();
    public delegate void OnCrystalEmbed(long eqipid, long iemid, int slot);
    public delegate void OnDailyAwardDraw(int type, List<PBAward> awards);
    public delegate void OnDailyCountReset();
    public delegate void OnDailyCountUpdate(DailyCountEnum dlcEnum);
    public delegate void OnDailyQuestAbandon(int questId);
    public delegate void OnDailyQuestAccepted(int questId);
    public delegate void OnDailyQuestFinishable(int questId);
    public delegate void OnDailyQuestFinished(int questId);
    public delegate void OnDailyQuestRefresh(int questId, int state, int level);
    public delegate void OnDataCountUpdate(DataCountEnum data);
    public delegate void OnDayCountReset();
    public delegate void OnDayCountUpdate(DayCountEnum daycount);
    public delegate void OnDisconnect();
    public delegate void OnDoCityEnterNotify();
    public delegate void OnDoCityEqip(long role_id, int body_id, int eqip_id);
    public delegate void OnDoCityHideNetPlayer(int iFlag);
    public delegate void OnDoCityQuit(long role_id);
    public delegate void OnDoCitySprite(long role_id, int sprite_id);
    public delegate void OnEarlyActivityDisplay(string content);
    public delegate void OnEarlyActivityDraw(int activityID);
    public delegate void OnEarlyActivityList(List<S2CEarlyActivityData> list);
    public delegate void OnEnchantPiece(int enchantPiece);
    public delegate void OnEnchantPower(int process, int enchantPower, int type);
    public delegate void OnEnchantRefineBatchEnd();
    public delegate void OnEnterHall();
    public delegate void OnEnterPVP();
    public delegate void OnEnterPVPAsync();
    public delegate void OnEnterPVPUIScene();
    public delegate void OnEnterPvStrideIntegral();
    public delegate void OnEnterPvStrideNoBattle();
    public delegate void OnEnterPvStrideRankBattle();
    public delegate void OnEnterPvsIntergralRoom();
    public delegate void OnEnterPvsRankRoom();
    public delegate void OnEnterStoreHouse(bool buff, int life, int room, int recovery);
    public delegate void OnEquipGhost(bool flag);
    public delegate void OnEquipPet(int PetID, int displayPet, long roleid);
    public delegate void OnEquipSoul(PlayerAttr player);
    public delegate void OnFairyDataUpdate(PBSpriteTrainingValue TrainingValue, bool isSaveResp);
    public delegate void OnFinishedChalleneg(int taskID);
    public delegate void OnFlowerAddFriend(PBFriend data);
    public delegate void OnFlowerPresentCheck();
    public delegate void OnFriendBroadCast();
    public delegate void OnGangAEnterShop();
    public delegate void OnGangApplyJoin();
    public delegate void OnGangBattleAward();
    public delegate void OnGangBattleBid(PBGangBattleTerritoryBid data);
    public delegate void OnGangBattleEnter();
    public delegate void OnGangBattleEnterNotify();
    public delegate void OnGangBattleFight();
    public delegate void OnGangBattleFightCountDown();
    public delegate void OnGangBattleKillOffPlayer(PBLong roleid);
    public delegate void OnGangBattlePlayerList(S2CGangBattlePlayerList list);
    public delegate void OnGangBattlePvpEnd();
    public delegate void OnGangBattleQuitNotify(long sesid);
    public delegate void OnGangBattleState(PlayerAttr player);
    public delegate void OnGangBattleSupport(PBGangBattleTerritorySupport data);
    public delegate void OnGangDonateSuccess();
    public delegate void OnGangEnterBuinding();
    public delegate void OnGangEnterContriBute();
    public delegate void OnGangEnterPray();
    public delegate void OnGangGet();
    public delegate void OnGangList();
    public delegate void OnGangMainBtnInfoRefresh();
    public delegate void OnGangMemberList();
    public delegate void OnGangMessageList();
    public delegate void OnGangMyrContriChange();
    public delegate void OnGangPraySuccess();
    public delegate void OnGangPveAward(S2CGangPveAward pveaward);
    public delegate void OnGangRefreshBasicInfo();
    public delegate void OnGangRefreshBuildingList();
    public delegate void OnGangRefreshDonateList();
    public delegate void OnGangRefreshMemberList();
    public delegate void OnGangRefreshPrayList();
    public delegate void OnGangRejectJoin();
    public delegate void OnGangShopCharge(int pos);
    public delegate void OnGangShopDataGet();
    public delegate void OnGangTerritoryChange(S2CGangBattleTerritory data);
    public delegate void OnGangTerritoryEnter(S2CGangBattleTerritoryList data);
    public delegate void OnGangTerritoryGetAward();
    public delegate void OnGangUpgradeBuilding(int buildingCategory);
    public delegate void OnGangUpgradeSkill(int skillid);
    public delegate void OnGemEmbed(long eqipid, long iemid, int slot);
    public delegate void OnGemMakeSlot(long itemid, int slot);
    public delegate void OnGemMerge();
    public delegate void OnGemResonance(S2CGemResonance grs);
    public delegate void OnGemResonanceCost(S2CGemResonanceCost cost);
    public delegate void OnGemUnLoad(long eqipid, int slot);
    public delegate void OnGet360ChargerOrder(string token, string orderid);
    public delegate void OnGetAuthurMapLog(List<S2CAuthurMapAward> awards);
    public delegate void OnGetAuthurMapSumLog(List<S2CAuthurMapAward> awards);
    public delegate void OnGetAwardSuccess(int step, int score);
    public delegate void OnGetDailyQuest();
    public delegate void OnGetFlowerPresent(S2CGrantFlowerList data);
    public delegate void OnGetFlowerRank(S2CRankListWithRoleData data);
    public delegate void OnGetGangCityTimeCountDown(int time);
    public delegate void OnGetGangSupportAward();
    public delegate void OnGetGift(S2CGiftGet data);
    /// <summary>
    /// goddessIDs and prices are separate lists; nothing in the signature ties their lengths
    /// together.
    /// </summary>
    public delegate void OnGetGoddessPrice(int durtion, List<int> goddessIDs, List<int> prices, int prayID);
    public delegate void OnGetGvgAuctionTime(S2CBidWnd data);
    public delegate void OnGetGvgResBid(S2CKingMaterialList data);
    public delegate void OnGetGvgResData(S2CKingMaterialList data);
    public delegate void OnGetRandomName(string name);
    public delegate void OnGetRouletteAward(int level);
    public delegate void OnGetRouletteLog(List<PBAward> list);
    public delegate void OnGetServerTimeStamp(int time);
    public delegate void OnGetSlotMachinePrice(S2CSlotMachinePrice data);
    public delegate void OnGetSlotMachineState(S2CSlotMachineStatus state);
    public delegate void OnGhostAccretaAward(S2CSoulPossess data);
    public delegate void OnGhostFastTameStop();
    public delegate void OnGhostHeritageSuccess(long srcID, long destID, int srcSoulID, int destSoulID);
    public delegate void OnGhostMerge();
    public delegate void OnGhostOperateSuccess();
    public delegate void OnGodPowerEquipUpdate();
    public delegate void OnGodPowerMerge(S2CGodPowerMergeMessage msg);
    /// <summary>
    /// Pairs a sequence of ints with an operation enum value.
    /// </summary>
    public delegate void OnGodPowerUpdate(List<int> Seq, ENUM_ANGEL_OPERATE op);
    public delegate void OnGodWeaponEnterScene(int sceneID);
    public delegate void OnGodWeaponHang(S2CGodWeaponHang gwh);
    public delegate void OnGoddessGetAwardSuccess();
    public delegate void OnGoddessPraySuccess(int goddessID);
    /// <summary>
    /// All five Hang delegates share the same seven-parameter list in the same order. Yet a handler
    /// for one can be passed where another type is expected only through a method group, not as a
    /// delegate instance, because the types differ.
    /// </summary>
    public delegate void OnHangAccelerate(int sceneid, int totalcount, int actioncount, int interval, int lefttime, List<PBHangAward> awards, List<PBMonsterCount> monster);
    public delegate void OnHangAction(int sceneid, int totalcount, int actioncount, int interval, int lefttime, List<PBHangAward> awards, List<PBMonsterCount> monster);
    public delegate void OnHangBegin(int sceneid, int totalcount, int actioncount, int interval, int lefttime, List<PBHangAward> awards, List<PBMonsterCount> monster);
    public delegate void OnHangCancel(int sceneid, int totalcount, int actioncount, int interval, int lefttime, List<PBHangAward> awards, List<PBMonsterCount> monster);
    public delegate void OnHangOfflineAction(int sceneid, int totalcount, int actioncount, int interval, int lefttime, List<PBHangAward> awards, List<PBMonsterCount> monster);
    /// <summary>
    /// The issuc flag is an int, not a bool, so handlers read it as a number.
    /// </summary>
    public delegate void OnHardening(int process, int issuc, List<PBAward> awards);
    public delegate void OnHeritageGhost(long itemID);
    /// <summary>
    /// Takes an E_COST_ACTIVE value instead of a bool.
    /// </summary>
    public delegate void OnHideMarketBtn(E_COST_ACTIVE active);
}
