/*
 * Holds client state for the PvS mode: the current phase, mode type and ranking round, plus the
 * latest server snapshots for the locked, score and ranking screens. The ranking setter also
 * refreshes the shared countdown and support fields. Init turns each PvsRank table row into an
 * St_PvsRankNode, and the Add*Node helpers build UI prefabs from those nodes. Static Do* methods
 * raise this class's events through Client.PvStrideMgr, and EnterPvsBattle fills Client.PlayerList
 * from a room message before loading the PvP scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PvStrideManager
{
    public delegate void OnRoomStateChange();
    public event OnRoomStateChange RoomStateChange;

    /// <summary>
    /// Cleared by EnterPvsBattle only in the score phase; PvStrideNotify reads it to choose between
    /// cancelling a match or ready and quitting.
    /// </summary>
    public bool bAtPvsRoom;
    public bool bPvsBattle;

    /// <summary>
    /// bCanSupport and CurSupportTick are copied from each non-null snapshot assigned to
    /// Pvs_RankBattleData.
    /// </summary>
    public bool bCanSupport;
    public int CurSupportTick; 

    public delegate void OnPvsRoleAttrUIOpen(net_protocol.PlayerAttr attr);
    public event OnPvsRoleAttrUIOpen PvsRoleAttrUIOpen;

    public delegate void OnPvsSupportList(net_protocol.PBSupportData data);
    public event OnPvsSupportList PvsSupportList;

    /// <summary>
    /// Countdown in seconds, written by two setters (ranking data and room players), so the last
    /// one assigned wins; the final-battle page shows it as hh:mm:ss and decrements it each second.
    /// </summary>
    public int pvsRankTimeCount;
    private PVS_State mCurPvsState;
    public PVS_State CurPvsState
    {
        get { return mCurPvsState; }
        set { mCurPvsState = value; }
    }

    private PvS_Type mCurPvsType = PvS_Type.PvS_PvsOne;
    public PvS_Type CurPvsType
    {
        get { return mCurPvsType; }
        set { mCurPvsType = value; }
    }

    private PvS_BattOrder mCurPvsRankBattOrder = PvS_BattOrder.PvS_BattOne;
    public PvS_BattOrder CurPvsRankBattOrder
    {
        get { return mCurPvsRankBattOrder; }
        set { mCurPvsRankBattOrder = value; }
    }

    /// <summary>
    /// This setter and the next two ignore null, so these properties always hold an object,
    /// starting from the empty instance built here.
    /// </summary>
    private net_protocol.WorldS2CLockUIData mPvs_NoBattle_Data = new net_protocol.WorldS2CLockUIData();
    public net_protocol.WorldS2CLockUIData Pvs_NoBattle_Data
    {
        get { return mPvs_NoBattle_Data; }
        set { if (value != null)mPvs_NoBattle_Data = value; }
    }

    private net_protocol.WorldS2CScoreUIData mPvs_IntegralBattleData = new net_protocol.WorldS2CScoreUIData();
    public net_protocol.WorldS2CScoreUIData Pvs_IntegralBattleData
    {
        get { return mPvs_IntegralBattleData; }
        set { if (value != null)mPvs_IntegralBattleData = value; }
    }

    private net_protocol.WorldS2CRankingUIData mPvs_RankBattleData = new net_protocol.WorldS2CRankingUIData();
    public net_protocol.WorldS2CRankingUIData Pvs_RankBattleData
    {
        get { return mPvs_RankBattleData; }
        // A support_shutdown of 0 allows support and any other value disables it. A null value
        // leaves the old snapshot and the copied fields untouched.
        set
        {
            if (value != null)
            {
                mPvs_RankBattleData = value;
                pvsRankTimeCount  = value.countdown;
                bCanSupport       = value.support_shutdown == 0;
                CurSupportTick    = value.ticket_num;
            }
        }
    }

    private net_protocol.WorldS2CRankingReady mPvsRankRoomPalyers = new net_protocol.WorldS2CRankingReady();
    public net_protocol.WorldS2CRankingReady PvsRankRoomPlayers
    {
        get { return mPvsRankRoomPalyers; }
        // Also overwrites pvsRankTimeCount with this message's countdown, replacing any value
        // taken from the ranking data.
        set { mPvsRankRoomPalyers = value; pvsRankTimeCount = value.countdown; }
    }

    public void OnEnterPvStrideUI()
    {
        Singleton<Client>.Instance.AsyncLoadLevel("PvPStrideServer", EClientState.E_CS_PVPStride);
    }

    public void QuitPvStrideUI()
    {
        Singleton<Client>.Instance.AsyncLoadLevel("GameHall", EClientState.E_CS_Hall);
    }

    public GameObject AddKuangNode(St_PvsRankNode node,GameObject pageGo)
    {
        GameObject prefab = Resources.Load("Prefab/UI/Pvstride/PvsRolelblInfo") as GameObject;
        GameObject temp = NGUITools.AddChild(pageGo, prefab);
        temp.name = "Kuang_" + node.Id.ToString();
        temp.transform.localScale = new Vector3(1f, 1f, 1f);
        temp.transform.localPosition = node.Pos;
        return temp;
    }

    /// <summary>
    /// The segment starts visible only when its RankOrder equals the current round, read through
    /// Client.PvStrideMgr rather than this instance.
    /// </summary>
    public GameObject AddPathNode(St_PvsRankNode node, GameObject pageGo)
    {
        GameObject prefab = Resources.Load("Prefab/UI/Pvstride/PvsRankPath") as GameObject;
        GameObject temp = NGUITools.AddChild(pageGo, prefab);
        temp.name = "Path_" + node.Id.ToString();
        temp.transform.localPosition = node.Pos;
        PvsRankBattPath bathScript = temp.GetComponent<PvsRankBattPath>();

        if (bathScript != null)
        {
            bathScript.SetData(node.bVertical, node.Scal);
        }

        if (node.RankOrder == (int)Client.PvStrideMgr.CurPvsRankBattOrder)
        {
            temp.SetActive(true);
        }
        else
        {
            temp.SetActive(false);
        }

        return temp;
    }

    public GameObject AddFalgNode(St_PvsRankNode node, GameObject pageGo)
    {
        GameObject prefab = Resources.Load("Prefab/UI/Pvstride/PvsRankFlag") as GameObject;
        GameObject temp = NGUITools.AddChild(pageGo, prefab);
        temp.name = "Flag_" + node.Id.ToString();
        temp.transform.localPosition = node.Pos;
        // Scale goes to the first UISprite in the prefab's children, inactive ones included; with
        // no UISprite the indexing throws.
        temp.GetComponentsInChildren<UISprite>(true)[0].transform.localScale = node.Scal;
        if (node.RankOrder == (int)Client.PvStrideMgr.CurPvsRankBattOrder)
        {
            temp.SetActive(true);
        }
        else
        {
            temp.SetActive(false);
        }
        return temp;
    }

    /// <summary>
    /// Pads to two digits: 7 gives "07", 12 gives "12".
    /// </summary>
    public static string GetTimeStr(int num)
    {
        if (num < 10)
        {
            return string.Format("0{0:d}",num);
        }
        return string.Format("{0:d}", num);
    }

    /// <summary>
    /// Counts entries with status 1 whose order is at or beyond the current round. With bFinal
    /// false it returns their positions within Group; with bFinal true Group is ignored and it
    /// returns their group numbers. Example: round 2, entries (group 1, order 3) and (group 2,
    /// order 1) give {1}.
    /// </summary>
    public HashSet<int> GetCurOrderRankbattRoles(int Group,bool bFinal)
    {
        if (Client.PvStrideMgr.Pvs_RankBattleData != null && Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr != null)
        {
            HashSet<int> data = new HashSet<int>();

            for (int i = 0; i < Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr.Count; i++)
            {
                if (!bFinal)
                {
                    if (Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr[i].ranking_game_group == Group 
                        && Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr[i].ranking_game_order >= (int)Client.PvStrideMgr.CurPvsRankBattOrder
                        && Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr[i].ranking_game_status == 1)
                    {
                        data.Add(Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr[i].ranking_game_position);
                    }
                }
                else
                {
                    if (Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr[i].ranking_game_order >= (int)Client.PvStrideMgr.CurPvsRankBattOrder && Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr[i].ranking_game_status == 1)
                    {
                        data.Add(Client.PvStrideMgr.Pvs_RankBattleData.worldwar_attr[i].ranking_game_group);
                    }
                   
                }
            }
            return data;
        }
        return null;
    }

    /// <summary>
    /// Uses the score-phase snapshot while the state is Pvs_IntegralBattle and the ranking snapshot
    /// in every other state.
    /// </summary>
    public static net_protocol.WorldS2CRank GetPvsScoreRankData()
    {
        net_protocol.WorldS2CRank rank = null;
        if (Client.PvStrideMgr.CurPvsState == PVS_State.Pvs_IntegralBattle)
        {
            if (Client.PvStrideMgr.Pvs_IntegralBattleData != null)
            {
                rank = Client.PvStrideMgr.Pvs_IntegralBattleData.score_rank;
            }
        }
        else
        {
            if (Client.PvStrideMgr.Pvs_RankBattleData != null)
            {
                rank = Client.PvStrideMgr.Pvs_RankBattleData.score_rank;
            }
        }
        return rank;
    }

    /// <summary>
    /// These raisers do nothing when no handler is subscribed.
    /// </summary>
    public static void DoRoomStateChange()
    {
        if (Client.PvStrideMgr.RoomStateChange != null)
            Client.PvStrideMgr.RoomStateChange.Invoke();
    }

    public static void DoPvsRoleAttrUIOpen(net_protocol.PlayerAttr attr)
    {
        if (Client.PvStrideMgr.PvsRoleAttrUIOpen != null)
            Client.PvStrideMgr.PvsRoleAttrUIOpen.Invoke(attr);
    }

    public static void DoPvsSupportList(net_protocol.PBSupportData data)
    {
        if (Client.PvStrideMgr.PvsSupportList != null)
            Client.PvStrideMgr.PvsSupportList.Invoke(data);
    }

    /// <summary>
    /// Holds shared node references, so a caller that changes a node, as the final-battle page does
    /// with frame ids, changes what GetRankNode finds.
    /// </summary>
    private ArrayList mPvsRankNodeList = new ArrayList();
    public ArrayList PvsRankNodeList { get { return mPvsRankNodeList; } }

    /// <summary>
    /// Returns the first node with the given id; with no match it returns the last element, and an
    /// empty list gives null.
    /// </summary>
    public St_PvsRankNode GetRankNode(int nodeId)
    {
        St_PvsRankNode node = null;
        for (int i = 0; i < mPvsRankNodeList.Count; i++)
        {
            node = mPvsRankNodeList[i] as St_PvsRankNode;
            if (node.Id == nodeId)
            {
                break;
            }
        }
        return node;
    }

    public void Init()
    {
        // Clearing first keeps repeated Init calls from duplicating nodes.
        mPvsRankNodeList.Clear();

        for (int i = 0; i < CDataMgr.PvsRank.GetRecordCount(); i++)
        {
            WDBSheetLine tableLine = CDataMgr.PvsRank.GetDataByNumber(i);
            if (tableLine != null)
            {
                St_PvsRankNode node = new St_PvsRankNode();
                node.Id = tableLine.GetData<int>(WDB_PvsRank.ID);
                node.Kind = tableLine.GetData<int>(WDB_PvsRank.kind);
                node.bVertical = tableLine.GetData<int>(WDB_PvsRank.direction) == 2 ? true : false;

                // point and scale are "x,y" integer strings; "120,-40" gives position (120, -40,
                // 0), and a malformed cell makes int.Parse throw.
                string mpoint = tableLine.GetData<string>(WDB_PvsRank.point);
                string[] minfo = mpoint.Split(',');
                node.Pos = new Vector3(int.Parse(minfo[0]), int.Parse(minfo[1]), 0);

                string scalstr = tableLine.GetData<string>(WDB_PvsRank.scale);
                string[] scaldata = scalstr.Split(',');
                node.Scal = new Vector3(int.Parse(scaldata[0]), int.Parse(scaldata[1]),1);

                string relatestr = tableLine.GetData<string>(WDB_PvsRank.relate);
                string[] relatedata = relatestr.Split(',');
                // A leading -1 means no related nodes; "3,4" adds 3 and 4.
                if (int.Parse(relatedata[0]) != -1)
                {
                    for (int j = 0; j < relatedata.Length; j++)
                    {
                        node.Relates.Add(int.Parse(relatedata[j]));
                    }
                }

                // The final-battle page keeps only nodes whose match value is 2.
                node.RankOrder = tableLine.GetData<int>(WDB_PvsRank.opentime);
                node.batTp     = tableLine.GetData<int>(WDB_PvsRank.match);

                mPvsRankNodeList.Add(node);
            }
        }
    }

    private static int Compare(net_protocol.PBRoomPlayer a, net_protocol.PBRoomPlayer b)
    {
        if (a.seat < b.seat)
            return -1;

        if (a.seat > b.seat)
            return 1;

        return 0;
    }

    /// <summary>
    /// The local role's entry first gets the current fairy's ID appended to its sprites, when a
    /// fairy exists.
    /// </summary>
    private void AddPlayerList(List<net_protocol.PBRoomPlayer> plist)
    {
        foreach (var player in plist)
        {
            if (player.player.role_id == Client.ClientRole.role_id && Client.FairyMgr.GetFairy() != null)
            {
                player.player.sprites.Add(Client.FairyMgr.GetFairy().ID);
            }
            Client.PlayerList.Add(player.player);
        }
    }

    /// <summary>
    /// roomType 1 (2v2) lists the even-seat team before the odd-seat team, each by seat, so seats
    /// 3,0,1,2 become 0,2,1,3. roomType 2 (1v1) keeps only other players. Any other roomType
    /// changes nothing.
    /// </summary>
    public void EnterPvsBattle(net_protocol.WORLDS2CEnterPvpRoom pvroom)
    {
        if (pvroom.roomType == 1)//2V2
        {
            List<net_protocol.PBRoomPlayer> list1 = new List<net_protocol.PBRoomPlayer>();
            List<net_protocol.PBRoomPlayer> list2 = new List<net_protocol.PBRoomPlayer>();

            foreach (var each in pvroom.players.players)
            {
                if (each.seat % 2 == 0)
                {
                    list1.Add(each);
                }
                else
                {
                    list2.Add(each);
                }
            }

            list1.Sort(Compare);
            list2.Sort(Compare);

            Client.PlayerList.Clear();
            AddPlayerList(list1);
            AddPlayerList(list2);

            Client.CurrentScene.ID = pvroom.scene;
            Client.CurrentScene.Type = 2;
            Singleton<Client>.Instance.AsyncLoadLevel("PvPScene", EClientState.E_CS_PVP);

            // Outside the score phase bAtPvsRoom keeps its value.
            if (Client.PvStrideMgr.CurPvsState == PVS_State.Pvs_IntegralBattle)
            {
                Client.PvStrideMgr.bAtPvsRoom = false;
            }
            Client.PvStrideMgr.bPvsBattle = true;
        }
        else if (pvroom.roomType == 2)//1v1
        {
            Client.PlayerList.Clear();

            foreach (var each in pvroom.players.players)
            {
                if (each.player.role_id != Client.ClientRole.role_id)
                {
                    Client.PlayerList.Add(each.player);
                }
            }

            Client.CurrentScene.ID = pvroom.scene;
            Client.CurrentScene.Type = 3;
            Singleton<Client>.Instance.AsyncLoadLevel("PvPScene", EClientState.E_CS_PVPAsync);
            if (Client.PvStrideMgr.CurPvsState == PVS_State.Pvs_IntegralBattle)
            {
                Client.PvStrideMgr.bAtPvsRoom = false;
            }
            Client.PvStrideMgr.bPvsBattle = true;
            Client.DoEnterPVPAsync();
        }
    }
   
}
