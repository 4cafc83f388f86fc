using System;
using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The role's side of the gang wars: its union (alliance of gangs) with its applications and
/// members, the kingdoms, the king power fight, the monster raid (GVE), the resource cities, the
/// union shop and the support awards, as the server sends them.
/// </summary>
public class GVGSystemManager
{
    private const int JobLeader = 1;

    public List<PBKingdom> m_AllKingdom;
    public PBKingdom m_MyKingDom;
    public PBUnion m_MyUnion;
    public S2CKingKingdomLobby m_KingDom;
    public PBKingGVE m_KingGVE;
    public S2CKingPowerInfo kingPowerInfo;
    public long m_kingPrestige;
    public long m_chooseGangID;
    /// <summary>
    /// Which support the award check was asked for: 1 the resource cities, 2 the king power fight.
    /// </summary>
    public int m_CurGvGSupport;
    public bool isEnterGvGSence;
    public bool isOpenIsland;

    public Action<S2CKingUnionSupportCheck> CheckSupportAward;
    public Action<int> GetSupportAward;
    public Action RefreshKingPrestige;

    private List<PBUnion> m_UnionList = new List<PBUnion>();
    private Dictionary<int, ModelGvgResCity> m_ResCities = new Dictionary<int, ModelGvgResCity>();
    private List<PBGangShopItem> m_ShopItems = new List<PBGangShopItem>();
    private HashSet<int> m_SoldOutShopItems = new HashSet<int>();
    private List<PBKingGangRole> m_GangMemberList = new List<PBKingGangRole>();
    private List<PBKingBattleSet> m_JoinBattleList = new List<PBKingBattleSet>();
    private int m_JoinBattleNum;

    public GVGSystemManager()
    {
    }

    /// <summary>
    /// The role's own gang, whose members are set for the battle.
    /// </summary>
    public PBGang CurGang
    {
        get { return Client.gangManager.CurGang; }
    }

    public List<PBKingGangRole> GangMemberList
    {
        get { return m_GangMemberList; }
        set { m_GangMemberList = value; }
    }

    /// <summary>
    /// The members the leader has marked for the battle, sent on confirm.
    /// </summary>
    public List<PBKingBattleSet> JoinBattleList
    {
        get { return m_JoinBattleList; }
    }

    public int JoinBattleNum
    {
        get { return m_JoinBattleNum; }
        set { m_JoinBattleNum = value; }
    }

    /// <summary>
    /// A new list from the server also ends what was sold out in the old one.
    /// </summary>
    public List<PBGangShopItem> m_shopItems
    {
        get { return m_ShopItems; }
        set
        {
            m_ShopItems = value;
            m_SoldOutShopItems.Clear();
        }
    }

    public void SellOutShopItem(int itemId)
    {
        m_SoldOutShopItems.Add(itemId);
    }

    public KingPowerStep GetKingPowerStep()
    {
        if (kingPowerInfo == null)
        {
            return 0;
        }
        return (KingPowerStep)kingPowerInfo.step;
    }

    /// <summary>
    /// Fighting while the raid has time left, ranking once it has results, else closed.
    /// </summary>
    public KingGVEState GetKingGVEState()
    {
        if (m_KingGVE == null)
        {
            return KingGVEState.KGS_Close;
        }
        if (m_KingGVE.remainTime > 0)
        {
            return KingGVEState.KGS_Fight;
        }
        if (m_KingGVE.killNum > 0 || !string.IsNullOrEmpty(m_KingGVE.lastKillerName))
        {
            return KingGVEState.KGS_Rank;
        }
        return KingGVEState.KGS_Close;
    }

    /// <summary>
    /// A raid the role killed monsters in and that is over.
    /// </summary>
    public bool HasAward()
    {
        return m_KingGVE != null && GetKingGVEState() != KingGVEState.KGS_Fight && m_KingGVE.killNum > 0;
    }

    /// <summary>
    /// The other unions.
    /// </summary>
    public void InitUnionData(List<PBUnion> unions)
    {
        m_UnionList.Clear();
        m_UnionList.AddRange(unions);
    }

    public void AddUnionApply(PBUnionApply apply)
    {
        if (m_MyUnion != null && m_MyUnion.id == apply.union_id)
        {
            m_MyUnion.unionApply.RemoveAll(delegate(PBUnionApply old) { return old.gang_id == apply.gang_id; });
            m_MyUnion.unionApply.Add(apply);
        }
    }

    public void DelUnionApply(long gangId)
    {
        if (m_MyUnion != null)
        {
            m_MyUnion.unionApply.RemoveAll(delegate(PBUnionApply apply) { return apply.gang_id == gangId; });
        }
    }

