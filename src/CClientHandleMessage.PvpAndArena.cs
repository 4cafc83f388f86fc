/*
 * Deserializes each server message about PVP rooms, room fights and the asynchronous arena and
 * passes its fields to Client.Pvp, which holds the room and arena state. Three fight-phase
 * messages (game begin, time end, game end) go to the scene control instead, and are ignored while
 * GetSceneControl returns null. The room start message is the only one here that changes
 * client-wide state itself: it refills Client.PlayerList in seat order, sets the current scene and
 * starts loading the PVP level.
 */
using System.Collections.Generic;
using net_protocol;

public partial class CClientHandleMessage : ILogicHandleMessage
{
	#region PVP rooms
	private void HandlePvpRoomCreated(CNetRecvMsg msg)
	{
		PBInt room = msg.DeSerializeProtocol<PBInt>();
		Client.Pvp.DoRoomCreated(room.int_value);
	}

	private void HandlePvpRoomFastEntered(CNetRecvMsg msg)
	{
		S2CPvpRoomEntered entered = msg.DeSerializeProtocol<S2CPvpRoomEntered>();
		Client.Pvp.DoRoomFastEntered(entered.room, entered.players);
	}

	private void HandlePvpRoomPlayers(CNetRecvMsg msg)
	{
		S2CRoomPlayers players = msg.DeSerializeProtocol<S2CRoomPlayers>();
		Client.Pvp.DoRoomPlayers(players.players);
	}

	private void HandlePvpRoomOuted(CNetRecvMsg msg)
	{
		S2CPvpRoomOuted outed = msg.DeSerializeProtocol<S2CPvpRoomOuted>();
		Client.Pvp.DoRoomOuted(outed.role_id, outed.master_id);
	}

	private void HandlePvpRoomKickRole(CNetRecvMsg msg)
	{
		PBLong role = msg.DeSerializeProtocol<PBLong>();
		Client.Pvp.DoKickRole(role.long_value);
	}

	private void HandlePvpRoomList(CNetRecvMsg msg)
	{
		S2CPvpRoomList list = msg.DeSerializeProtocol<S2CPvpRoomList>();
		Client.Pvp.DoRoomList(list.index, list.rooms, list.room_type);
	}

	private void HandlePvpRoomSeatMoved(CNetRecvMsg msg)
	{
		S2CPvpSeatMoved moved = msg.DeSerializeProtocol<S2CPvpSeatMoved>();
		Client.Pvp.DoSeatMoved(moved.role_id, moved.seat);
	}

	private void HandlePvpPlayerReady(CNetRecvMsg msg)
	{
		PBLong role = msg.DeSerializeProtocol<PBLong>();
		// Ready and unready share one Client.Pvp call. The bool says which of the two happened,
		// and the role id says whose state changed.
		Client.Pvp.DoPlayerReadyed(true, role.long_value);
	}

	private void HandlePvpPlayerUnready(CNetRecvMsg msg)
	{
		PBLong role = msg.DeSerializeProtocol<PBLong>();
		Client.Pvp.DoPlayerReadyed(false, role.long_value);
	}

	private void HandlePvpAward(CNetRecvMsg msg)
	{
		S2CPvpAward award = msg.DeSerializeProtocol<S2CPvpAward>();
		Client.Pvp.DoPvpAward(award.type, award.param1, award.param2);
	}

	private void HandlePvpCount(CNetRecvMsg msg)
	{
		PBInt count = msg.DeSerializeProtocol<PBInt>();
		Client.Pvp.DoPvpCountChanged(count.int_value);
	}

	private void HandlePvpEnterZSZZ(CNetRecvMsg msg)
	{
		Client.Pvp.DoPvpEnterZSZZ();
	}

	private void HandlePvpQuitZSZZ(CNetRecvMsg msg)
	{
		Client.Pvp.DoPvpQuitZSZZ();
	}

	private void HandlePvpMatchSuccess(CNetRecvMsg msg)
	{
		Client.Pvp.DoPvpSuccessZSZZ(msg.DeSerializeProtocol<S2CRoomPvpMatchSuccess>());
	}

	/// <summary>
	/// The room's fight begins: its players in seat order, so that the even and the odd seats make
	/// the two sides.
	/// </summary>
	private void HandlePvpRoomStartGame(CNetRecvMsg msg)
	{
		WORLDS2CEnterPvpRoom start = msg.DeSerializeProtocol<WORLDS2CEnterPvpRoom>();
		// Copying into a new list means the sort below leaves the deserialized message unchanged.
		List<PBRoomPlayer> players = new List<PBRoomPlayer>(start.players.players);
		// Sorts by ascending seat, so seats 3, 0, 2, 1 become 0, 1, 2, 3 and each list index
		// follows seat order. List.Sort is not stable, so two players with the same seat may come
		// out in either order.
		players.Sort(delegate(PBRoomPlayer a, PBRoomPlayer b) { return a.seat.CompareTo(b.seat); });
		// Cleared first so that players from an earlier fight do not stay in the list.
		Client.PlayerList.Clear();
		foreach (PBRoomPlayer player in players)
		{
			Client.PlayerList.Add(player.player);
		}
		// Client.CurrentScene is shared client state, so these values replace those of the scene
		// the player came from.
		Client.CurrentScene.ID = start.scene;
		Client.CurrentScene.Type = 2;
		Singleton<Client>.Instance.AsyncLoadLevel("PvPScene", EClientState.E_CS_PVP);
		Client.DoEnterPVP();
	}

	/// <summary>
	/// Every player of the room has loaded the fight: it begins with the fight's time in seconds.
	/// </summary>
	private void HandlePvpGameBegin(CNetRecvMsg msg)
	{
		PBInt time = msg.DeSerializeProtocol<PBInt>();
		// With no scene control the message is ignored, and the time is not kept for later.
		if (GetSceneControl() != null)
		{
			GetSceneControl().PlayPvp(time.int_value);
		}
	}

	private void HandlePvpTimeEnd(CNetRecvMsg msg)
	{
		if (GetSceneControl() != null)
		{
			GetSceneControl().PvpTimeEnd();
		}
	}

	private void HandlePvpGameEnd(CNetRecvMsg msg)
	{
		S2CPvpGameEnd end = msg.DeSerializeProtocol<S2CPvpGameEnd>();
		if (GetSceneControl() != null)
		{
			// All five results go to the scene control in one call; nothing is stored here.
			GetSceneControl().PvpGameEnd(end.win_type, end.prestige, end.honor, end.point, end.medal);
		}
	}
	#endregion

	#region Async arena
	private void HandleArenaOpen(CNetRecvMsg msg)
	{
		S2CArenaOpen open = msg.DeSerializeProtocol<S2CArenaOpen>();
		Client.Pvp.DoArenaOpened(open.players);
	}

	private void HandleArenaRecord(CNetRecvMsg msg)
	{
		S2CArenaRecords records = msg.DeSerializeProtocol<S2CArenaRecords>();
		Client.Pvp.DoArenaRecord(records.records);
	}

	private void HandleArenaEnd(CNetRecvMsg msg)
	{
		Client.Pvp.DoArenaEnded(msg.DeSerializeProtocol<S2CArenaEnded>());
	}

	private void HandleArenaCount(CNetRecvMsg msg)
	{
		PBInt count = msg.DeSerializeProtocol<PBInt>();
		Client.Pvp.DoArenaCountChanged(count.int_value);
	}
	#endregion
}
