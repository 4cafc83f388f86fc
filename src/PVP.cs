/*
 * Caches the local player's PVP state and relays server updates to listeners through events. It
 * holds room state (master and ready flags, type, name, player list), play counters, win and loss
 * totals, the arena history and pending awards. Each Do method is called with incoming data,
 * updates any matching cache first and then raises its event, so handlers that read the properties
 * see the new values. Init seeds the counters and clears room state. DoArenaRecord must run before
 * DoArenaEnded, since the latter does nothing while no history list exists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using net_protocol;

public class PVP {

	public delegate void OnRoomCreated(Int32 roomId);

	public delegate void OnRoomFastEntered(PBPvpRoom room,List<PBRoomPlayer> players);

	public delegate void OnRoomPlayers(List<PBRoomPlayer> players);

	public delegate void OnRoomOuted(long roleId,long masterId);

	public delegate void OnKickRole(long roleId);

	public delegate void OnRoomList(Int32 index,List<PBPvpRoom> rooms, Int32 roomType);

	public delegate void OnSeatMoved(long roleId,Int32 seat);

	public delegate void OnPlayerReadyed(bool bReady,long roleId);

	public delegate void OnPvpAward(Int32 type,long param1,Int32 param2);

	public delegate void OnArenaOpened(List<PBArenaPlayer> players);

	public delegate void OnArenaRecord(List<PBArenaRecord> records);

	public delegate void OnArenaEnded(S2CArenaEnded end);

    public delegate void OnConovyWrestEnded(S2CConvoyWrestEnd end);

    public delegate void OnWorldWarPviEnd(S2CWorldWarPviEnd end);

	public delegate void OnPvpCountChanged(Int32 count);

	//更新竞技次数
	public delegate void OnArenaCountChanged(Int32 count);

	public delegate void OnPvpEnterZSZZ();

	public delegate void OnPvpQuitZSZZ();
	
	public delegate void OnPvpSuccessZSZZ(S2CRoomPvpMatchSuccess data);

	public delegate void OnPvpInfoChanged (PBPvpInfo info);

    //进入藏经阁修炼
    public delegate void OnEnterPvpPractice();
	
	public event OnRoomCreated RoomCreated;
	
	public event OnRoomFastEntered RoomFastEntered;
	
	public event OnRoomPlayers RoomPlayers;
	
	public event OnRoomOuted RoomOuted;
	
	public event OnKickRole KickRole;
	
	public event OnRoomList RoomList;
	
	public event OnSeatMoved SeatMoved;
	
	public event OnPlayerReadyed PlayerReadyed;
	
	public event OnPvpAward PvpAward;
	
	public event OnArenaOpened ArenaOpened;
	
	public event OnArenaRecord ArenaRecord;
	
	public event OnArenaEnded ArenaEnded;

    public event OnConovyWrestEnded ConovyWrestEnded;

    public event OnWorldWarPviEnd WorldWarPviEnd;

	public event OnPvpCountChanged PvpCountChanged;

	public event OnArenaCountChanged ArenaCountChanged;

	public event OnPvpEnterZSZZ PvpEnterZSZZ;

	public event OnPvpQuitZSZZ PvpQuitZSZZ;

	public event OnPvpSuccessZSZZ PvpSuccessZSZZ;

	public event OnPvpInfoChanged PvpInfoChanged;

    public event OnEnterPvpPractice EnterPvpPractice;
	
	/// <summary>
	/// Size limit shared by DoArenaRecord, which trims from the front, and DoArenaEnded, which
	/// trims from the back.
	/// </summary>
	private const Int32 m_MaxArenaRecord = 4;
	
	private bool m_bMaster;
	
	private bool m_bReady;
	
	private Int32 m_PvpType;
	
	private string m_strRoomName;
	
	/// <summary>
	/// Created once and only ever emptied by Clear, so every Players read returns this same list
	/// instance, which callers fill themselves.
	/// </summary>
	private List<PVPRoomPlayer> m_Players = new List<PVPRoomPlayer>();
		
	//竞技记录
	private List<PBArenaRecord> m_Records;
	//异步奖励
	private List<PBAward> m_AsyncAwards;
	//论战次数
	private Int32 m_PvpCount;
	//竞技
	private Int32 m_ArenaCount;

	private Int32 m_PvpWinCount;
	
	private Int32 m_PvpLostCount;

    public PVP_RoomType RoomTP;

	/// <summary>
	/// Holds -1 until some caller assigns Prestige; nothing else in this class reads or changes it.
	/// </summary>
	private Int32 m_Prestige = -1;
	
	/// <summary>
	/// Reads data.pvp_info.win_count, so pvp_info must be non-null here. Room name, type, records
	/// and awards are left as they were.
	/// </summary>
	public void Init(S2CEnterData data)
	{
		m_PvpCount = data.pvp_count;
		m_ArenaCount = data.arena_count;
		m_PvpWinCount = data.pvp_info.win_count;
		m_PvpLostCount = data.pvp_info.lose_count;
		Clear();
	}
	
	/// <summary>
	/// Resets only the room fields (master flag, ready flag, player list); counters, records,
	/// awards and prestige survive it.
	/// </summary>
	public void Clear()
	{
		m_bMaster = false;
		m_bReady = false;
		m_Players.Clear();
	}
	
	public bool IsMaster
	{
		get{return m_bMaster;}
		set{m_bMaster = value;}
	}
	
	public bool IsReady
	{
		get{return m_bReady;}
		set{m_bReady = value;}
	}
	
	public Int32 Type
	{
		get{return m_PvpType;}
		set{m_PvpType = value;}
	}
	
	public string RoomName
	{
		get{return m_strRoomName;}
		set{m_strRoomName = value;}
	}
	
	public List<PVPRoomPlayer> Players
	{
		get{return m_Players;}
	}
	
	public void DoRoomCreated(Int32 roomId)
	{
		if (RoomCreated != null) RoomCreated(roomId);
	}
	
	public void DoRoomFastEntered(PBPvpRoom room,List<PBRoomPlayer>players)
	{
		if (RoomFastEntered != null) RoomFastEntered(room,players);
	}
	
	public void DoRoomPlayers(List<PBRoomPlayer>players)
	{
		if (RoomPlayers != null) RoomPlayers(players);
	}
	
	public void DoRoomOuted(long roleId,long masterId)
	{
		if (RoomOuted != null) RoomOuted(roleId,masterId);
	}
	
	public void DoKickRole(long roleId)
	{
		if (KickRole != null) KickRole(roleId);
	}
	
	public void DoRoomList(Int32 index, List<PBPvpRoom>rooms, Int32 roomType)
	{
		if (RoomList != null) RoomList(index,rooms, roomType);
	}
	
	public void DoSeatMoved(long roleId,Int32 seat)
	{
		if (SeatMoved != null) SeatMoved(roleId,seat);
	}
	
	public void DoPlayerReadyed(bool bReady,long roleId)
	{
		if (PlayerReadyed != null) PlayerReadyed(bReady,roleId);
	}
	
	public void DoPvpAward(Int32 type,long param1,Int32 param2)
	{
		if (PvpAward != null) PvpAward(type,param1,param2);
	}
	
	public void DoArenaOpened(List<PBArenaPlayer> players)
	{
		if (ArenaOpened != null) ArenaOpened(players);
	}

	public List<PBArenaRecord> Records
	{
		get{ return m_Records;}
	}
	
	/// <summary>
	/// The incoming list is trimmed and reversed in place. With six entries [A,B,C,D,E,F],
	/// RemoveRange(0,2) leaves [C,D,E,F] and Reverse gives [F,E,D,C], so the list's last entry ends
	/// up at index 0.
	/// </summary>
	public void DoArenaRecord(List<PBArenaRecord> records)
	{
		m_Records = records;
		//只记录最近四次竞技
		if (m_Records.Count > m_MaxArenaRecord)
			m_Records.RemoveRange(0,m_Records.Count - m_MaxArenaRecord);
		m_Records.Reverse();
		// m_Records and records are the same list, so handlers receive the already trimmed and
		// reversed order.
		if (ArenaRecord != null) ArenaRecord(records);
	}
	
	/// <summary>
	/// Returns before storing awards or raising ArenaEnded when no history has been received yet.
	/// </summary>
	public void DoArenaEnded(S2CArenaEnded end)
	{
		if (m_Records == null) return;
		
		PBArenaRecord record = new PBArenaRecord();
		record.adversary = end.adversary;
		record.order = end.order;
		record.type = end.result;
		record.before_order = end.before_order;
		
		// The new record goes in at index 0, matching the newest-first order built by
		// DoArenaRecord. With four stored, the insert makes five and RemoveRange(4,1) drops the
		// oldest one at the end.
		m_Records.Insert(0,record);
		if (m_Records.Count > m_MaxArenaRecord)
			m_Records.RemoveRange(m_MaxArenaRecord,m_Records.Count - m_MaxArenaRecord);
		
		// A null or empty award list leaves any earlier pending awards in place rather than
		// clearing them.
		if (end.awards != null && end.awards.Count > 0)
		{
			m_AsyncAwards = end.awards;
		}
		
		if (ArenaEnded != null) ArenaEnded(end);
	}

    public void DoConovyWrestEnded(S2CConvoyWrestEnd end)
    {
        if (end.awards != null && end.awards.Count > 0)
        {
            m_AsyncAwards = end.awards;
        }
        if (ConovyWrestEnded != null) ConovyWrestEnded(end);
    }

    public void DoWorldWarPviEnd(S2CWorldWarPviEnd end)
    {
        if (end.awards != null && end.awards.Count > 0)
        {
            m_AsyncAwards = end.awards;
        }
        if (WorldWarPviEnd != null) WorldWarPviEnd(end);
    }
	
	public List<PBAward> AsyncAwards
	{
		get{return m_AsyncAwards;}
		set{m_AsyncAwards = value;}
	}
	
	public Int32 PvpCount
	{
		get{return m_PvpCount;}
	}
	
	public void DoPvpCountChanged(Int32 count)
	{
		// The field is stored before the event fires, so a handler reading PvpCount gets the new
		// count.
		m_PvpCount = count;
		if (PvpCountChanged != null) PvpCountChanged(count);
	}
	
	public Int32 ArenaCount
	{
		get{return m_ArenaCount;}
	}
	
	public void DoArenaCountChanged(Int32 count)
	{
		m_ArenaCount = count;
		if (ArenaCountChanged != null) ArenaCountChanged(count);
	}
	
	public void DoPvpEnterZSZZ()
	{
		if(PvpEnterZSZZ != null)
		{
			PvpEnterZSZZ();
		}
	}

	public void DoPvpQuitZSZZ()
	{
		if( PvpQuitZSZZ != null)
		{
			PvpQuitZSZZ();
		}
	}
	
	public void DoPvpSuccessZSZZ( S2CRoomPvpMatchSuccess data)
	{
		if( PvpSuccessZSZZ != null)
		{
			PvpSuccessZSZZ(data);
		}
	}
	
	public Int32 PvpWinCount
	{
		get{return m_PvpWinCount;}
	}
	
	public Int32 PvpLostCount
	{
		get{return m_PvpLostCount;}
	}

	public void DoPvpInfoChanged (PBPvpInfo info)
	{
		// Both totals are replaced from the message, not added to, before listeners are told.
		m_PvpWinCount = info.win_count;
		m_PvpLostCount = info.lose_count;
		if( PvpInfoChanged != null)
		{
			PvpInfoChanged(info);
		}
	}
	
	public Int32 Prestige
	{
		get{return m_Prestige;}
		set{m_Prestige = value;}
	}

    public void DoEnterPvpPractice()
    {
        if (EnterPvpPractice != null)
        {
            EnterPvpPractice();
        }
    }
	
}
