/*
 * Keeps the client-side state of a two-union battle. InitKingBattleEnter takes the server's enter
 * message, splits its players into two participant groups, finds the local player's group and then
 * sets life counts, ranges, player info, battle state, timer and kill count. Later messages change
 * that state through AddPlayer, RemovePlayer, UpdateKingPlayer, UpdateKingBattle and SetState, and
 * every lookup scans the groups in order for a role id. Spawn positions, ranges and start time
 * come from one of two config tables, chosen by Client.KingMgr.BattleType. UnInit clears the
 * state; after that the group list is null and the lookups return null or -1.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using net_protocol;

public class KingSystemManager : GangBaseSystem
{
    /// <summary>
    /// Null until InitKingBattleEnter or the setter runs; GetMinUnion and GetMaxUnion read it
    /// without a null check.
    /// </summary>
    private S2CKingBattleEnter mKingBattleEnter = null;   // 王城争夺信息
    private int miResult = 0;            // 战斗结果
    /// <summary>
    /// After InitKingBattleEnter with players it holds exactly two groups: index 0 for the lower
    /// union id, index 1 for the higher. UnInit sets it to null.
    /// </summary>
    private List<KingBattleParticipants> mKingBattleParticipants = new List<KingBattleParticipants>();
    public KingSystemManager()
    {}

    public S2CKingBattleEnter KingBattleEnter
    {
        get { return mKingBattleEnter; }
        set { mKingBattleEnter = value; }
    }

    /// <summary>
    /// Returns 0 when no enter message is stored.
    /// </summary>
    public int GetBattleID()
    {
        int id = 0;
        if (mKingBattleEnter != null)
        {
            id = mKingBattleEnter.battleId;
        }
        return id;
    }
    #region  双方的人员情况
    public List<KingBattleParticipants> KingBattleParticipants
    {
        get { return mKingBattleParticipants; }
    }
    /// <summary>
    /// Sorts ascending by unionId, so union 7 comes before union 12. List.Sort is not stable, so
    /// players of the same union may change order.
    /// </summary>
    static int CompareFuncKing(PBUnionPlayer lhs, PBUnionPlayer rhs)
    {
        if (lhs.unionId < rhs.unionId)
        {
            return -1;
        }
        else if (lhs.unionId > rhs.unionId)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Returns the smaller of the two union ids; unionId1 12 and unionId2 7 gives 7, and equal ids
    /// give unionId1. It throws if no enter message is stored.
    /// </summary>
    public int GetMinUnion()
    {
        int minId = mKingBattleEnter.unionId1;
        if (mKingBattleEnter.unionId2 < mKingBattleEnter.unionId1)
        {
            minId = mKingBattleEnter.unionId2;
        }
        return minId;
    }

    /// <summary>
    /// When both ids are equal, min and max are the same value, so the split below puts every
    /// player in group 0.
    /// </summary>
    public int GetMaxUnion()
    {
        int maxId = mKingBattleEnter.unionId1;
        if (mKingBattleEnter.unionId2 > mKingBattleEnter.unionId1)
        {
            maxId = mKingBattleEnter.unionId2;
        }
        return maxId;
    }

    public void InitKingBattleEnter(S2CKingBattleEnter enter)
    {
        // The message must be stored first, because GetMinUnion and GetMaxUnion read it during the
        // split.
        mKingBattleEnter = enter;

        mKingBattleEnter.players.Sort(CompareFuncKing);
        // With no players the method returns here. The message is already replaced, but the old
        // groups, camp, state, timer and kill count stay as they were.
        if (mKingBattleEnter.players.Count == 0)
        {
            return;
        }
        int count = mKingBattleEnter.players.Count;
        // The list is null after UnInit, so it is rebuilt here.
        if (mKingBattleParticipants == null)
        {
            mKingBattleParticipants = new List<KingBattleParticipants>();
        }
        mKingBattleParticipants.Clear();
        mKingBattleParticipants.Add(new KingBattleParticipants());
        mKingBattleParticipants.Add(new KingBattleParticipants());
        mKingBattleParticipants[0].unionId = GetMinUnion();
        mKingBattleParticipants[1].unionId = GetMaxUnion();
        // Null entries and players whose union matches neither id are dropped from both groups.
        for (int i = 0; i < count; i++)
        {
            PBUnionPlayer p = mKingBattleEnter.players[i];
            if (p != null && p.unionId == GetMinUnion())
            {
                mKingBattleParticipants[0].players.Add(p);
            }
            else if (p != null && p.unionId == GetMaxUnion())
            {
                mKingBattleParticipants[1].players.Add(p);
            }
        }

        // This is the local player's group index, or -1 if the local role is not among the
        // players. UpdateKingBattle on the next line needs it to be 0 or 1.
        m_iCamp = GetCamp(Client.ClientRole.role_id);
        // Life counts are applied from the local player's side: self values go to the own group,
        // oppo values to the other.
        UpdateKingBattle(mKingBattleEnter.selfLeftLife, mKingBattleEnter.selfMaxLife, mKingBattleEnter.oppoLeftLife, mKingBattleEnter.oppoMaxLife);
        InitRange();
        // Runs after the groups are filled, so PlayerInfos gets an entry for each player just
        // added.
        UpdatePlayerInfo();
        if (mKingBattleParticipants.Count < 2)
        {
            UnityEngine.Debug.LogWarning("mKingBattleParticipants cout error");
        }
        // The timer starts only in the ready or battle state; any other status stores the state
        // without starting timeCount.
        mBattleState = (ENUM_BATTLE_STATE)mKingBattleEnter.status;
        if (mKingBattleEnter.status == (int)ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_READY || mKingBattleEnter.status == (int)ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_BATTLE)
        {
            StartTime(mKingBattleEnter.timeCount);
        }
        // The kill count is seeded from the local player's entry. If the local role is absent, the
        // previous value remains.
        PBUnionPlayer pbp = GetBattlePlayer(Client.ClientRole.role_id);
        if (pbp != null)
        {
            mKillCount = pbp.killCount;
        }
    }
    /// <summary>
    /// Writes self counts to group m_iCamp and opponent counts to group 1 - m_iCamp. For example,
    /// camp 1 puts self in index 1 and the opponent in index 0.
    /// </summary>
    public void UpdateKingBattle(int selfLeftLife, int selfMaxLife, int oppoLeftLife, int oppoMaxLife)
    {
        mKingBattleParticipants[m_iCamp].left_count = selfLeftLife;
        mKingBattleParticipants[m_iCamp].total_count = selfMaxLife;
        mKingBattleParticipants[1 - m_iCamp].left_count = oppoLeftLife;
        mKingBattleParticipants[1 - m_iCamp].total_count = oppoMaxLife;
    }

    //更新自己的战斗信息
    public void UpdateKingPlayer(S2CKingBattlePlayerUpdate pu)
    {
        // Only the local player's entry is updated. If the local role is in no group, nothing
        // changes, including mKillCount.
        PBUnionPlayer pbp = GetBattlePlayer(Client.ClientRole.role_id);
        if (pbp != null)
        {
            pbp.killCount = pu.killCount;
            pbp.leftLife = pu.leftLife;
            pbp.maxLife = pu.maxLife;
            mKillCount = pbp.killCount;
        }
    }
    //更新战斗的副本中的玩家信息
    public void UpdatePlayerInfo()
    {
        if (mKingBattleParticipants == null)
        {
            return;
        }
        // Walks every player of both groups and creates a CPlayInfo only for role ids that
        // PlayerInfos does not yet hold. Existing entries are never refreshed, so repeated calls
        // (AddPlayer makes one after each add) add no duplicates.
        for (int i = 0; i < mKingBattleParticipants.Count; i++)
        {
            for (int j = 0; j < mKingBattleParticipants[i].players.Count; j++)
            {
                long id = mKingBattleParticipants[i].players[j].player.role_id;
                if (!Client.KingMgr.PlayerInfos.ContainsKey(id))
                {
                    CPlayInfo playerInfo = null;

                    ENUM_PLAYER_STATE state = (ENUM_PLAYER_STATE)(mKingBattleParticipants[i].players[j].player.state);
                    // The local role gets 0 as the last CPlayInfo argument and every other role
                    // gets -1. The state comes from the group entry being walked.
                    if (id == Client.ClientRole.role_id)
                    {
                        PBUnionPlayer p = Client.KingMgr.GetBattlePlayer(id);
                        playerInfo = new CPlayInfo(id, p.player, state, DateTime.UtcNow, 0);
                    }
                    else
                    {
                        PBUnionPlayer p = Client.KingMgr.GetBattlePlayer(id);
                        playerInfo = new CPlayInfo(id, p.player, state, DateTime.UtcNow, -1);
                    }
                    Client.KingMgr.PlayerInfos.Add(id, playerInfo);
                }
            }
        }
    }
    /// <summary>
    /// Appends the player to the group with the same unionId, without a duplicate check. A player
    /// of any other union joins no group, but UpdatePlayerInfo still runs.
    /// </summary>
    public void AddPlayer(PBUnionPlayer pbp)
    {
        if (mKingBattleParticipants == null)
        {
            return;
        }
        for (int i = 0; i < mKingBattleParticipants.Count; i++)
        {
            if (mKingBattleParticipants[i].unionId == pbp.unionId)
            {
                mKingBattleParticipants[i].players.Add(pbp);
                break;
            }
        }
        UpdatePlayerInfo();
    }
    public void RemovePlayer(long roleid)
    {
        if (mKingBattleParticipants == null)
        {
            return;
        }
        for (int i = 0; i < mKingBattleParticipants.Count; i++)
        {
            for (int j = 0; j < mKingBattleParticipants[i].players.Count; j++)
            {
                if (mKingBattleParticipants[i].players[j].player.role_id == roleid)
                {
                    mKingBattleParticipants[i].players.RemoveAt(j);
                    // The break leaves only the inner loop, so each group drops at most its first
                    // entry with that role id.
                    break;
                }
            }
        }
        if (Client.KingMgr.PlayerInfos.ContainsKey(roleid))
        {
            // The entry is set to null and then removed, so no PlayerInfos entry remains for the
            // role.
            Client.KingMgr.PlayerInfos[roleid] = null;
            Client.KingMgr.PlayerInfos.Remove(roleid);
        }
    }
    /// <summary>
    /// Returns the PlayerAttr of the first match in group order; GetBattlePlayer below returns the
    /// whole PBUnionPlayer for the same search.
    /// </summary>
    public PlayerAttr GetPlayer(long role_id)
    {
        if (mKingBattleParticipants == null)
        {
            return null;
        }
        for (int i = 0; i < mKingBattleParticipants.Count; i++)
        {
            for (int j = 0; j < mKingBattleParticipants[i].players.Count; j++)
            {
                if (mKingBattleParticipants[i].players[j].player.role_id == role_id)
                {
                    return mKingBattleParticipants[i].players[j].player;
                }
            }
        }
        return null;
    }
    public PBUnionPlayer GetBattlePlayer(long role_id)
    {
        if (mKingBattleParticipants == null)
        {
            return null;
        }
        for (int i = 0; i < mKingBattleParticipants.Count; i++)
        {
            for (int j = 0; j < mKingBattleParticipants[i].players.Count; j++)
            {
                if (mKingBattleParticipants[i].players[j].player.role_id == role_id)
                {
                    return mKingBattleParticipants[i].players[j];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Runs the same search as GetBattlePlayer; SetLife uses it through Client.KingMgr.
    /// </summary>
    PBUnionPlayer GetLPAttr(long roleid)
    {
        if (mKingBattleParticipants == null)
        {
            return null;
        }
        for (int i = 0; i < mKingBattleParticipants.Count; i++)
        {
            KingBattleParticipants config = mKingBattleParticipants[i];
            for (int k = 0; k < config.players.Count; k++)
            {
                PBUnionPlayer Data = config.players[k];
                if (Data.player.role_id == roleid)
                {
                    return Data;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Compares sessionid against each player's role_id and returns the group index. A role in the
    /// higher-union group gives 1; no match or a null list gives -1.
    /// </summary>
    public int GetCamp(long sessionid)
    {
        if (mKingBattleParticipants == null)
        {
            return -1;
        }
        for (int i = 0; i < mKingBattleParticipants.Count; i++)
        {
            KingBattleParticipants config = mKingBattleParticipants[i];
            for (int k = 0; k < config.players.Count; k++)
            {
                PBUnionPlayer Data = config.players[k];
                if (Data.player.role_id == sessionid)
                {
                    return i;
                }
            }
        }
        return -1;
    }
    /// <summary>
    /// Camp 0 reads the A position columns and camp 1 the B columns. BattleType 1 reads row 1 of
    /// GvGPower; any other type reads the GvgRes row keyed by GangID. Any other camp gives (0, 0,
    /// 0), and z is always 0.
    /// </summary>
    public Vector3 GetInitPos(int camp)
    {
        int x = 0;
        int y = 0;
        if (camp == 0)
        {
            if (Client.KingMgr.BattleType == 1)
            {
                x = CDataMgr.GvGPower.GetData<int>(1, WDB_GvGPower.A_Pos_X);
                y = CDataMgr.GvGPower.GetData<int>(1, WDB_GvGPower.A_Pos_Y);
            }
            else
            {
                x = CDataMgr.GvgRes.GetData<int>(Client.KingMgr.GangID, WDB_GvGResource.A_Pos_X);
                y = CDataMgr.GvgRes.GetData<int>(Client.KingMgr.GangID, WDB_GvGResource.A_Pos_Y);
            }
        }
        else if (camp == 1)
        {
            if (Client.KingMgr.BattleType == 1)
            {
                x = CDataMgr.GvGPower.GetData<int>(1, WDB_GvGPower.B_Pos_X);
                y = CDataMgr.GvGPower.GetData<int>(1, WDB_GvGPower.B_Pos_Y);
            }
            else
            {
                x = CDataMgr.GvgRes.GetData<int>(Client.KingMgr.GangID, WDB_GvGResource.B_Pos_X);
                y = CDataMgr.GvgRes.GetData<int>(Client.KingMgr.GangID, WDB_GvGResource.B_Pos_Y);
            }
        }
        return new Vector3(x, y, 0);
    }
    public void SetInitPos()
    {
        if (Client.KingMgr.EnterGangBattleType == ENUM_ENTERGANGBATTLE.ENUM_ENTERGANGBATTLE_NORMAL)
        {
            // Normal entry saves the current position into m_vCityPos before the block below
            // overwrites it.
            m_vCityPos = Client.ClientPos;
        }
        // Normal entry always moves the player to the camp's start point. PvP entry moves the
        // player only when WinType is NONE, and any other entry type leaves the position
        // unchanged.
        if (Client.KingMgr.EnterGangBattleType == ENUM_ENTERGANGBATTLE.ENUM_ENTERGANGBATTLE_NORMAL
            || (Client.KingMgr.EnterGangBattleType == ENUM_ENTERGANGBATTLE.ENUM_ENTERGANGBATTLE_PVP && Client.KingMgr.WinType == (int)ENUM_WINTYPE.ENUM_WINTYPE_NONE))
        {
            // Only x and y come from config; the current z is passed back into Set.
            Vector3 pos = GetInitPos(Client.KingMgr.Camp);
            Client.ClientPos.Set(pos.x, pos.y, Client.ClientPos.z);
        }
    }

    /// <summary>
    /// Each range string has the form "first T second" and becomes Range(first, second); for
    /// example "30T5" gives Range(30, 5). NewRange comes from the camp's A or B column, OldRange
    /// from Real_Range.
    /// </summary>
    public void InitRange()
    {
        string strRange = null;

        // Camp must be 0 or 1 here; otherwise strRange stays null and the Split below throws.
        if (Client.KingMgr.Camp == 0)
        {
            if (Client.KingMgr.BattleType == 1)
            {
                strRange = CDataMgr.GvGPower.GetData<string>(1, WDB_GvGPower.A_Range);
            }
            else
            {
                strRange = CDataMgr.GvgRes.GetData<string>(Client.KingMgr.GangID, WDB_GvGResource.A_Range);
            }
        }
        else if (Client.KingMgr.Camp == 1)
        {
            if (Client.KingMgr.BattleType == 1)
            {
                strRange = CDataMgr.GvGPower.GetData<string>(1, WDB_GvGPower.B_Range);
            }
            else
            {
                strRange = CDataMgr.GvgRes.GetData<string>(Client.KingMgr.GangID, WDB_GvGResource.B_Range);
            }
        }
        // A part that is not a number makes Convert.ToInt32 throw FormatException, and a string
        // without 'T' has no splitStr[1].
        string[] splitStr = strRange.Split('T');
        int rangecrood = Convert.ToInt32(splitStr[0]);
        int rangecount = Convert.ToInt32(splitStr[1]);
        NewRange = new Range(rangecrood, rangecount);

        //塔的范围
        if (Client.KingMgr.BattleType == 1)
        {
            strRange = CDataMgr.GvGPower.GetData<string>(1, WDB_GvGPower.Real_Range);
        }
        else
        {
            strRange = CDataMgr.GvgRes.GetData<string>(Client.KingMgr.GangID, WDB_GvGResource.Real_Range);
        }
        splitStr = strRange.Split('T');
        rangecrood = Convert.ToInt32(splitStr[0]);
        rangecount = Convert.ToInt32(splitStr[1]);
        OldRange = new Range(rangecrood, rangecount);
    }
    public void SetLife()
    {
        // mLife and mOldLife are set only when a model is created for the local occupation and the
        // local player has a battle entry; otherwise both keep their values.
        int id = Client.GetPlayerByProfession(Client.ClientRole.occupation);
        ModelPlayer model = CityControl.CreatePlayerModel(id);
        PBUnionPlayer pbp = Client.KingMgr.GetLPAttr(Client.ClientRole.role_id);
        if (model != null && pbp != null)
        {
            mLife = pbp.life;
            mOldLife = mLife;
        }
    }
    /// <summary>
    /// Resets camp, win type, cooldown flag, enter message, groups, player infos, battle state and
    /// entry type. Result is not reset here.
    /// </summary>
    public void UnInit()
    {
        m_iCamp = -1;
        mWinType = -1;
        m_bRecieveCoolDown = false;
        mKingBattleEnter = null;
        mKingBattleParticipants = null;
        mPlayerInfos.Clear();
        BattleState = ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_NONE;
        mEnterGangBattleType = ENUM_ENTERGANGBATTLE.ENUM_ENTERGANGBATTLE_NONE;
    }


    /// <summary>
    /// Role ids that are in no group are ignored.
    /// </summary>
    public void SetState(long roleid, int state)
    {
        PBUnionPlayer player = GetBattlePlayer(roleid);
        if (player != null)
        {
            player.player.state = state;
        }
    }
    #endregion
    #region 开战时间
    /// <summary>
    /// Uses the same table choice as GetInitPos and returns the BattleTimeS string as stored.
    /// </summary>
    public string GetBattleStartTime()
    {
        if (Client.KingMgr.BattleType == 1)
        {
            return CDataMgr.GvGPower.GetData<string>(1, WDB_GvGPower.BattleTimeS);
        }
        return CDataMgr.GvgRes.GetData<string>(Client.KingMgr.GangID, WDB_GvGResource.BattleTimeS);
    }

    #endregion
    public int Result
    {
        get { return miResult; }
        set { miResult = value; }
    }
    /// <summary>
    /// Clears both award flags.
    /// </summary>
    public void ClearAward()
    {
        m_bRecieveAwardMsg = false;
        m_bShowAwardUI = false;
    }
}
