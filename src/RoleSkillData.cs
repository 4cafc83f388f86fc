/*
 * Turns skill table rows into per-role skill state and sorts the rows for one profession into
 * fixed slots. RoleSkillData reads its fields through GetData and keeps a level, a lock flag and
 * an equip slot. It checks upgrade cost and role-level limits against Client.ClientRole and the
 * cost table. SkillList.Init must run before SetSkillInfo, because SetSkillInfo only updates
 * entries that Init has already created. Init calls Clear, which also empties the pet tables, so
 * InitFiarySkill has to run after Init for the pet setters to find anything. SkillDataCompare
 * orders rows by unlock level and then by id, and slot indices follow that order.
 */
using System;
using System.Collections.Generic;
using net_protocol;

public class RoleSkillData :  DBProtoBase
{
    /// <summary>
    /// Set only through the write-only Parent property. When it is null, ParentUsable treats the
    /// skill as having no prerequisite.
    /// </summary>
    private RoleSkillData parent = null;
    /// <summary>
    /// Current level. Zero means not learned, which Usable relies on, and the cost lookups read the
    /// row for this value plus one.
    /// </summary>
    public SafeInteger skill_level = 0;
    /// <summary>
    /// Starts locked. SetLockByQuest, SetSkillInfo and SetFairyPassiveSkillInfo are what clear it.
    /// </summary>
    public bool isLock = true;
    /// <summary>
    /// -1 means the skill is not placed in an equip slot. GetUsableSkillsToGame and FullEquipSkill
    /// skip such skills.
    /// </summary>
    public int skillPos = -1;

    public RoleSkillData Parent
    {
        set {
            parent = value;
        }
    }

    public void SetLockByQuest()
    {
        // A positive Quest field locks the skill. Zero or a negative value leaves it available.
        int quest = GetData<int>(WDB_SkillTableField.Quest);
        if (quest > 0)
        {
            isLock = true;
        }
        else
        {
            isLock = false;
        }
    }

    public int GetID()
    {
        int id = GetData<int>(WDB_SkillTableField.Id);
        return id;
    }

    public string GetName()
    {
        string name = GetData<string>(WDB_SkillTableField.Skill_Name);
        return name;
    }

    public string GetDesc() 
    {
        string desc = GetData<string>(WDB_SkillTableField.Desc);
        return desc;
    }

    public string GetIcon()
    {
        string icon = GetData<string>(WDB_SkillTableField.Icon);
        return icon;
    }

    public int GetSkill_Quality()
    {
        return GetData<int>(WDB_SkillTableField.Skill_Quality);
    }

    //父技能是否可用
    public bool ParentUsable()
    {
        // A skill with a parent passes only once the parent has at least level one. Root skills
        // always pass.
        if (parent != null)
            return parent.Usable();
        return true;
    }

    //技能是否可用
    public bool Usable()
    {
        return skill_level > 0;
    }

    public int GetUnLockLevel()
    {
        int unlock = GetData<int>(WDB_SkillTableField.UnLock);
        return unlock;
    }

    public bool CanSelfUnlock()
    {
        // Equal levels count as unlocked, so a role at level 10 can unlock a skill whose UnLock is
        // 10.
        return Client.ClientRole.level >= GetUnLockLevel();
    }

    //自身可以解锁并且有等级
    public int GetSelfRoleLevelNeeded()
    {
        // Once the skill is unlocked, the requirement is the role level for its next skill level.
        // Before that, the requirement is the unlock level itself.
        if (CanSelfUnlock())
            return GetNextSkillRoleLevel();

        return GetUnLockLevel();
    }

    public bool GotLimited()
    {
        // Skill_V acts as the cap. Reaching it exactly already counts as capped, so a skill at
        // level 5 with Skill_V 5 cannot rise.
        return skill_level >= GetData<int>(WDB_SkillTableField.Skill_V);
    }

    //获取技能达到下一等级需要的Role等级
    public int GetNextSkillRoleLevel()
    {
        int level_v = GetData<int>(WDB_SkillTableField.Level_V);
        // With a step of 1, the next level needs role level skill_level + 1 whatever the unlock
        // level is. Otherwise the need grows from the unlock level by Level_V per current level:
        // unlock 10, Level_V 5 and level 2 give 10 + 5 * 2 = 20.
        if (level_v == 1)
            return skill_level + 1;

        return GetUnLockLevel() + level_v * skill_level;
    }

