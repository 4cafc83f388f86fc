/*
 * Keeps the role's gang state as the server replaces or patches it: whole lists arrive through the
 * Set and Init methods, and single changes through the Add, Remove and member setters. Those
 * setters find members by role id in the current member list, and find nothing while that list is
 * unset. The current-gang setters and ReplaceGangPassiveSkill read m_CurGang without a null check,
 * so SetCurGang must have been given a gang first. The joinable-gang dictionary and the applied
 * set are keyed by gang id, so a repeated gang overwrites its entry or collapses into one.
 */
using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The role's gang as the server sends it: the gang, its members, the applications to it, its
/// donations, prayers, buildings and skills, and the gangs listed for joining with those the role
/// has applied to.
/// </summary>
public class GangManager
{
    private PBGang m_CurGang;
    private S2CGangMemberList m_CurGangMembers;
    /// <summary>
    /// Same message type as the member list, but holds applicants, each keyed by member_role_id.
    /// </summary>
    private S2CGangMemberList m_GangMessageList;
    private Dictionary<long, PBGang> m_GangDictionList = new Dictionary<long, PBGang>();
    private HashSet<long> m_AppliedGangs = new HashSet<long>();
    private List<S2CDonateData> m_DonateList = new List<S2CDonateData>();
    private List<S2CPrayData> m_PrayList = new List<S2CPrayData>();
    /// <summary>
    /// Building category to level; a later level for the same category replaces the earlier one.
    /// </summary>
    private Dictionary<int, int> m_BuildingLevels = new Dictionary<int, int>();
    /// <summary>
    /// Skill id to level, filled only by UpdateSkill.
    /// </summary>
    private Dictionary<int, int> m_SkillLevels = new Dictionary<int, int>();
    private bool m_AtGang;
    private bool m_GangListInited;
    private bool m_HaveInitCurGangDonateList;

    public GangManager()
    {
    }

    /// <summary>
    /// Set once the gang's members are known; member updates are taken only then.
    /// </summary>
    public bool AtGang
    {
        get { return m_AtGang; }
        set { m_AtGang = value; }
    }

    public bool GangListInited
    {
        get { return m_GangListInited; }
    }

    public bool HaveInitCurGangInfo
    {
        // True after SetCurGang with a gang; setting null makes it false again.
        get { return m_CurGang != null; }
    }

    public bool HaveInitCurGangDonateList
    {
        get { return m_HaveInitCurGangDonateList; }
    }

    public PBGang CurGang
    {
        get { return m_CurGang; }
    }

    public S2CGangMemberList CurGangMembers
    {
        get { return m_CurGangMembers; }
    }

    /// <summary>
    /// The applications to join the gang, for its leaders.
    /// </summary>
    public S2CGangMemberList GangMessageList
    {
        get { return m_GangMessageList; }
    }

    public Dictionary<long, PBGang> GangDictionList
    {
        get { return m_GangDictionList; }
    }

    /// <summary>
    /// The role's own member entry, null until the member list is known.
    /// </summary>
    public PBGangMember Me
    {
        // Searches the member list for the client's role id, so it also stays null while no role
        // is logged in.
        get { return Client.ClientRole == null ? null : FindMemberById(Client.ClientRole.role_id); }
    }

    public PBGangMember Master
    {
        get { return m_CurGang == null ? null : FindMemberById(m_CurGang.leader_id); }
    }

    public bool IsMySelf(long roleId)
    {
        return Client.ClientRole != null && Client.ClientRole.role_id == roleId;
    }

    public PBGangMember FindMemberById(long roleId)
    {
        // Unset until SetCurGangMember or AddGangMember, so every lookup through here returns null
        // before then.
        if (m_CurGangMembers == null)
        {
            return null;
        }
        foreach (PBGangMember member in m_CurGangMembers.member)
        {
            if (member.member_role_id == roleId)
            {
                return member;
            }
        }
        return null;
    }

    public void SetCurGang(PBGang gang)
    {
        m_CurGang = gang;
        // Refreshes the gang's entry in the join list so both places show the same object; a gang
        // not yet listed is not added.
        if (gang != null && m_GangDictionList.ContainsKey(gang.gang_id))
        {
            m_GangDictionList[gang.gang_id] = gang;
        }
    }

    public void SetCurGangIntro(string intro)
    {
        // Needs a current gang; with none set this throws.
        m_CurGang.intro = intro;
    }

    public void SetCurGangLevel(int level, int exp)
    {
        m_CurGang.gang_level = level;
        m_CurGang.gang_exp = exp;
    }

    public void SetCurGangContribution(int gangExp)
    {
        m_CurGang.gang_exp = gangExp;
    }

    /// <summary>
    /// A donation adds its amount (offset) to the gang's contribution.
    /// </summary>
    public void SetCurGangContriBution(S2CGangMemberDonateData donate)
    {
        // Adds rather than sets, e.g. gang_exp 1200 with offset 50 gives 1250.
        m_CurGang.gang_exp += donate.offset;
    }

    public void SetCurGangMember(S2CGangMemberList members)
    {
        m_CurGangMembers = members;
        // Member updates are taken only after this flag is set; ClearMemberInfo does not reset it,
        // nor the current gang.
        m_AtGang = true;
    }

    public void ClearMemberInfo()
    {
        m_CurGangMembers = null;
        m_GangMessageList = null;
        m_DonateList.Clear();
        m_PrayList.Clear();
        // The next SetDonateList sets this flag again; AddDonatetoList alone does not.
        m_HaveInitCurGangDonateList = false;
    }

