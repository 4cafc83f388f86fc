using System;
using System.Collections.Generic;
using UnityEngine;
using net_protocol;

/// <summary>
/// What the gang and king battles share: the battle's state and type, the role's side, life and
/// kills, the players of the battle room, the battle timer, the award flags and the city position
/// to return to.
/// </summary>
public class GangBaseSystem
{
    protected ENUM_BATTLE_STATE mBattleState = ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_NONE;
    protected ENUM_ENTERGANGBATTLE mEnterGangBattleType = ENUM_ENTERGANGBATTLE.ENUM_ENTERGANGBATTLE_NONE;
    protected Dictionary<long, CPlayInfo> mPlayerInfos = new Dictionary<long, CPlayInfo>();
    protected List<PBRoomPlayer> mRoomPlayerList = new List<PBRoomPlayer>();
    protected int mBattleType;
    protected int mGangID;
    protected int m_iCamp = -1;
    protected Vector3 m_vCityPos = Vector3.zero;
    protected int mLife;
    protected int mOldLife;
    protected int mKillCount;
    protected int mWinType = -1;
    protected bool m_bRecieveAwardMsg;
    protected bool m_bRecieveCoolDown;
    protected bool m_bShowAwardUI;
    protected float mEndTime;
    protected Range mNewRange;
    protected Range mOldRange;

    public ENUM_BATTLE_STATE BattleState
    {
        get { return mBattleState; }
        set { mBattleState = value; }
    }

    public ENUM_ENTERGANGBATTLE EnterGangBattleType
    {
        get { return mEnterGangBattleType; }
        set { mEnterGangBattleType = value; }
    }

    /// <summary>
    /// 1 for the king power battle; any other type is a resource city battle of GangID.
    /// </summary>
    public int BattleType
    {
        get { return mBattleType; }
        set { mBattleType = value; }
    }

    public int GangID
    {
        get { return mGangID; }
        set { mGangID = value; }
    }

    /// <summary>
    /// The role's side (0 or 1), -1 when it is in neither.
    /// </summary>
    public int Camp
    {
        get { return m_iCamp; }
    }

    /// <summary>
    /// Where the role stood in the city before a normal entry.
    /// </summary>
    public Vector3 CityPos
    {
        get { return m_vCityPos; }
    }

    public int Life
    {
        get { return mLife; }
        set { mLife = value; }
    }

    public int WinType
    {
        get { return mWinType; }
        set { mWinType = value; }
    }

    public Dictionary<long, CPlayInfo> PlayerInfos
    {
        get { return mPlayerInfos; }
    }

    public List<PBRoomPlayer> RoomPlayerList
    {
        get { return mRoomPlayerList; }
    }

    public bool RecieveAwardMsg
    {
        get { return m_bRecieveAwardMsg; }
        set { m_bRecieveAwardMsg = value; }
    }

    public bool RecieveCoolDown
    {
        get { return m_bRecieveCoolDown; }
        set { m_bRecieveCoolDown = value; }
    }

    public bool ShowAwardUI
    {
        get { return m_bShowAwardUI; }
        set { m_bShowAwardUI = value; }
    }

    /// <summary>
    /// The side's own range (start and count of its area).
    /// </summary>
    public Range NewRange
    {
        get { return mNewRange; }
        set { mNewRange = value; }
    }

    /// <summary>
    /// The tower's range.
    /// </summary>
    public Range OldRange
    {
        get { return mOldRange; }
        set { mOldRange = value; }
    }

    public PBRoomPlayer GetRoomPlayer(long roleId)
    {
        foreach (PBRoomPlayer roomPlayer in mRoomPlayerList)
        {
            if (roomPlayer.player != null && roomPlayer.player.role_id == roleId)
            {
                return roomPlayer;
            }
        }
        return null;
    }

    /// <summary>
    /// Starts the battle timer: the current state ends in the given seconds.
    /// </summary>
    public void StartTime(int seconds)
    {
        mEndTime = Time.time + seconds;
    }
}