    //技能是否可以提升
    public bool CanBeNextLevel()
    {
        // All six checks must pass. Money and honor are compared with the cost row for skill_level
        // + 1, so a level-0 skill is priced from row 1.
        return  ParentUsable() &&
                CanSelfUnlock() && 
                !GotLimited() &&
                GetNextSkillRoleLevel() <= Client.ClientRole.level &&
                Client.ClientRole.money >= GetNextLevelMoney() &&
                Client.ClientRole.honor >= GetNextLevelHonor()
                ;
    }

    public bool CanIconDisplay()
    {
        // Unlike CanBeNextLevel, this ignores cost, cap and the next-level role requirement, but
        // it also needs isLock to be cleared.
        return  ParentUsable() &&
                CanSelfUnlock() &&
                !isLock;
    }

    //获取用于计算金币荣誉公式的第二个参数
    public int GetMoneyHonorCaculatorLevel()
    {
        // The cost table is indexed by the level being bought, not the current level.
        return skill_level + 1;
    }

    //任务技能升级所需金币
    public int GetNextLevelMoney()
    {
        // The skill row stores a column selector. MoneyField turns it into a cost-table field, and
        // the row is the level being bought.
        int money_index = GetData<int>(WDB_SkillTableField.Money);
        return CDataMgr.Cost.GetData<int>(GetMoneyHonorCaculatorLevel(), WDB_CostTableField.MoneyField(money_index));
    }

    //任务技能升级所需荣誉
    public int GetNextLevelHonor()
    {
        // Same lookup as GetNextLevelMoney, using the Honor selector and HonorField.
        int honor_index = GetData<int>(WDB_SkillTableField.Honor);
        return CDataMgr.Cost.GetData<int>(GetMoneyHonorCaculatorLevel(), WDB_CostTableField.HonorField(honor_index));
    }
}


public class SkillDataCompare : System.Collections.IComparer
{ 
    /// <summary>
    /// Orders ascending by UnLock and breaks ties by Id, so equal ids compare as 0. Both arguments
    /// must be WDBSheetLine, or the casts throw InvalidCastException.
    /// </summary>
    public int Compare(object x,object y)
    {
        int xlevel = ((WDBSheetLine)x).GetData<int>(WDB_SkillTableField.UnLock);
        int ylevel = ((WDBSheetLine)y).GetData<int>(WDB_SkillTableField.UnLock);
        if (xlevel > ylevel)
        {
            return 1;
        }
        else if (xlevel < ylevel)
        {
            return -1;
        }
        
        int ind1 = ((WDBSheetLine)x).GetData<int>(WDB_SkillTableField.Id);
        int ind2 = ((WDBSheetLine)y).GetData<int>(WDB_SkillTableField.Id);

        if (ind1 > ind2)
        {
            return 1;
        }
        else if(ind1 < ind2)
        {
            return -1;
        }
        return 0;
    }

}

/// <summary>
/// One entry of GetUsableSkillsToGame. That method sets only skill and leaves the list empty.
/// </summary>
public class GameUseableSkill 
{
    public RoleSkillData skill;
    public System.Collections.ArrayList skill_skillpassive = new System.Collections.ArrayList();   
};

public class SkillList
{
    /// <summary>
    /// Active skills in SkillDataCompare order, filled from index 0 by Init. Entries past the
    /// number of matching rows stay null.
    /// </summary>
    private RoleSkillData[] skills = new RoleSkillData[MAX_SKILL_COUNT];
    /// <summary>
    /// Each row is one group. Column 0 holds a modifier skill whose Contact includes 0. Column 1
    /// holds the skill whose Contact names column 0's id first, and its Parent is column 0.
    /// </summary>
    private RoleSkillData[,] skill_passives = new RoleSkillData[MAX_SKILLPASSIVES_GROUPS, MAX_SKILLPASSIVES_PERCOUNT];
    /// <summary>
    /// Keyed by the skill id as a boxed int, so lookups only match when the caller passes an int
    /// id.
    /// </summary>
    private System.Collections.Hashtable skill_fairy_passives = new System.Collections.Hashtable();
    private System.Collections.Hashtable skill_fairy_actives = new System.Collections.Hashtable();
    