    public void AddGangMember(PBGangMember member)
    {
        if (m_CurGangMembers == null)
        {
            // A member can arrive before the full list; the empty list made here is then filled by
            // later adds.
            m_CurGangMembers = new S2CGangMemberList();
        }
        // Skips a role already listed, so the same join notice twice adds it once.
        if (FindMemberById(member.member_role_id) == null)
        {
            m_CurGangMembers.member.Add(member);
        }
    }

    public void RemoveGangMember(long roleId)
    {
        PBGangMember member = FindMemberById(roleId);
        if (member != null)
        {
            // Reached only when the list exists, because FindMemberById returns null otherwise.
            m_CurGangMembers.member.Remove(member);
        }
    }

    /// <summary>
    /// False when the member is not in the list.
    /// </summary>
    public bool SetMemberCon(long roleId, int contribution, int contributionAggregate)
    {
        PBGangMember member = FindMemberById(roleId);
        if (member == null)
        {
            return false;
        }
        member.gang_contribution = contribution;
        member.gang_contribution_aggregate = contributionAggregate;
        return true;
    }

    public void SetMemberPosition(PBGangMember notify)
    {
        PBGangMember member = FindMemberById(notify.member_role_id);
        if (member != null)
        {
            // Copies only the position; the rest of the notice's fields are ignored.
            member.gang_position = notify.gang_position;
        }
    }

    /// <summary>
    /// False when no list came.
    /// </summary>
    public bool SetMessageList(S2CGangMemberList list)
    {
        m_GangMessageList = list;
        return list != null;
    }

    /// <summary>
    /// False when the role has already applied.
    /// </summary>
    public bool AddMessageToList(PBGangMember applicant)
    {
        if (m_GangMessageList == null)
        {
            m_GangMessageList = new S2CGangMemberList();
        }
        // Linear scan by role id; the applicant is added only when no entry matches.
        foreach (PBGangMember member in m_GangMessageList.member)
        {
            if (member.member_role_id == applicant.member_role_id)
            {
                return false;
            }
        }
        m_GangMessageList.member.Add(applicant);
        return true;
    }

    public void RemoveMessageByID(long roleId)
    {
        if (m_GangMessageList != null)
        {
            // Removes every entry with that role id; nothing happens when no list has come.
            m_GangMessageList.member.RemoveAll(delegate(PBGangMember member) { return member.member_role_id == roleId; });
        }
    }

    /// <summary>
    /// Adds a page of gangs to the list for joining.
    /// </summary>
    public void InitGangList(S2CGangList list)
    {
        foreach (PBGang gang in list.gang_list)
        {
            // Pages merge into what is already held: a gang sent again on a later page replaces
            // its earlier entry, and gangs absent from the new page stay.
            m_GangDictionList[gang.gang_id] = gang;
        }
        m_GangListInited = true;
    }

    public void AddGangToList(PBGang gang)
    {
        m_GangDictionList[gang.gang_id] = gang;
    }

    public void ClearGangList()
    {
        // Clear before reloading from the first page, or gangs from the old list would stay.
        m_GangDictionList.Clear();
        m_GangListInited = false;
    }

    public void InitApplyGangList(S2CAppliedGangDataList list)
    {
        // Replaces the whole set, and repeated ids in the message count once.
        m_AppliedGangs.Clear();
        foreach (long gangId in list.gang_id)
        {
            m_AppliedGangs.Add(gangId);
        }
    }

    public void AddGangInApplyList(long gangId)
    {
        // Lets the list mark a gang as applied right away, without a new full list.
        m_AppliedGangs.Add(gangId);
    }

    public bool HaveApplyThisGang(long gangId)
    {
        return m_AppliedGangs.Contains(gangId);
    }

    public void ClearAppliedList()
    {
        m_AppliedGangs.Clear();
    }

    public void SetDonateList(S2CGangDonateList list)
    {
        m_DonateList.Clear();
        m_DonateList.AddRange(list.donate_list);
        m_HaveInitCurGangDonateList = true;
    }

    public void AddDonatetoList(S2CDonateData donate)
    {
        m_DonateList.Add(donate);
    }

    public void SetPrayList(S2CGangPrayList list)
    {
        m_PrayList.Clear();
        m_PrayList.AddRange(list.pray_list);
    }

    public void AddPraytoList(S2CPrayData pray)
    {
        m_PrayList.Add(pray);
    }

    public void SetBuildingList(S2CGangBuildingInitData list)
    {
        m_BuildingLevels.Clear();
        foreach (PBGangBuilding building in list.building_list)
        {
            // Keyed by category, so two buildings of one category leave the later level.
            m_BuildingLevels[building.building_category] = building.level;
        }
    }

    public void AddBuildingtoList(S2CGangBuildingUpgrade upgrade)
    {
        m_BuildingLevels[upgrade.building.building_category] = upgrade.building.level;
    }

    public void UpdateSkill(Skill skill)
    {
        m_SkillLevels[skill.skill_id] = skill.level;
    }

    /// <summary>
    /// Sets the level of the gang's PVE buff, adding it when the gang does not have it yet.
    /// </summary>
    public void ReplaceGangPassiveSkill(int skillId, int level)
    {
        // Raises an existing buff in place; e.g. buff 3 at level 2 with level 4 sent becomes level
        // 4, and no second entry is made.
        foreach (PBGangPvebuffs buff in m_CurGang.buffList)
        {
            if (buff.skill_id == skillId)
            {
                buff.level = level;
                return;
            }
        }
        // No buff with this id yet, so a new one is appended at the given level.
        PBGangPvebuffs added = new PBGangPvebuffs();
        added.skill_id = skillId;
        added.level = level;
        m_CurGang.buffList.Add(added);
    }
}