    /// <summary>
    /// An accepted application: the gang leaves the applications and joins the members.
    /// </summary>
    public void AddUnionApplyToMember(PBUnionMember member)
    {
        if (m_MyUnion == null)
        {
            return;
        }
        DelUnionApply(member.gang_id);
        if (FindUnionMember(member.gang_id) == null)
        {
            m_MyUnion.unionMember.Add(member);
        }
    }

    public void ChangeMemberJob(long gangId, int job)
    {
        PBUnionMember member = FindUnionMember(gangId);
        if (member != null)
        {
            member.union_job = job;
        }
    }

    /// <summary>
    /// A gang kicked out of (or leaving) the union; when it is the role's own gang, the role has no
    /// union any more.
    /// </summary>
    public void KickOutMember(long gangId, int unionId)
    {
        if (m_MyUnion == null || m_MyUnion.id != unionId)
        {
            return;
        }
        if (CurGang != null && CurGang.gang_id == gangId)
        {
            m_MyUnion = null;
            return;
        }
        m_MyUnion.unionMember.RemoveAll(delegate(PBUnionMember member) { return member.gang_id == gangId; });
    }

    /// <summary>
    /// The new leader gang takes the leader's job and the old leader gang the job it had.
    /// </summary>
    public void TransferUnionOwner(long leaderGangId, string leaderGangName, int unionId, long oldGangId)
    {
        if (m_MyUnion == null || m_MyUnion.id != unionId)
        {
            return;
        }
        PBUnionMember leader = FindUnionMember(leaderGangId);
        PBUnionMember old = FindUnionMember(oldGangId);
        if (leader != null && old != null)
        {
            old.union_job = leader.union_job;
        }
        if (leader != null)
        {
            leader.union_job = JobLeader;
        }
    }

    public void KingUnionDonate(PBUnionDonate donate)
    {
        if (m_MyUnion != null)
        {
            m_MyUnion.money += donate.amount;
        }
    }

    public void UpdateKingMemberPrestige(long gangId, int prestige)
    {
        PBUnionMember member = FindUnionMember(gangId);
        if (member != null)
        {
            member.prestige = prestige;
        }
    }

    /// <summary>
    /// The resource city of the resource table with this id, or null when the table has none.
    /// </summary>
    public ModelGvgResCity GetModelCity(int cityId)
    {
        ModelGvgResCity model;
        if (m_ResCities.TryGetValue(cityId, out model))
        {
            return model;
        }
        if (CDataMgr.GvgRes == null || CDataMgr.GvgRes.GetData(cityId) == null)
        {
            return null;
        }
        model = new ModelGvgResCity();
        model.LoadConfig(CDataMgr.GvgRes, CDataMgr.GvgRes.GetData(cityId));
        m_ResCities.Add(cityId, model);
        return model;
    }

    public void RefreshGvgResData(S2CKingMaterialList data)
    {
        foreach (PBMaterialTerritory territory in data.territory_list)
        {
            ModelGvgResCity model = GetModelCity(territory.territoryId);
            if (model != null)
            {
                model.CityData = territory;
            }
        }
    }

    public void DestroyResCity()
    {
        foreach (ModelGvgResCity model in m_ResCities.Values)
        {
            model.DestroyAll();
        }
        m_ResCities.Clear();
    }

    /// <summary>
    /// The support result changes the cities: the map is refreshed with it.
    /// </summary>
    public static void DoGetSupportResoult(S2CKingMaterialList data)
    {
        Client.DoChangeGvgResData(data);
    }

    public static void DoCheckSupportAward(S2CKingUnionSupportCheck data)
    {
        if (Client.GVGMgr.CheckSupportAward != null)
        {
            Client.GVGMgr.CheckSupportAward(data);
        }
    }

    public static void DoGetSupportAward(int result)
    {
        if (Client.GVGMgr.GetSupportAward != null)
        {
            Client.GVGMgr.GetSupportAward(result);
        }
    }

    public static void DoRefreshKingPrestige()
    {
        if (Client.GVGMgr.RefreshKingPrestige != null)
        {
            Client.GVGMgr.RefreshKingPrestige();
        }
    }

    private PBUnionMember FindUnionMember(long gangId)
    {
        if (m_MyUnion == null)
        {
            return null;
        }
        foreach (PBUnionMember member in m_MyUnion.unionMember)
        {
            if (member.gang_id == gangId)
            {
                return member;
            }
        }
        return null;
    }
}