    /// <summary>
    /// Capacities that Init and InitFiarySkill check against. Init needs exactly
    /// MAX_SKILLPASSIVES_GROUPS rows of each modifier kind.
    /// </summary>
    public static readonly int MAX_SKILL_COUNT = 9;
    public static readonly int MAX_SKILLPASSIVES_GROUPS = 7;
    public static readonly int MAX_SKILLPASSIVES_PERCOUNT = 2;
    public static readonly int MAX_SKILLFAIRYPASSIVE_COUNT = 8;
    public static readonly int MAX_SKILLFAIRYACTIVE_COUNT = 50;

    public void Clear()
    {
        // Nulls every fixed slot and empties both pet tables. Because Init calls this first, pet
        // data has to be loaded again afterwards.
        for (int i = 0; i < MAX_SKILL_COUNT; i++)
        {
            skills[i] = null;
        }

        for (int i = 0; i < MAX_SKILLPASSIVES_GROUPS; i++)
        {
            for (int j = 0; j < MAX_SKILLPASSIVES_PERCOUNT; j++)
            {
                skill_passives[i, j] = null;
            }
        }

        for (int i = 0; i < MAX_SKILLFAIRYPASSIVE_COUNT; i++)
        {
            skill_fairy_passives.Clear();
        }

        for (int i = 0; i < MAX_SKILLFAIRYACTIVE_COUNT; i++)
            skill_fairy_actives.Clear();
    }

    public System.Collections.ArrayList GetUsableSkillsToGame()
    {
        // Keeps slot order, skips empty slots and skills with skillPos -1, and wraps each
        // remaining active skill in a GameUseableSkill.
        System.Collections.ArrayList ret = new System.Collections.ArrayList();

        //寻找当前已装备技能
        for (int i = 0; i < MAX_SKILL_COUNT; i++)
        {
            RoleSkillData skd = skills[i];
            if (skd == null)
                continue;
            if (skd.skillPos == -1)
                continue;

            GameUseableSkill gus = new GameUseableSkill();
            gus.skill = skd;

            ret.Add(gus);
        }

        return ret;
    }

    private bool ContactContainsSkillId(string contact, int id)
    {
        // Contact is a semicolon-separated id list, so "0;12" contains 0. Convert.ToInt32 throws
        // FormatException for any piece that is not a number, including an empty piece.
        string[] conts = contact.Split(';');
        if (conts.Length == 0)
            return false;

        foreach (string cont in conts)
        {
            int skill_id = Convert.ToInt32(cont);
            if (skill_id == id)
                return true;
        }

        return false;
    }

    public bool FullEquipSkill()
    {
        // Counts active skills that have an assigned slot. The result is true only when that count
        // is exactly 4, so five or more also gives false.
        int equip_count = 0;
        //寻找当前已装备技能
        for (int i = 0; i < MAX_SKILL_COUNT; i++)
        {
            RoleSkillData skd = skills[i];
            if (skd == null)
                continue;
            if (skd.skillPos == -1)
                continue;

            equip_count++;
        }

        return equip_count == 4;
    }

    public RoleSkillData GetSkillData(int x)
    {
        // An index out of range returns null instead of throwing.
        if (x >= 0 && x < MAX_SKILL_COUNT)
            return skills[x];

        return null;
    }

    public RoleSkillData GetSkillSkillPassiveData(int x)
    {
        RoleSkillData data = null;        
        return data;
    }

    public RoleSkillData GetSkillPassiveData(int x, int y)
    {
        // Both indices are bounds-checked, and anything outside the grid gives null.
        if (x >= 0 && x < MAX_SKILLPASSIVES_GROUPS && y >= 0 && y < MAX_SKILLPASSIVES_PERCOUNT)
            return skill_passives[x, y];

        return null;
    }

    public System.Collections.Hashtable FairySkillPassiveData
    {
        get
        {
            return skill_fairy_passives;
        }
    }

    public System.Collections.Hashtable FairySkillActiveData
    {
        get
        {
            return skill_fairy_actives;
        }
    }

