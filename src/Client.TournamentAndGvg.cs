/*
 * Static dispatchers that relay client events to whatever handlers are registered on delegate
 * fields of the Client singleton: most methods read the singleton through
 * Singleton<Client>.instance, check the field for null and invoke it with their arguments
 * unchanged. The PvStride methods first write the received snapshot, current state, round order or
 * in-room flag into the static fields of PvStrideMgr, so that handlers and
 * PvStrideMgr.OnEnterPvStrideUI read the new values. The room enter and quit methods also call
 * PvStrideManager.DoRoomStateChange after they set bAtPvsRoom. The GVG resource change and bid
 * methods pass their data to GVGMgr.RefreshGvgResData before they notify. A few instance methods
 * use this instead of the singleton.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using net_protocol;

public partial class Client : Singleton<Client>
{
    /// <summary>
    /// Passes both counts through unchanged. As in every dispatcher below, the null test makes the
    /// call a silent no-op when no handler is subscribed; invoking a null delegate would throw
    /// NullReferenceException.
    /// </summary>
    public static void DoTLReSet(int less, int totle)
    {
        if (Singleton<Client>.instance.TLReSet != null)
        {
            Singleton<Client>.instance.TLReSet.Invoke(less, totle);
        }
    }

    public static void DoTLSell()
    {
        if (Singleton<Client>.instance.TLSell != null)
        {
            Singleton<Client>.instance.TLSell.Invoke();
        }
    }
    /// <summary>
    /// The quality number and the show flag reach handlers exactly as received. This method does no
    /// validation, so any range rules belong to the subscribers.
    /// </summary>
    public static void DoTameUpQuality(int num , bool bShow)
    {
        if (Singleton<Client>.instance.TameUpQuality != null)
        {
            Singleton<Client>.instance.TameUpQuality.Invoke(num, bShow);
        }
    }

    /// <summary>
    /// Hands the whole S2CGemResonance message object to handlers. It passes the same reference, so
    /// a handler that mutates it changes what any later handler sees.
    /// </summary>
    public static void DoGemResonance(S2CGemResonance grs)
    {
        if (Singleton<Client>.instance.GemResonance != null)
        {
            Singleton<Client>.instance.GemResonance.Invoke( grs );
        }
    }
    public static void DoGemResonanceCost(S2CGemResonanceCost cost)
    {
        if (Singleton<Client>.instance.GemResonanceCost != null)
        {
            Singleton<Client>.instance.GemResonanceCost.Invoke(cost);
        }
    }
    /// <summary>
    /// Forwards the PlayerAttr reference without checking it for null, so handlers must accept
    /// whatever the caller passes.
    /// </summary>
    public static void DoUpdateOccupation(PlayerAttr player)
    {
        if (Singleton<Client>.instance.UpdateOccupation != null)
        {
            Singleton<Client>.instance.UpdateOccupation.Invoke(player);
        }
    }
    /// <summary>
    /// The send-list message is only relayed. This class stores none of its content, so a handler
    /// that needs it later must keep its own reference.
    /// </summary>
    public static void DoKakaoInviteInit(S2CKoreaSnsSendList data)
    {
        if(Singleton<Client>.instance.KakaoInviteInit != null)
        {
            Singleton<Client>.instance.KakaoInviteInit.Invoke(data);
        }
    }
    public static void DoKakaoInviteAward(S2CKoreaSnsAward data)
    {
        if (Singleton<Client>.instance.KakaoInviteAward != null)
        {
            Singleton<Client>.instance.KakaoInviteAward.Invoke(data);
        }
    }

    /// <summary>
    /// A parameterless notification. Handlers run in the order they were added to the delegate's
    /// invocation list.
    /// </summary>
    public static void DoClearRole()
    {
        if (Singleton<Client>.instance.ClearRole != null)
        {
            Singleton<Client>.instance.ClearRole.Invoke();
        }
    }

    // 魔器拖动
    public static void DoMagicItemDrag()
    {
        if (Singleton<Client>.instance.MagicItemDrag != null)
        {
            Singleton<Client>.instance.MagicItemDrag.Invoke();
        }
    }

    // 魔器开启
    public static void DoMagicBoxOpen()
    {
        if (Singleton<Client>.instance.MagicBoxOpen != null)
        {
            Singleton<Client>.instance.MagicBoxOpen.Invoke();
        }
    }

    /// <summary>
    /// Same pattern as the two magic-box dispatchers above, with no arguments and no state change
    /// in this class.
    /// </summary>
    public static void DoMagicBoxAdd()
    {
        if (Singleton<Client>.instance.MagicBoxAdd!= null)
        {
            Singleton<Client>.instance.MagicBoxAdd.Invoke();
        }
    }

    public static void DoMagicBoxCompose()
    {
        if (Singleton<Client>.instance.MagicBoxCompose != null)
        {
            Singleton<Client>.instance.MagicBoxCompose.Invoke();
        }
    }

    public static void DoRefreshWeaponUI()
    {
        if (Singleton<Client>.instance.RefreshWeaponUI != null)
        {
            Singleton<Client>.instance.RefreshWeaponUI.Invoke();
        }
    }

    /// <summary>
    /// The scene id is forwarded as a plain int. Nothing here checks that it names a known scene.
    /// </summary>
    public static void DoGodWeaponEnterScene(int sceneId)
    {
        if (Singleton<Client>.instance.GodWeaponEnterScene!= null)
        {
            Singleton<Client>.instance.GodWeaponEnterScene.Invoke(sceneId);
        }
    }

    public static void DoGodWeaponHang(S2CGodWeaponHang gwh)
    {
        if (Singleton<Client>.instance.GodWeaponHang != null)
        {
            Singleton<Client>.instance.GodWeaponHang.Invoke( gwh );
        }
    }

    /// <summary>
    /// Subscribers receive the weapon id, which lets them decide whether the detail view they own
    /// is the one to close.
    /// </summary>
    public static void DoCloseGodSoulDetail(int weaponID)
    {
        if (Singleton<Client>.instance.CloseGodSoulDetail != null)
        {
            Singleton<Client>.instance.CloseGodSoulDetail.Invoke(weaponID);
        }
    }
    /// <summary>
    /// The list reference is forwarded as is. An empty or null list reaches the handlers unchanged.
    /// </summary>
    public static void DoGetEarlyActivityList(List<S2CEarlyActivityData> list)
    {
        if (Singleton<Client>.instance.EarlyActivityList != null)
        {
            Singleton<Client>.instance.EarlyActivityList.Invoke(list);
        }
    }
    public static void DoEarlyActivityDraw(int activityID)
    {
        if (Singleton<Client>.instance.EarlyActivityDraw != null)
        {
            Singleton<Client>.instance.EarlyActivityDraw.Invoke(activityID);
        }
    }

    public static void DoEarlyActivityDisplay(string content)
    {
        if (Singleton<Client>.instance.EarlyActivityDisplay != null)
        {
            Singleton<Client>.instance.EarlyActivityDisplay.Invoke(content);
        }
    }

	/// <summary>
	/// Carries both the GiftInfoTypes value and the content string, so one handler can branch on
	/// the type while using the same text.
	/// </summary>
	public static void DoOpenGiftInfo(GiftInfoTypes giftType, string content)
    {
		if(Singleton<Client>.instance.OpenGiftInfo != null)
		{
			Singleton<Client>.instance.OpenGiftInfo.Invoke(giftType, content);
		}
	}

    /// <summary>
    /// A null message returns before any PvStrideMgr field is touched, so the previous snapshot and
    /// state stay in place and no handler runs.
    /// </summary>
    public static void DoEnterPvStrideNoBattle(WorldS2CLockUIData data)
    {
        if (data == null)
            return;
        // The snapshot and state are stored before OnEnterPvStrideUI and before the handlers run,
        // so both read the NoBattle data that just arrived.
        PvStrideMgr.Pvs_NoBattle_Data = data;
        PvStrideMgr.CurPvsState = PVS_State.Pvs_NoBattle;
        PvStrideMgr.OnEnterPvStrideUI();
        if (Singleton<Client>.instance.EnterPvStrideNoBattle != null)
        {
            Singleton<Client>.instance.EnterPvStrideNoBattle.Invoke();
        }
    }

    /// <summary>
    /// Mirrors the no-battle entry for the integral phase: null input is ignored, otherwise the
    /// data, state, UI entry and notification follow in that order.
    /// </summary>
    public static void DoEnterPvStrideIntegral(WorldS2CScoreUIData data)
    {
        if (data == null)
            return;
        PvStrideMgr.Pvs_IntegralBattleData = data;
        PvStrideMgr.CurPvsState = PVS_State.Pvs_IntegralBattle;
        PvStrideMgr.OnEnterPvStrideUI();
        if (Singleton<Client>.instance.EnterPvStrideIntegral != null)
        {
            Singleton<Client>.instance.EnterPvStrideIntegral.Invoke();
        }
    }

    /// <summary>
    /// Maps data.state to a rank phase: 2 selects Pvs_RankBattle and 3 selects Pvs_FinalBattle. Any
    /// other value leaves CurPvsState as it was, although the snapshot and round order are still
    /// overwritten. Example: state 3 with curr_order 1 gives Pvs_FinalBattle with order
    /// (PvS_BattOrder)1.
    /// </summary>
    public static void DoEnterPvStrideRankBattle(WorldS2CRankingUIData data)
    {
        if (data == null)
            return;
        PvStrideMgr.Pvs_RankBattleData = data;
        if (data.state == 2)
            PvStrideMgr.CurPvsState = PVS_State.Pvs_RankBattle;
        if (data.state == 3)
            PvStrideMgr.CurPvsState = PVS_State.Pvs_FinalBattle;

        // The int is cast to the enum without a range check, so a value the enum does not declare
        // is still stored as is.
        PvStrideMgr.CurPvsRankBattOrder = (PvS_BattOrder)data.curr_order;
        PvStrideMgr.OnEnterPvStrideUI();
        if (Singleton<Client>.instance.EnterPvStrideRankBattle != null)
        {
            Singleton<Client>.instance.EnterPvStrideRankBattle.Invoke();
        }
    }

    /// <summary>
    /// Only notifies. It does not reset CurPvsState, bAtPvsRoom or any snapshot, so those keep
    /// their last values after quitting.
    /// </summary>
    public static void DoQuitPvStride()
    {
        if (Singleton<Client>.instance.QuitPvStride != null)
        {
            Singleton<Client>.instance.QuitPvStride.Invoke();
        }
    }

    /// <summary>
    /// The incoming state is cast straight to PVS_State, and each case copies only the sub-message
    /// that matches it. If the value matches none of the four cases, CurPvsState changes but no
    /// snapshot or flag is updated, and handlers are still notified.
    /// </summary>
    public static void DoPvStrideStateChange(WorldS2CChangeUIData data)
    {
        if (data == null)
            return;
        PvStrideMgr.CurPvsState = (PVS_State)data.state;
        switch (PvStrideMgr.CurPvsState)
        {
            // Entering either non-ranking phase always clears bAtPvsRoom, because a room from an
            // earlier phase no longer applies.
            case PVS_State.Pvs_NoBattle:
                PvStrideMgr.Pvs_NoBattle_Data = data.lock_data;
                PvStrideMgr.bAtPvsRoom = false;
                break;

            case PVS_State.Pvs_IntegralBattle:
                PvStrideMgr.Pvs_IntegralBattleData = data.score_data;
                PvStrideMgr.bAtPvsRoom = false;
                break;

            // Requires ranking_data to be present for this state, because its curr_order is read
            // directly.
            case PVS_State.Pvs_RankBattle:
                PvStrideMgr.Pvs_RankBattleData = data.ranking_data;
                // The old order is compared before it is overwritten. Example: stored order 1 and
                // incoming 2 clears bAtPvsRoom; stored 2 and incoming 2 leaves it as is. The
                // player keeps room status only within the same round.
                if ((int)PvStrideMgr.CurPvsRankBattOrder != data.ranking_data.curr_order)
                    PvStrideMgr.bAtPvsRoom = false;
                PvStrideMgr.CurPvsRankBattOrder = (PvS_BattOrder)data.ranking_data.curr_order;
                break;

            // The final phase uses the same ranking snapshot and the same round-change rule as the
            // ranking phase.
            case PVS_State.Pvs_FinalBattle:
                PvStrideMgr.Pvs_RankBattleData = data.ranking_data;
                if ((int)PvStrideMgr.CurPvsRankBattOrder != data.ranking_data.curr_order)
                    PvStrideMgr.bAtPvsRoom = false;
                PvStrideMgr.CurPvsRankBattOrder = (PvS_BattOrder)data.ranking_data.curr_order;
                break;
        }

        if (Singleton<Client>.instance.PvStrideStateChange != null)
        {
            Singleton<Client>.instance.PvStrideStateChange.Invoke();
        }
    }

    /// <summary>
    /// Sets the in-room flag and the room type before DoRoomStateChange, so that call sees the room
    /// that was just entered. The type int is cast without a range check.
    /// </summary>
    public static void DoEnterPvsIntergralRoom(int type)
    {
        PvStrideMgr.bAtPvsRoom = true;
        PvStrideMgr.CurPvsType = (PvS_Type)type;
        PvStrideManager.DoRoomStateChange();

        if (Singleton<Client>.instance.EnterPvsIntergralRoom != null)
        {
            Singleton<Client>.instance.EnterPvsIntergralRoom.Invoke();
        }
    }

    /// <summary>
    /// The flag is cleared before DoRoomStateChange so the manager reacts to the exit. CurPvsType
    /// is left at its last value.
    /// </summary>
    public static void DoQuitPvsIntergralRoom()
    {
        PvStrideMgr.bAtPvsRoom = false;
        PvStrideManager.DoRoomStateChange();
        if (Singleton<Client>.instance.QuitPvsIntergralRoom != null)
        {
            Singleton<Client>.instance.QuitPvsIntergralRoom.Invoke();
        }
    }

    /// <summary>
    /// A null roster is ignored entirely. Otherwise the roster is stored first, so
    /// DoRoomStateChange and the handlers can read the players of the room just entered.
    /// </summary>
    public static void DoEnterPvsRankRoom(WorldS2CRankingReady data)
    {
        if (data == null)
            return;
        PvStrideMgr.PvsRankRoomPlayers = data;
        PvStrideMgr.bAtPvsRoom = true;
        PvStrideManager.DoRoomStateChange();
        if (Singleton<Client>.instance.EnterPvsRankRoom != null)
        {
            Singleton<Client>.instance.EnterPvsRankRoom.Invoke();
        }
    }

    /// <summary>
    /// Same exit sequence as the integral room: clear the flag, let the manager react, then notify.
    /// </summary>
    public static void DoQuitPvsRankRoom()
    {
        PvStrideMgr.bAtPvsRoom = false;
        PvStrideManager.DoRoomStateChange();
        if (Singleton<Client>.instance.QuitPvsRankRoom != null)
        {
            Singleton<Client>.instance.QuitPvsRankRoom.Invoke();
        }
    }

    /// <summary>
    /// Applies the same state mapping as DoEnterPvStrideRankBattle but does not call
    /// OnEnterPvStrideUI. It also clears bAtPvsRoom when the round order changes, before the new
    /// order is stored.
    /// </summary>
    public static void DoPvsRankOrderChange(WorldS2CRankingUIData data)
    {
        if (data == null)
            return;
        PvStrideMgr.Pvs_RankBattleData = data;
        if (data.state == 2)
            PvStrideMgr.CurPvsState = PVS_State.Pvs_RankBattle;
        if (data.state == 3)
            PvStrideMgr.CurPvsState = PVS_State.Pvs_FinalBattle;

        // This comparison must run before the assignment below, because after that line the stored
        // order always equals the incoming one.
        if ((int)PvStrideMgr.CurPvsRankBattOrder != data.curr_order)
            PvStrideMgr.bAtPvsRoom = false;
        PvStrideMgr.CurPvsRankBattOrder = (PvS_BattOrder)data.curr_order;
        if (Singleton<Client>.instance.PvsRankOrderChange != null)
        {
            Singleton<Client>.instance.PvsRankOrderChange.Invoke();
        }
    }

    /// <summary>
    /// The count is forwarded without being stored anywhere in PvStrideMgr.
    /// </summary>
    public static void DoRefreshNoBattleUI(int count)
    {
        if (Singleton<Client>.instance.RefreshNoBattleUI != null)
        {
            Singleton<Client>.instance.RefreshNoBattleUI.Invoke(count);
        }
    }

    public static void DoHeritageGhost(Int64 itemID)
    {
        if (Singleton<Client>.instance.HeritageGhost != null)
        {
            Singleton<Client>.instance.HeritageGhost.Invoke(itemID);
        }
    }

    /// <summary>
    /// Both item ids and both soul ids are relayed positionally, so handlers depend on the
    /// source-then-destination order.
    /// </summary>
    public static void DoGhostHeritageSuccess(Int64 srcID, Int64 destID, int srcSoulID, int destSoulID)
    {
        if (Singleton<Client>.instance.GhostHeritageSuccess != null)
        {
            Singleton<Client>.instance.GhostHeritageSuccess.Invoke(srcID, destID, srcSoulID, destSoulID);
        }
    }

    public static void DoPvSRankList()
    {
        if (Singleton<Client>.instance.PvSRankList != null)
        {
            Singleton<Client>.instance.PvSRankList.Invoke();
        }
    }
    public static void DoPvSRankConfig()
    {
        if (Singleton<Client>.instance.PvSRankConfig != null)
        {
            Singleton<Client>.instance.PvSRankConfig.Invoke();
        }
    }
    public static void DoResonanceLevel()
    {
        if (Singleton<Client>.instance.ResonanceLevel != null)
        {
            Singleton<Client>.instance.ResonanceLevel.Invoke();
        }
    }
    /// <summary>
    /// Five ints are relayed positionally in the order step, rank index, hastime, button status,
    /// last point. Reordering the parameters would silently break handlers.
    /// </summary>
    public static void DoConsumeStepInfo(int step, int rankIndex, int hastime, int btnStatus, int lastPoint)
    {
        if (Singleton<Client>.instance.ConsumeStepInfo != null)
        {
            Singleton<Client>.instance.ConsumeStepInfo.Invoke(step, rankIndex, hastime, btnStatus, lastPoint);
        }
    }
    /// <summary>
    /// The float ratio is passed through without rounding or clamping.
    /// </summary>
    public static void DoChangePointState(int status, float ratio, int diamond)
    {
        if (Singleton<Client>.instance.ChangePointState != null)
        {
            Singleton<Client>.instance.ChangePointState.Invoke(status, ratio, diamond);
        }
    }
    public static void DoGetAwardSuccess(int step, int score)
    {
        if (Singleton<Client>.instance.GetAwardSuccess != null)
        {
            Singleton<Client>.instance.GetAwardSuccess.Invoke(step, score);
        }
    }
    /// <summary>
    /// Replaces the stored roster when another player joins. Unlike DoEnterPvsRankRoom, it does not
    /// touch bAtPvsRoom or call DoRoomStateChange.
    /// </summary>
    public static void DoPlayerEnterPvsRoom(WorldS2CRankingReady data)
    {
        if (data == null)
            return;

        PvStrideMgr.PvsRankRoomPlayers = data;
        if (Singleton<Client>.instance.PlayerEnterPvsRoom != null)
        {
            Singleton<Client>.instance.PlayerEnterPvsRoom.Invoke();
        }
    }
    /// <summary>
    /// No roster update happens here, so PvsRankRoomPlayers keeps its last value until a new roster
    /// arrives.
    /// </summary>
    public static void DoPlayerLeavePvsRoom()
    {
        if (Singleton<Client>.instance.PlayerLeavePvsRoom != null)
        {
            Singleton<Client>.instance.PlayerLeavePvsRoom.Invoke();
        }
    }
    /// <summary>
    /// A null ranking is ignored. Otherwise the current state picks the target: Pvs_IntegralBattle
    /// writes into the integral snapshot, and every other state writes into the rank snapshot.
    /// </summary>
    public static void DoRefreshPvsScoreRankData(WorldS2CRank data)
    {
        if (data == null)
            return;
        if (PvStrideMgr.CurPvsState == PVS_State.Pvs_IntegralBattle)
        {
            // When the chosen snapshot is null, the ranking is dropped, yet the handlers below are
            // still notified.
            if (PvStrideMgr.Pvs_IntegralBattleData != null)
                PvStrideMgr.Pvs_IntegralBattleData.score_rank = data;
        } else
        {
            if (PvStrideMgr.Pvs_RankBattleData != null)
                PvStrideMgr.Pvs_RankBattleData.score_rank = data;
        }

        if (Singleton<Client>.instance.RefreshPvsScoreRankData != null)
        {
            Singleton<Client>.instance.RefreshPvsScoreRankData.Invoke();
        }
    }

    public static void DoCheckGangSupportAward(S2CGangBattleSupportResult data)
    {
        if (Singleton<Client>.instance.CheckGangSupportAward != null)
        {
            Singleton<Client>.instance.CheckGangSupportAward.Invoke(data);
        }
    }

    public static void DoObtainConvoyAwardSuccess(string award)
    {
        if (Singleton<Client>.instance.ObtainConvoyAwardSuccess != null)
        {
            Singleton<Client>.instance.ObtainConvoyAwardSuccess.Invoke(award);
        }
    }

    /// <summary>
    /// The whole player list goes to handlers as one reference; this class keeps no copy.
    /// </summary>
    public static void DoRefreshConvoyPlayer(List<PBConvoyPlayer> players)
    {
        if (Singleton<Client>.instance.RefreshConvoyPlayer != null)
        {
            Singleton<Client>.instance.RefreshConvoyPlayer.Invoke(players);
        }
    }

    public static void DoRefreshMySelfConvoy(PBConvoyPlayer player)
    {
        if (Singleton<Client>.instance.RefreshMySelfConvoy != null)
        {
            Singleton<Client>.instance.RefreshMySelfConvoy.Invoke(player);
        }
    }

    public static void DoReplaceFirstPeople(PBConvoyPlayer player)
    {
        if (Singleton<Client>.instance.ReplaceFirstPeople != null)
        {
            Singleton<Client>.instance.ReplaceFirstPeople.Invoke(player);
        }
    }

    /// <summary>
    /// The bool is forwarded unchanged. Its meaning is left to the subscribers.
    /// </summary>
    public static void DoControlMovePeople(bool flag)
    {
        if (Singleton<Client>.instance.ControlMovePeople != null)
        {
            Singleton<Client>.instance.ControlMovePeople.Invoke(flag);
        }
    }

    public static void DoConvoyLogs(List<PBConvoyLog> logs)
    {
        if (Singleton<Client>.instance.ConvoyLogs != null)
        {
            Singleton<Client>.instance.ConvoyLogs.Invoke(logs);
        }
    }

    public static void DoConvoyWrest()
    {
        if (Singleton<Client>.instance.ConvoyWrest != null)
        {
            Singleton<Client>.instance.ConvoyWrest.Invoke();
        }
    }

    public static void DoMonthCardAward()
    {
        if (Singleton<Client>.instance.MonthCardAward != null)
        {
            Singleton<Client>.instance.MonthCardAward.Invoke();
        }
    }

    public static void DoConvoyDirectComplete()
    {
        if (Singleton<Client>.instance.ConvoyDirectComplete != null)
        {
            Singleton<Client>.instance.ConvoyDirectComplete.Invoke();
        }
    }

    /// <summary>
    /// Role id and title are both Int64 and passed positionally, so swapping them would compile
    /// without error.
    /// </summary>
    public static void DoPlayerTitleChange(Int64 roleid, Int64 title)
    {
        if (Singleton<Client>.instance.PlayerTitleChange != null)
        {
            Singleton<Client>.instance.PlayerTitleChange.Invoke(roleid, title);
        }
    }

    /// <summary>
    /// The null check reads through instance, while the call goes through Instance.
    /// </summary>
    public static void DoPopGmBtn()
    {
        if (Singleton<Client>.instance.PopGmBtn != null)
        {
            Singleton<Client>.Instance.PopGmBtn.Invoke();
        }
    }
    /// <summary>
    /// The message is queued before the null check, so it is kept even when no handler is
    /// registered and waits in GmMailMsgQueue for a later consumer. The handler gets no argument
    /// and is expected to read the queue.
    /// </summary>
    public static void DoPopGmMailBtn(string msg)
    {
        GmMailMsgQueue.Enqueue(msg);
        if (Singleton<Client>.instance.PopGmMailBtn != null)
        {
            Singleton<Client>.Instance.PopGmMailBtn.Invoke();
        }
    }

    public static void DoUsedMoonCard()
    {
        if (Singleton<Client>.instance.UsedMoonCard != null)
        {
            Singleton<Client>.instance.UsedMoonCard.Invoke();
        }
    }

    /// <summary>
    /// The two lists are forwarded side by side. This method does not check that goddessIDs and
    /// prices have the same length.
    /// </summary>
    public static void DoGetGoddessPrice(int durtion,List<int> goddessIDs,List<int> prices, int prayID)
    {
        if (Singleton<Client>.instance.GetGoddessPrice != null)
        {
            Singleton<Client>.instance.GetGoddessPrice.Invoke(durtion, goddessIDs,prices, prayID);
        }
    }

     public static void DoGoddessPraySuccess(int goddessID)
    {
        if (Singleton<Client>.instance.GoddessPraySuccess != null)
        {
            Singleton<Client>.instance.GoddessPraySuccess.Invoke(goddessID);
        }
    }

    public static void DoObtainGoddessAwardSuccess(int goddessID,int dayNum)
    {
        if (Singleton<Client>.instance.ObtainGoddessAwardSuccess != null)
        {
            Singleton<Client>.instance.ObtainGoddessAwardSuccess.Invoke(goddessID,dayNum);
        }
    }

    /// <summary>
    /// Relays the PlayerAttr of the player whose wing changed, without storing it here.
    /// </summary>
    public static void DoCityChangeWing(PlayerAttr data)
    {
        if (Singleton<Client>.instance.CityChangeWing != null)
        {
            Singleton<Client>.instance.CityChangeWing.Invoke(data);
        }
    }

    /// <summary>
    /// The selection dispatchers for angel, crystal and pet each forward a single int id to their
    /// own delegate. The merge UI logic lives in the subscribers.
    /// </summary>
    public static void DoSelectAngelForMerge(int godID)
    {
        if (Singleton<Client>.instance.SelectAngelForMerge != null)
        {
            Singleton<Client>.instance.SelectAngelForMerge.Invoke(godID);
        }
    }

    public static void DoSelectCrystalForMerge(int stoneID)
    {
        if (Singleton<Client>.instance.SelectCrystalForMerge != null)
        {
            Singleton<Client>.instance.SelectCrystalForMerge.Invoke(stoneID);
        }
    }

    public static void DoSelectPetItem(int petID)
    {
        if (Singleton<Client>.instance.SelectPetItem != null)
        {
            Singleton<Client>.instance.SelectPetItem.Invoke(petID);
        }
    }

    public static void DoCityStatueUpdate()
    {
        if (Singleton<Client>.instance.CityStatueUpdate != null)
        {
            Singleton<Client>.instance.CityStatueUpdate.Invoke();
        }
    }

    /// <summary>
    /// The content is cached in giftInfo before notifying, so code that runs later, including code
    /// with no subscription, can read the last received text.
    /// </summary>
    public static void DoGiftInfoReceive(string content)
    {
        Singleton<Client>.instance.giftInfo = content;
        if (Singleton<Client>.instance.GiftInfoContentReceive != null)
        {
            Singleton<Client>.instance.GiftInfoContentReceive.Invoke(content);
        }
    }
    public static void DoGoddessGetAwardSuccess()
    {
        if (Singleton<Client>.instance.GoddessGetAwardSuccess != null)
        {
            Singleton<Client>.instance.GoddessGetAwardSuccess.Invoke();
        }
    }
    public static void DoPlayFight()
    {
        if (Singleton<Client>.instance.PlayFight != null)
        {
            Singleton<Client>.instance.PlayFight.Invoke();
        }
    }
    /// <summary>
    /// The countdown value is forwarded as received. Handlers do the ticking and formatting.
    /// </summary>
    public static void DoGetGangCityTimeCountDown(int time)
    {
        if (Singleton<Client>.instance.GetGangCityTimeCountDown != null) {
            Singleton<Client>.instance.GetGangCityTimeCountDown.Invoke(time);
        }
    }
    /// <summary>
    /// Start position, end position, direction and the award list are passed in that fixed order.
    /// </summary>
    public static void DoBeginRoulette(int posStart,int posEnd,int direction,List<PBAward> list)
    {
        if (Singleton<Client>.instance.BeginRoulette != null) {
            Singleton<Client>.instance.BeginRoulette.Invoke(posStart,posEnd,direction, list);
        }
    }
    /// <summary>
    /// Position, free count, cost and play count are relayed as ints together with the roulette
    /// list. Nothing here checks them against each other.
    /// </summary>
    public static void DoShowRouletteItem(int pos,int freeCount, int cost,int playCount, List<S2CRoulette> list)
    {
        if (Singleton<Client>.instance.ShowRouletteItem != null) {
            Singleton<Client>.instance.ShowRouletteItem.Invoke(pos, freeCount,cost,playCount, list);
        }
    }
    public static void DoUpdateRouletteScore()
    {
        if (Singleton<Client>.instance.UpdateRouletteScore != null) {
            Singleton<Client>.instance.UpdateRouletteScore.Invoke();
        }
    }
    public static void DoGetRouletteLog(List<net_protocol.PBAward> list)
    {
        if (Singleton<Client>.instance.GetRouletteLog != null) {
            Singleton<Client>.instance.GetRouletteLog.Invoke(list);
        }
    }
    /// <summary>
    /// The tip text is forwarded unchanged.
    /// </summary>
    public static void DoRouletteAwardMessage(string tips)
    {
        if (Singleton<Client>.instance.RouletteAwardMessage != null) {
            Singleton<Client>.instance.RouletteAwardMessage.Invoke(tips);
        }
    }
    public static void DoShowRouletteAward(List<S2CRouletteLevelAwards> list)
    {
        if (Singleton<Client>.instance.ShowRouletteAward != null) {
            Singleton<Client>.instance.ShowRouletteAward.Invoke(list);
        }
    }
    public static void DoGetRouletteAward(int level)
    {
        if (Singleton<Client>.instance.GetRouletteAward != null)
        {
            Singleton<Client>.instance.GetRouletteAward.Invoke(level);
        }
    }
    /// <summary>
    /// An instance method, unlike most here: it reads the CheatCheck field of the Client it is
    /// called on, so callers need a reference to that object.
    /// </summary>
    public void DoCheatCheck(Int64 time, int intertime)
    {
        if (this.CheatCheck != null)
        {
            this.CheatCheck.Invoke(time, intertime);
        }
    }
    /// <summary>
    /// Instance method with no arguments; it notifies only the handlers registered on this object.
    /// </summary>
    public void DoCheatCatch()
    {
        if (this.CheatCatch != null)
        {
            this.CheatCatch.Invoke();
        }
    }
    /// <summary>
    /// Grid id, direction and the result string are relayed together in one call.
    /// </summary>
    public static void DoRouletteResult(int gridID, int direction, string result)
    {
        if(Singleton<Client>.instance.RouletteResult != null)
        {
            Singleton<Client>.instance.RouletteResult.Invoke(gridID, direction, result);
        }
    }
    /// <summary>
    /// Calling the delegate directly is equivalent to Invoke. The null test still guards against an
    /// empty invocation list.
    /// </summary>
    public void DoEnchantRefineBatchEnd()
    {
        if(EnchantRefineBatchEnd != null)
        {
            EnchantRefineBatchEnd();
        }
    }
    /// <summary>
    /// Passes the token and the order id, in that order, to the handlers registered on this
    /// instance.
    /// </summary>
    public void DoReceive360ChargerOrder(string token, string orderid)
    {
         if (Get360ChargerOrderid != null)
         {
             Get360ChargerOrderid(token, orderid);
         }
    }
    public static void DoUpdateUnionMoney()
    {
        if (Singleton<Client>.instance.UpdateUnionMoney != null)
        { 
            Singleton<Client>.instance.UpdateUnionMoney.Invoke();
        }
    }
    public static void DoOpenKingLand()
    {
        if (Singleton<Client>.instance.OpenKingLand != null)
        {
            Singleton<Client>.instance.OpenKingLand.Invoke();
        }
    }
    public static void DoOpenKingList()
    {
        if (Singleton<Client>.instance.OpenKingList != null)
        {
            Singleton<Client>.instance.OpenKingList.Invoke();
        }
    }
    public static void DoChooseUnion(int unionID)
    {
        if (Singleton<Client>.instance.ChooseUnion != null)
        {
            Singleton<Client>.instance.ChooseUnion.Invoke(unionID);
        }
    }
    /// <summary>
    /// The union id is an int and the gang id a long, both forwarded unchanged.
    /// </summary>
    public static void DoApplyUnion(int unionID, long gangID)
    {
        if (Singleton<Client>.instance.ApplyUnion != null)
        {
            Singleton<Client>.instance.ApplyUnion.Invoke(unionID, gangID);
        }
    }
    public static void DoUnionDonate()
    {
        if (Singleton<Client>.instance.UnionDonate != null)
        {
            Singleton<Client>.instance.UnionDonate.Invoke();
        }
    }
    public static void DoChooseUnionMember(long gangID)
    {
        if (Singleton<Client>.instance.ChooseUnionMember != null)
        {
            Singleton<Client>.instance.ChooseUnionMember.Invoke(gangID);
        }
    }
    public static void DoKingUnionShopCharge(int itemID)
    {
        if (Singleton<Client>.instance.KingUnionShopCharge != null)
        {
            Singleton<Client>.instance.KingUnionShopCharge.Invoke(itemID);
        }
    }
    public static void DoKingUnionShopGetData()
    {
        if (Singleton<Client>.instance.KingUnionShopGetData != null)
        {
            Singleton<Client>.instance.KingUnionShopGetData.Invoke();
        }
    }
    public static void DoShowKingShopFlush()
    {
        if (Singleton<Client>.instance.KingShopFlush != null)
        {
            Singleton<Client>.instance.KingShopFlush.Invoke();
        }
    }
    public static void DoKingPrestigeChange()
    {
        if (Singleton<Client>.instance.KingPrestigeChange != null)
        {
            Singleton<Client>.instance.KingPrestigeChange.Invoke();
        }
    }
    public static void DoRefreshKingUnionApply()
    {
        if (Singleton<Client>.instance.RefreshKingUnionApply != null)
        {
            Singleton<Client>.instance.RefreshKingUnionApply.Invoke();
        }
    }
    public static void DoRefreshKingUnionMember()
    {
        if (Singleton<Client>.instance.RefreshKingUnionMember != null)
        {
            Singleton<Client>.instance.RefreshKingUnionMember.Invoke();
        }
    }
    public static void DoRefreshUnionInfo(int unionID)
    {
        if (Singleton<Client>.instance.RefreshUnionInfo != null)
        {
            Singleton<Client>.instance.RefreshUnionInfo.Invoke(unionID);
        }
    }
    /// <summary>
    /// The gang id and the new job value are relayed. Any rule about which jobs are allowed belongs
    /// to the handlers.
    /// </summary>
    public static void DoChangeUnionMemberJob(long gangID, int job)
    {
        if (Singleton<Client>.instance.ChangeUnionMemberJob != null)
        {
            Singleton<Client>.instance.ChangeUnionMemberJob.Invoke(gangID, job);
        }
    }
    public static void DoRefreshUnionList()
    {
        if (Singleton<Client>.instance.RefreshUnionList != null)
        {
            Singleton<Client>.instance.RefreshUnionList.Invoke();
        }
    }
    /// <summary>
    /// The AllianceUIState value tells handlers which union view to show. This class keeps no copy
    /// of it.
    /// </summary>
    public static void DoChangeUnionUI(AllianceUIState state)
    {
        if (Singleton<Client>.instance.ChangeUnionUI != null)
        {
            Singleton<Client>.instance.ChangeUnionUI.Invoke(state);
        }
    }
    public static void DoUpdateUnionIntro()
    {
        if (Singleton<Client>.instance.UpdateUnionIntro != null)
        {
            Singleton<Client>.instance.UpdateUnionIntro.Invoke();
        }
    }
    /// <summary>
    /// Unlike the change and bid dispatchers below, this one only relays and does not call
    /// GVGMgr.RefreshGvgResData.
    /// </summary>
    public static void DoGetGvgResData(S2CKingMaterialList data)
    {
        if (Singleton<Client>.instance.GetGvgResData != null)
        {
            Singleton<Client>.instance.GetGvgResData.Invoke(data);
        }
    }
    /// <summary>
    /// The shared GVG data is refreshed before handlers run, so handlers that read GVGMgr see the
    /// new material list as well as receiving it as an argument.
    /// </summary>
    public static void DoChangeGvgResData(S2CKingMaterialList data)
    {
        GVGMgr.RefreshGvgResData( data );
        if (Singleton<Client>.instance.ChangeGvgResData != null)
        {
            Singleton<Client>.instance.ChangeGvgResData.Invoke(data);
        }
    }
    /// <summary>
    /// Bid results go through the same GVGMgr refresh before notifying, so the stored list and the
    /// handler argument stay the same.
    /// </summary>
    public static void DoGetGvgResBid(S2CKingMaterialList data)
    {
        GVGMgr.RefreshGvgResData(data);
        if (Singleton<Client>.instance.GetGvgResBid != null)
        {
            Singleton<Client>.instance.GetGvgResBid.Invoke(data);
        }
    }
    public static void DoBuyGift()
    {
        if (Singleton<Client>.instance.BuyGift != null)
        {
            Singleton<Client>.instance.BuyGift.Invoke();
        }
    }
    public static void DoGetGift(S2CGiftGet data)
    {
        if (Singleton<Client>.instance.GetGift != null)
        {
            Singleton<Client>.instance.GetGift.Invoke(data);
        }
    }
    public static void DoRefreshPetUI()
    {
        if (Singleton<Client>.instance.RefreshPetUI != null)
        {
            Singleton<Client>.instance.RefreshPetUI.Invoke();
        }
    }
    /// <summary>
    /// The grant-list message is only relayed.
    /// </summary>
    public static void DoGetFlowerPresent(S2CGrantFlowerList data)
    {
        if (Singleton<Client>.instance.GetFlowerPresent != null)
        {
            Singleton<Client>.instance.GetFlowerPresent.Invoke(data);
        }
    }
    public static void DoGetFlowerRank(S2CRankListWithRoleData data)
    {
        if (Singleton<Client>.instance.GetFlowerRank != null)
        {
            Singleton<Client>.instance.GetFlowerRank.Invoke(data);
        }
    }
    public static void DoGetGvgAuctionTime(S2CBidWnd data)
    {
        if (Singleton<Client>.instance.GetGvgAuctionTime != null)
        {
            Singleton<Client>.instance.GetGvgAuctionTime.Invoke(data);
        }
    }
    public static void DoFlowerAddFriend(PBFriend data)
    {
        if (Singleton<Client>.instance.FlowerAddFriend != null)
        {
            Singleton<Client>.instance.FlowerAddFriend.Invoke(data);
        }
    }
    public static void DoFlowerPresentCheck()
    {
        if (Singleton<Client>.instance.FlowerPresentCheck != null)
        {
            Singleton<Client>.instance.FlowerPresentCheck.Invoke();
        }
    }
    public static void DoPetTrainUpdate()
    {
        if (Singleton<Client>.instance.PetTrainUpdate != null)
        {
            Singleton<Client>.instance.PetTrainUpdate.Invoke();
        }
    }
    public static void DoKingBattleEnter()
    {
        if (Singleton<Client>.instance.KingBattleEnter != null)
        {
            Singleton<Client>.instance.KingBattleEnter.Invoke();
        }
    }
    public static void DoPetQualReset(S2CPet pet)
    {
        if (Singleton<Client>.instance.PetQualReset != null)
        {
            Singleton<Client>.instance.PetQualReset.Invoke(pet);
        }
    }
    public static void DoPetFeed()
    {
        if (Singleton<Client>.instance.PetFeed != null)
        {
            Singleton<Client>.instance.PetFeed.Invoke();
        }
    }
    /// <summary>
    /// The pet id, display pet and role id are forwarded positionally.
    /// </summary>
    public static void DoPetSell(int PetID, int displayPet, long roleid)
    {
        if (Singleton<Client>.instance.PetSell != null)
        {
            Singleton<Client>.instance.PetSell.Invoke(PetID, displayPet, roleid);
        }
    }
    public static void DoKingPlayerEnter()
    {
        if (Singleton<Client>.instance.KingPlayerEnter != null)
        {
            Singleton<Client>.instance.KingPlayerEnter.Invoke();
        }
    }
    /// <summary>
    /// Only the leaving role's id is sent. Removing the player from any list is left to the
    /// handlers.
    /// </summary>
    public static void DoKingPlayerExit(long roleid)
    {
        if (Singleton<Client>.instance.KingPlayerExit != null)
        {
            Singleton<Client>.instance.KingPlayerExit.Invoke(roleid);
        }
    }
    /// <summary>
    /// Carries the role id and the state int together, so one handler can update that player's
    /// entry.
    /// </summary>
    public static void DoKingPlayerState(long roleid, int state)
    {
        if (Singleton<Client>.instance.KingPlayerState != null)
        {
            Singleton<Client>.instance.KingPlayerState.Invoke(roleid, state);
        }
    }
    public static void DoKingBattleTimeCount()
    {
        if (Singleton<Client>.instance.KingBattleTimeCount != null)
        {
            Singleton<Client>.instance.KingBattleTimeCount.Invoke();
        }
    }
    public static void DoKingBattleBegin()
    {
        if (Singleton<Client>.instance.KingBattleBegin != null)
        {
            Singleton<Client>.instance.KingBattleBegin.Invoke();
        }
    }
    public static void DoKingBattleUpdate()
    {
        if (Singleton<Client>.instance.KingBattleUpdate != null)
        {
            Singleton<Client>.instance.KingBattleUpdate.Invoke();
        }
    }
    public static void DoKingBattlePlayerUpdate()
    {
        if (Singleton<Client>.instance.KingBattlePlayerUpdate != null)
        {
            Singleton<Client>.instance.KingBattlePlayerUpdate.Invoke();
        }
    }
    /// <summary>
    /// The result int is forwarded without interpretation. Its meaning is defined by the handlers.
    /// </summary>
    public static void DoKingBattleEnd(int result)
    {
        if (Singleton<Client>.instance.KingBattleEnd != null)
        {
            Singleton<Client>.instance.KingBattleEnd.Invoke(result);
        }
    }
    /// <summary>
    /// A final parameterless notification that follows the same null-checked pattern.
    /// </summary>
    public static void DoPresentFlower()
    {
        if (Singleton<Client>.instance.PresentFlower != null)
        {
            Singleton<Client>.instance.PresentFlower.Invoke();
        }
    }
}