    /// <summary>
    /// 这是从对应精灵列表里面找到对应数据，不会判断此SKILLID是否解锁了
    /// </summary>
    /// <param name="iSkillID"></param>
    /// <returns></returns>
    public RoleSkillData GetFairyPassiveSkillData(int iSkillID)
    {
        // The key must be an int id, because a long with the same value is a different boxed key.
        if(skill_fairy_passives.ContainsKey(iSkillID))
            return (RoleSkillData)skill_fairy_passives[iSkillID];
        return null;
    }
    /// <summary>
    /// 这是从对应精灵列表里面找到对应数据，不会判断此SKILLID是否解锁了
    /// </summary>
    /// <param name="iSkillID"></param>
    /// <returns></returns>
    public RoleSkillData GetFairyActivesSkillData(int iSkillID)
    {
        if(skill_fairy_actives.Contains(iSkillID))
            return (RoleSkillData)skill_fairy_actives[iSkillID];
        return null;
    }

    private RoleSkillData GetSkillDataById(int Id)
    {
        // Linear search through GetSkill, where -1 means not found.
        int idx = GetSkill(Id);
        if (idx != -1)
            return skills[idx];

        return null;
    }

    private RoleSkillData GetSkillSkillPassiveDataById(int Id)
    {
        return null;
    }

    private RoleSkillData GetSkillPassiveDataById(int Id)
    {
        // Searches only column 0 of each group, so the id of a column-1 skill returns null here.
        int idx = GetSkillPassive(Id);
        if (idx != -1)
            return skill_passives[idx, 0];

        return null;
    }

    public int GetSkill(int Id)
    {
        // Returns the first slot whose skill has this id, or -1.
        for (int i = 0; i < MAX_SKILL_COUNT; i++)
        {
            if (skills[i] != null && skills[i].GetID() == Id)
                return i;
        }

        return -1;
    }

    private int GetSkillSkillPassive(int Id)
    {
        return -1;
    }

    private int GetSkillPassive(int Id)
    {
        for (int i = 0; i < MAX_SKILLPASSIVES_GROUPS; i++)
        {
            // Returns the group whose base skill in column 0 has this id. Init uses this to find
            // where a column-1 skill belongs.
            if (skill_passives[i, 0] != null && skill_passives[i, 0].GetID() == Id)
                return i;
        }

        return -1;
    }

    private void AddSkills(WDBSheetLine data, int position)
    {
        // Active skills start unequipped and take their lock from the Quest field. Their level
        // stays 0 until SetSkillInfo.
        RoleSkillData skd = new RoleSkillData();
        skd.skillPos = -1;
        skd.InitDB(data);
        //设置数值
        skd.SetLockByQuest();
        skd.Parent = null;

        skills[position] = skd;
    }

    private void AddSkill_SkillPassive(WDBSheetLine data, int position)
    {
        //预留
    }

    private void AddSkillPassive0(WDBSheetLine data, int position)
    {
        // Group bases keep the default lock and have no parent.
        RoleSkillData skd = new RoleSkillData();
        skd.InitDB(data);
        skd.Parent = null;

        skill_passives[position, 0] = skd;
    }

    private bool AddSkillPassive1(WDBSheetLine data, int position)
    {
        // A second column-1 skill for the same group is refused with false, which makes Init fail.
        // The new skill's parent is the group base, so it is usable only once that base reaches
        // level 1.
        if (skill_passives[position, 1] == null)
        {
            RoleSkillData skd = new RoleSkillData();
            skd.InitDB(data);
            skd.Parent = skill_passives[position, 0];
            skill_passives[position, 1] = skd;
            return true;
        }
        return false;
    }

    private bool AddFiaryPassiveSkill(WDBSheetLine data)
    {
        RoleSkillData skd = new RoleSkillData();
        skd.InitDB(data);
        
        // A duplicate id is skipped and returns false, so the first row in sort order wins.
        if (!skill_fairy_passives.ContainsKey(skd.GetID()))
        {
            skill_fairy_passives.Add(skd.GetID(), skd);
            return true;
        }
        
        return false;
    }

    private bool AddFiaryActiveSkill(WDBSheetLine data)
    {
        RoleSkillData skd = new RoleSkillData();
        skd.InitDB(data);
        // A duplicate id is skipped in the same way as for passive pet skills.
        if (!skill_fairy_actives.ContainsKey(skd.GetID()))
        {
            skill_fairy_actives.Add(skd.GetID(), skd);
            return true;
        }

        return false;
    }

    public bool InitFiarySkill()
    {
        // Collects only types 5 and 4, across every profession. If either type has too many rows,
        // the method returns false before anything is added. The tables are not cleared here, so a
        // second call keeps the existing entry for each id.
        WDBData ptr = CDataMgr.Skills;

        System.Collections.ArrayList all_passive_skills = new System.Collections.ArrayList();
        System.Collections.ArrayList all_active_skills = new System.Collections.ArrayList();

        //筛选出符合Fairy的技能
        for (int i = 0; i < ptr.GetRecordCount(); i++)
        {
            WDBSheetLine data = ptr.GetDataByNumber(i);
            int skill_type = data.GetData<int>(WDB_SkillTableField.Skill_Type);
            switch (skill_type)
            {
                //1：主动技能 2：技能附加型 3：技能修正型 4：宠物主动技能 5：宠物被动技能
                case 5:
                    all_passive_skills.Add(data);
                    break;
                case 4:
                    all_active_skills.Add(data);
                    break;
                default:
                    break;
            }
        }

        if (all_passive_skills.Count > MAX_SKILLFAIRYPASSIVE_COUNT)
        {
            return false;
        }

        if (all_active_skills.Count > MAX_SKILLFAIRYACTIVE_COUNT)
        {
            return false;
        }

        // Sorting decides which row wins when two rows share an id.
        SkillDataCompare comp = new SkillDataCompare();
        all_passive_skills.Sort(comp);
        all_active_skills.Sort(comp);

        for (int i = 0; i < all_active_skills.Count; i++)
        {
            AddFiaryActiveSkill(all_active_skills[i] as WDBSheetLine);
        }

        for (int i = 0; i < all_passive_skills.Count; i++)
        {
            AddFiaryPassiveSkill(all_passive_skills[i] as WDBSheetLine);
        }

        return true;
    }

    public bool Init(int profession)
    {
        // Every call starts from an empty state, including the pet tables.
        Clear();

        WDBData ptr = CDataMgr.Skills;

        System.Collections.ArrayList all_skills = new System.Collections.ArrayList();
        System.Collections.ArrayList all_skillpassives = new System.Collections.ArrayList();

        System.Collections.ArrayList all_skillpassives0 = new System.Collections.ArrayList();
        System.Collections.ArrayList all_skillpassives1 = new System.Collections.ArrayList();

        //筛选符合职业类型且为技能的项目
        for (int i = 0; i < ptr.GetRecordCount(); i++)
        {
            WDBSheetLine data = ptr.GetDataByNumber(i);
            int profession_bits = data.GetData<int>(WDB_SkillTableField.UseProfession);

            // Rows whose UseProfession mask fails the CheckBitFlag test for this profession are
            // skipped, so only this profession's skills reach the lists.
            if (GemFormula.CheckBitFlag(GemFormula.Bit(profession), profession_bits) == 0)
                continue;

            int skill_type = data.GetData<int>(WDB_SkillTableField.Skill_Type);
            switch (skill_type)
            {
                case 1://主动技能
                    all_skills.Add(data);
                    break;
                case 2://技能附加型
                    all_skillpassives.Add(data);
                    break;
                case 3://技能修正型
                    // A modifier row whose Contact includes 0 becomes a group base. Every other
                    // modifier row is attached to a base later.
                    string contact = data.GetData(WDB_SkillTableField.Contact).ToString();
                    if (ContactContainsSkillId(contact, 0))
                    {
                        all_skillpassives0.Add(data);
                    }
                    else
                    {
                        all_skillpassives1.Add(data);
                    }
                    break;
                case 5://宠物被动技能需要过滤掉
                    break;
                default:
                    break;
            }
        }

        // Any failed count check returns false after Clear, which leaves the list empty.
        if (all_skills.Count > MAX_SKILL_COUNT)
        {
            return false;
        }

        // Exactly MAX_SKILLPASSIVES_GROUPS rows of each modifier kind are required: one base and
        // one attachment per group.
        if (all_skillpassives0.Count != MAX_SKILLPASSIVES_GROUPS)
        {
            return false;
        }

        if (all_skillpassives1.Count != MAX_SKILLPASSIVES_GROUPS)
        {
            return false;
        }

        if (all_skillpassives0.Count != all_skillpassives1.Count)
        {
            return false;
        }

        SkillDataCompare comp = new SkillDataCompare();
        all_skills.Sort(comp);
        all_skillpassives.Sort(comp);
        // all_skillpassives1 is not sorted, because each of its rows is placed by the id in its
        // Contact rather than by position.
        all_skillpassives0.Sort(comp);

        for (int i = 0; i < all_skills.Count; i++)
        {
            AddSkills(all_skills[i] as WDBSheetLine, i);
        }

        for (int i = 0; i < all_skillpassives.Count; i++)
        {
            AddSkill_SkillPassive(all_skillpassives[i] as WDBSheetLine, i);
        }

        for (int i = 0; i < all_skillpassives0.Count; i++)
        {
            // Bases must all be added before the attachment loop, because GetSkillPassive searches
            // column 0.
            AddSkillPassive0(all_skillpassives0[i] as WDBSheetLine, i);
        }

        for (int i = 0; i < all_skillpassives1.Count; i++)
        {
            // The first Contact id names the base. Contact "12;15" attaches this row to the group
            // whose base id is 12. A missing base or a group that already holds an attachment
            // returns false, and earlier additions stay in place.
            string contact = (all_skillpassives1[i] as WDBSheetLine).GetData(WDB_SkillTableField.Contact).ToString();
            string[] passives = contact.Split(';');
            int passive0_id = Convert.ToInt32(passives[0]);

            int idx = GetSkillPassive(passive0_id);
            if (idx == -1)
                return false;

            if (AddSkillPassive1(all_skillpassives1[i] as WDBSheetLine, idx) == false)
                return false;
        }

        return true;
    }

    public void SetFairyPassiveSkillInfo(int skill_index, int skill_level)
    {
        // An unknown id is ignored. A known one gets the level and is unlocked, while its slot is
        // not touched.
        if(skill_fairy_passives.ContainsKey(skill_index))
        {
            RoleSkillData tmp_skill = skill_fairy_passives[skill_index] as RoleSkillData;
            if(tmp_skill != null)
            {
                tmp_skill.skill_level = skill_level;
                tmp_skill.isLock = false;
            }
        }
    }

    public void SetFairyActiveSkillInfo(int skill_index, int skill_level, int skill_pos)
    {
        // A negative slot or an unknown id changes nothing. Otherwise the first pet skill already
        // in skill_pos is unequipped before the target takes that slot, so this method never
        // leaves two pet skills sharing a slot.
        if (skill_fairy_actives.ContainsKey(skill_index) && skill_pos >= 0)
        {
            foreach (System.Collections.DictionaryEntry kv in skill_fairy_actives)
            {
                RoleSkillData rsd = (RoleSkillData)kv.Value;
                if (rsd.skillPos == skill_pos)
                {
                    rsd.skillPos = -1;
                    break;
                }
            }

            RoleSkillData tmp_skill = skill_fairy_actives[skill_index] as RoleSkillData;
            if (tmp_skill != null)
            {
                tmp_skill.skill_level = skill_level;
                tmp_skill.skillPos = skill_pos;
            }
        }
    }

    public void SetSkillInfo(int skill_index, int skill_level, int skill_pos)
    {
        // Looks the id up in the skill table to learn its type, then finds the live RoleSkillData.
        // An id that Init never placed is ignored.
        WDBSheetLine skill_data = CDataMgr.Skills.GetData(skill_index);
        if (skill_data != null)
        {
            int skill_type = skill_data.GetData<int>(WDB_SkillTableField.Skill_Type);
            RoleSkillData skill = null;

            switch (skill_type)
            {
                case 1://主动技能
                    skill = GetSkillDataById(skill_index);
                    break;
                case 2://技能附加型
                    skill = GetSkillSkillPassiveDataById(skill_index);
                    break;
                case 3://技能修正型
                    for (int i = 0; i < MAX_SKILLPASSIVES_GROUPS; i++)
                    {
                        for (int j = 0; j < MAX_SKILLPASSIVES_PERCOUNT; j++)
                        {
                            // The break exits only the column loop. The group loop keeps going, so
                            // a later match would replace this one.
                            if (skill_passives[i, j] != null && skill_passives[i, j].GetID() == skill_index)
                            {
                                skill = skill_passives[i, j];
                                break;
                            }
                        }
                    }
                    break;
            }

            if (skill != null)
            {
                // Every matched skill is unlocked and given the slot. Passing -1 leaves it out of
                // GetUsableSkillsToGame and FullEquipSkill.
                skill.skill_level = skill_level;
                
                skill.isLock = false;
                skill.skillPos = skill_pos;
            }
        }
    }
}
