/*
 * Holds one player's display, animation and combat data, filled from network protocol messages.
 * ParseAttribute copies battle stats from a PlayerBattleAttr. The two ParsePlayer overloads set
 * name, level, prestige, VIP, fairy ids, ranks and titles: the RoleAttr overload reads client-wide
 * globals, and the PlayerAttr overload reads the message itself. Both finish with InitGemPercent,
 * which finds the battle attributes through GetBattleAttr and turns gem resonance into damage
 * multipliers. ParseSkills needs Profession to be set first, so it must run after a ParsePlayer
 * call. Most combat values are stored as SafeInteger fields and exposed as int properties through
 * implicit conversions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using net_protocol;

public class ModelPlayer : ModelBase
{
    #region -- Private Members

    private int m_prestige = 0; // 声望
    private int m_vip = 0; // vip等级

    /// <summary>
    /// Readonly, so the list instance handed out by PlayerTitle never changes; ParsePlayerTitle
    /// clears and refills it in place, and callers holding the reference see the new contents.
    /// </summary>
    private readonly List<PlayerTitleModel> m_playerTitle = new List<PlayerTitleModel>();

    private int m_iUnder_Change_Dir;
    private int m_iProfession;
    private int m_iType;
    private int m_iUnder_Move;
    private int m_iUnder_Type;
    private float m_fZoom;
    private int m_iTarget;
    private float m_fCheckTime;
    private int m_iview;

    private string m_sAI_Ids;
    private string m_sStandClip;
    private string m_sRunClip;
    public string m_sAttack_Ids;
    public string m_sSkill_Ids;
    public string m_sAnimation_Tree;
    private string m_sPrefab;
    private int m_iActor;
    /// <summary>
    /// Starts at 1, but both ParsePlayer overloads reset it to 0 before looking up a fairy, so
    /// after parsing it is 0 when none is found.
    /// </summary>
    private int m_iFairyId = 1;
    private int m_iDisplayFairyID = 1;
    private string m_sHead_img;
    private string m_sImage;
    private string m_sWeapon;
    private string m_sBody;
    private string m_sBefore;
    private string m_sAfter;

    private int m_iCollider_Width;
    private int m_iCollider_Height;
    private int m_iIs_Out;

    /// <summary>
    /// Kept as a SafeInteger; the Level property converts to and from int implicitly, so callers
    /// never handle the wrapper type.
    /// </summary>
    private SafeInteger m_iLevel = 0;

    private string m_sdown;
    private string m_sroar1;
    private string m_sroar2;
    private string m_sroar3;
    private string m_sroar4;
    private string m_sTalk;
    private int m_nTypeCode;
    private int m_iMove;
    private int m_nGhost;

    /// <summary>
    /// Assigned only by ParseSkills, and only when it receives a non-null list; until then it stays
    /// null.
    /// </summary>
    public ArrayList UsableSkills;

    /// <summary>
    /// ParseRanks clears and rebuilds this list on each call, so ranks from an earlier parse never
    /// linger.
    /// </summary>
    private List<RankModel> m_ranks = new List<RankModel>();
    private SafeInteger m_lLife = 0;
    private SafeInteger m_lStr = 0;
    private SafeInteger m_lInt = 0;
    private SafeInteger m_lStunt = 0;

    /// <summary>
    /// These base combat values are public fields as well as int properties. AddDifficulty writes
    /// the fields directly, and ParseAttribute writes them through the properties.
    /// </summary>
    public SafeInteger m_iPhysics_Attack = 0;
    public SafeInteger m_iMagic_Attack = 0;
    public SafeInteger m_iStunt_Attack = 0;
    public SafeInteger m_iPhysics_Defence = 0;
    public SafeInteger m_iMagic_Defence = 0;
    public SafeInteger m_iStunt_Defence = 0;

    public SafeInteger m_iFlame_Attack = 0;
    public SafeInteger m_iFlame_Defence = 0;
    public SafeInteger m_iFlame_Eff_1_Pro = 0;
    public SafeInteger m_iFlame_Eff_2_Pro = 0;

    public SafeInteger m_iIce_Attack = 0;
    public SafeInteger m_iIce_Defence = 0;
    public SafeInteger m_iIce_Eff_1_Pro = 0;
    public SafeInteger m_iIce_Eff_2_Pro = 0;

    public SafeInteger m_iDark_Attack = 0;
    public SafeInteger m_iDark_Defence = 0;
    public SafeInteger m_iDark_Eff_1_Pro = 0;
    public SafeInteger m_iDark_Eff_2_Pro = 0;

    public SafeInteger m_iThunder_Attack = 0;
    public SafeInteger m_iThunder_Defence = 0;
    public SafeInteger m_iThunder_Eff_1_Pro = 0;
    public SafeInteger m_iThunder_Eff_2_Pro = 0;

    public SafeInteger m_iHit = 0;
    public SafeInteger m_iDuck = 0;
    public SafeInteger m_iCrt = 0;
    public SafeInteger m_iTenacity = 0;
    public SafeInteger m_iWard = 0;
    public SafeInteger m_iBrokenArmour = 0;

    /// <summary>
    /// This bonus group sits apart from the base values. ParseAttribute, AddDifficulty and the
    /// other methods in this class never read or write it.
    /// </summary>
    public SafeInteger AddedStr = 0;
    public SafeInteger AddedInt = 0;
    public SafeInteger AddedStunt = 0;

    public SafeInteger AddedPhysics_Attack = 0;
    public SafeInteger AddedMagic_Attack = 0;
    public SafeInteger AddedStunt_Attack = 0;
    public SafeInteger AddedPhysics_Defence = 0;
    public SafeInteger AddedMagic_Defence = 0;
    public SafeInteger AddedStunt_Defence = 0;

    public SafeInteger AddedFlame_Attack = 0;
    public SafeInteger AddedFlame_Defence = 0;

    public SafeInteger AddedIce_Attack = 0;
    public SafeInteger AddedIce_Defence = 0;

    public SafeInteger AddedDark_Attack = 0;
    public SafeInteger AddedDark_Defence = 0;
    public SafeInteger AddedThunder_Attack = 0;
    public SafeInteger AddedThunder_Defence = 0;

    public SafeInteger AddedFlame_Eff_1_Pro = 0;
    public SafeInteger AddedFlame_Eff_2_Pro = 0;

    public SafeInteger AddedIce_Eff_1_Pro = 0;
    public SafeInteger AddedIce_Eff_2_Pro = 0;

    public SafeInteger AddedDark_Eff_1_Pro = 0;
    public SafeInteger AddedDark_Eff_2_Pro = 0;
    public SafeInteger AddedThunder_Eff_1_Pro = 0;
    public SafeInteger AddedThunder_Eff_2_Pro = 0;
    public SafeInteger AddedHit = 0;
    public SafeInteger AddedDuck = 0;
    public SafeInteger AddedCrt = 0;
    public SafeInteger AddedTenacity = 0;
    public SafeInteger AddedWard = 0;
    public SafeInteger AddedBrokenArmour = 0;
    public SafeInteger AddedDamage = 0;

    /// <summary>
    /// Multipliers set by InitGemPercent. They stay at their last value, initially 1, when no
    /// battle attributes are found for the role.
    /// </summary>
    public float IncDamagePer = 1f;
    public float DecDamagePer = 1f;

    /// <summary>
    /// Exposed through Element; no method in this class sets it.
    /// </summary>
    private float m_ElementPro = 0f;

    #endregion

    #region --Public Members

    public int Vip
    {
        get { return m_vip; }
        set { m_vip = value; }
    }

    public List<PlayerTitleModel> PlayerTitle
    {
        get { return m_playerTitle; }
    }

    public List<RankModel> Ranks
    {
        get { return m_ranks; }
    }

    public int Level
    {
        get { return m_iLevel; }
        set { m_iLevel = value; }
    }

    public int Prestige
    {
        get { return m_prestige; }
        set { m_prestige = value; }
    }

    public int Under_Change_Dir
    {
        get { return m_iUnder_Change_Dir; }
        set { m_iUnder_Change_Dir = value; }
    }

    public int Profession
    {
        get { return m_iProfession; }
        set { m_iProfession = value; }
    }

    public int Life
    {
        get { return m_lLife; }
        set { m_lLife = value; }
    }

    public int Type
    {
        get { return m_iType; }
        set { m_iType = value; }
    }

    public int Under_Move
    {
        get { return m_iUnder_Move; }
        set { m_iUnder_Move = value; }
    }

    public int Under_Type
    {
        get { return m_iUnder_Type; }
        set { m_iUnder_Type = value; }
    }

    public float Zoom
    {
        get { return m_fZoom; }
        set { m_fZoom = value; }
    }

    public float Check_Time
    {
        get { return m_fCheckTime; }
        set { m_fCheckTime = value; }
    }

    public int View
    {
        get { return m_iview; }
        set { m_iview = value; }
    }

    public string AI_Ids
    {
        get { return m_sAI_Ids; }
        set { m_sAI_Ids = value; }
    }

    public int Str
    {
        get { return m_lStr; }
        set { m_lStr = value; }
    }

    public int Int
    {
        get { return m_lInt; }
        set { m_lInt = value; }
    }

    public int Stunt
    {
        get { return m_lStunt; }
        set { m_lStunt = value; }
    }

    public int Physics_Attack
    {
        get { return m_iPhysics_Attack; }
        set { m_iPhysics_Attack = value; }
    }

    public int Magic_Attack
    {
        get { return m_iMagic_Attack; }
        set { m_iMagic_Attack = value; }
    }

    public int Stunt_Attack
    {
        get { return m_iStunt_Attack; }
        set { m_iStunt_Attack = value; }
    }

    public int Physics_Defence
    {
        get { return m_iPhysics_Defence; }
        set { m_iPhysics_Defence = value; }
    }

    public int Magic_Defence
    {
        get { return m_iMagic_Defence; }
        set { m_iMagic_Defence = value; }
    }

    public int Stunt_Defence
    {
        get { return m_iStunt_Defence; }
        set { m_iStunt_Defence = value; }
    }

    public int Hit
    {
        get { return m_iHit; }
        set { m_iHit = value; }
    }

    public int Duck
    {
        get { return m_iDuck; }
        set { m_iDuck = value; }
    }

    public int Crt
    {
        get { return m_iCrt; }
        set { m_iCrt = value; }
    }

    public int Tenacity
    {
        get { return m_iTenacity; }
        set { m_iTenacity = value; }
    }

    public int BrokenArmour
    {
        get { return m_iBrokenArmour; }
        set { m_iBrokenArmour = value; }
    }

    public int Ward
    {
        get { return m_iWard; }
        set { m_iWard = value; }
    }

    public int Flame_Attack
    {
        get { return m_iFlame_Attack; }
        set { m_iFlame_Attack = value; }
    }

    public int Flame_Defence
    {
        get { return m_iFlame_Defence; }
        set { m_iFlame_Defence = value; }
    }

    public int Flame_Eff_1_Pro
    {
        get { return m_iFlame_Eff_1_Pro; }
        set { m_iFlame_Eff_1_Pro = value; }
    }

    public int Flame_Eff_2_Pro
    {
        get { return m_iFlame_Eff_2_Pro; }
        set { m_iFlame_Eff_2_Pro = value; }
    }

    public int Ice_Attack
    {
        get { return m_iIce_Attack; }
        set { m_iIce_Attack = value; }
    }

    public int Ice_Defence
    {
        get { return m_iIce_Defence; }
        set { m_iIce_Defence = value; }
    }

    public int Ice_Eff_1_Pro
    {
        get { return m_iIce_Eff_1_Pro; }
        set { m_iIce_Eff_1_Pro = value; }
    }

    public int Ice_Eff_2_Pro
    {
        get { return m_iIce_Eff_2_Pro; }
        set { m_iIce_Eff_2_Pro = value; }
    }

    public int Dark_Attack
    {
        get { return m_iDark_Attack; }
        set { m_iDark_Attack = value; }
    }

    public int Dark_Defence
    {
        get { return m_iDark_Defence; }
        set { m_iDark_Defence = value; }
    }

    public int Dark_Eff_1_Pro
    {
        get { return m_iDark_Eff_1_Pro; }
        set { m_iDark_Eff_1_Pro = value; }
    }

    public int Dark_Eff_2_Pro
    {
        get { return m_iDark_Eff_2_Pro; }
        set { m_iDark_Eff_2_Pro = value; }
    }

    public int Thunder_Attack
    {
        get { return m_iThunder_Attack; }
        set { m_iThunder_Attack = value; }
    }

    public int Thunder_Defence
    {
        get { return m_iThunder_Defence; }
        set { m_iThunder_Defence = value; }
    }

    public int Thunder_Eff_1_Pro
    {
        get { return m_iThunder_Eff_1_Pro; }
        set { m_iThunder_Eff_1_Pro = value; }
    }

    public int Thunder_Eff_2_Pro
    {
        get { return m_iThunder_Eff_2_Pro; }
        set { m_iThunder_Eff_2_Pro = value; }
    }

    public string StandClip
    {
        get { return m_sStandClip; }
        set { m_sStandClip = value; }
    }

    public string RunClip
    {
        get { return m_sRunClip; }
        set { m_sRunClip = value; }
    }

    public string Attack_Ids
    {
        get { return m_sAttack_Ids; }
        set { m_sAttack_Ids = value; }
    }

    public string Skill_Ids
    {
        get { return m_sSkill_Ids; }
        set { m_sSkill_Ids = value; }
    }

    public string Animation_Tree
    {
        get { return m_sAnimation_Tree; }
        set { m_sAnimation_Tree = value; }
    }

    public string Prefab
    {
        get { return m_sPrefab; }
        set { m_sPrefab = value; }
    }

    public int Actor
    {
        get { return m_iActor; }
        set { m_iActor = value; }
    }

    public int Fairy_Id
    {
        get { return m_iFairyId; }
        set { m_iFairyId = value; }
    }

    public int DisplayFairy_Id
    {
        get { return m_iDisplayFairyID; }
        set { m_iDisplayFairyID = value; }
    }

    public string Head_img
    {
        get { return m_sHead_img; }
        set { m_sHead_img = value; }
    }

    public string Image
    {
        get { return m_sImage; }
        set { m_sImage = value; }
    }

    public string Weapon
    {
        get { return m_sWeapon; }
        set { m_sWeapon = value; }
    }

    public string Body
    {
        get { return m_sBody; }
        set { m_sBody = value; }
    }

    public string Before
    {
        get { return m_sBefore; }
        set { m_sBefore = value; }
    }

    public string After
    {
        get { return m_sAfter; }
        set { m_sAfter = value; }
    }

    public int Collider_Width
    {
        get { return m_iCollider_Width; }
        set { m_iCollider_Width = value; }
    }

    public int Collider_Height
    {
        get { return m_iCollider_Height; }
        set { m_iCollider_Height = value; }
    }

    public int Is_Out
    {
        get { return m_iIs_Out; }
        set { m_iIs_Out = value; }
    }

    public string down
    {
        get { return m_sdown; }
        set { m_sdown = value; }
    }

    public string roar1
    {
        get { return m_sroar1; }
        set { m_sroar1 = value; }
    }

    public string roar2
    {
        get { return m_sroar2; }
        set { m_sroar2 = value; }
    }

    public string roar3
    {
        get { return m_sroar3; }
        set { m_sroar3 = value; }
    }

    public string roar4
    {
        get { return m_sroar4; }
        set { m_sroar4 = value; }
    }

    public string Talk
    {
        get { return m_sTalk; }
        set { m_sTalk = value; }
    }

    public int TypeCode
    {
        get { return m_nTypeCode; }
        set { m_nTypeCode = value; }
    }

    public int Move
    {
        get { return m_iMove; }
        set { m_iMove = value; }
    }

    public int Ghost
    {
        get { return m_nGhost; }
        set { m_nGhost = value; }
    }

    public float Element
    {
        get { return m_ElementPro; }
        set { m_ElementPro = value; }
    }

    #endregion

    #region -- Public Methods

    /// <summary>
    /// Overwrites level, life and every base and elemental combat stat from one battle-attribute
    /// message. A null argument changes nothing, and the Added* bonuses and gem multipliers are
    /// left as they are.
    /// </summary>
    public void ParseAttribute(PlayerBattleAttr attribute)
    {
        if (attribute != null)
        {
            Level = (int) attribute.level;
            Life = (int) attribute.life;
            Str = (int) attribute.strength;
            Int = (int) attribute.intelligence;
            Stunt = (int) attribute.stunt;

            Physics_Attack = (int) attribute.physics_attack;
            Physics_Defence = (int) attribute.physics_defence;

            Magic_Attack = (int) attribute.magic_attack;
            Magic_Defence = (int) attribute.magic_defence;
            Stunt_Attack = (int) attribute.stunt_attack;
            Stunt_Defence = (int) attribute.stunt_defence;
            Hit = (int) attribute.hit;
            Duck = (int) attribute.duck;
            Crt = (int) attribute.crit;
            Tenacity = (int)attribute.tenacity;
            BrokenArmour = (int)attribute.brokenarmour;
            Ward = (int) attribute.ward;

            // The protocol's fire/ice/dark/elec groups map to Flame/Ice/Dark/Thunder. In each
            // group the _dam field goes to Attack, _def to Defence, the bare name to Eff_1_Pro and
            // _eff to Eff_2_Pro.
            Flame_Attack = attribute.fire_dam;
            Flame_Defence = attribute.fire_def;
            Flame_Eff_1_Pro = attribute.fire;
            Flame_Eff_2_Pro = attribute.fire_eff;

            Ice_Attack = attribute.ice_dam;
            Ice_Defence = attribute.ice_def;
            Ice_Eff_1_Pro = attribute.ice;
            Ice_Eff_2_Pro = attribute.ice_eff;

            Dark_Attack = attribute.dark_dam;
            Dark_Defence = attribute.dark_def;
            Dark_Eff_1_Pro = attribute.dark;
            Dark_Eff_2_Pro = attribute.dark_eff;

            Thunder_Attack = attribute.elec_dam;
            Thunder_Defence = attribute.elec_def;
            Thunder_Eff_1_Pro = attribute.elec;
            Thunder_Eff_2_Pro = attribute.elec_eff;
        }
    }

    /// <summary>
    /// Fills the local player's profile. Name, level and prestige come from the message, while
    /// fairy, VIP, ranks and titles come from client-wide managers and state.
    /// </summary>
    public void ParsePlayer(RoleAttr attr)
    {
        if(attr != null)
        {
            // Guards keep the current value when the message carries an empty name, a level of 0
            // or below, or a negative prestige.
            if (attr.name != null && attr.name != string.Empty)
                Name = attr.name;

            if (attr.level > 0)
                Level = attr.level;

            if (attr.prestige >= 0)
                Prestige = attr.prestige;
            // Reset first, so a missing FairyMgr or a null fairy gives 0 rather than a value left
            // over from an earlier parse.
            Fairy_Id = 0;
            if (Client.FairyMgr != null && Client.FairyMgr.GetFairy() != null)
            {
                Fairy_Id = Client.FairyMgr.GetFairy().ID;
            }
            // Unlike Fairy_Id, this is not reset: without a FairyMgr the previous display id is
            // kept.
            if (Client.FairyMgr != null)
                DisplayFairy_Id = Client.FairyMgr.DisplaySpriteID;
            Profession = attr.occupation;
            Vip = Client.VipMgr.Vip.Level;
            // Ranks and titles come from the client's own stored lists and masks, not from attr.
            ParseRanks(Client.ClientRanks, Singleton<Client>.Instance.m_PveRankState);
            ParsePlayerTitle(Client.PlayerTitle);                      

            // Runs last. It reads Client.RoleBattle or Client.PlayerList through GetBattleAttr, so
            // those must already hold this role's data for the multipliers to change.
            InitGemPercent(attr.role_id);
        }
    }

    /// <summary>
    /// Fills another player's profile entirely from the PlayerAttr message, using the same name,
    /// level and prestige guards as the RoleAttr overload.
    /// </summary>
    public void ParsePlayer(PlayerAttr attr)
    {
        if(attr != null)
        {
            if (attr.name != null && attr.name != string.Empty)
                Name = attr.name;

            if (attr.level > 0)
                Level = attr.level;

            if (attr.prestige >= 0)
                Prestige = attr.prestige;

            Vip = attr.vip;

            ParseRanks(attr.rank_list, attr.rank_state);
            ParsePlayerTitle(attr.title);

            Profession = attr.occupation;
            // Only the first entry of sprites is used as the fairy id; an empty list leaves it at
            // 0.
            Fairy_Id = 0;
            if (attr.sprites.Count > 0)
            {
                Fairy_Id = attr.sprites[0];
            }
            DisplayFairy_Id = attr.display_sprite;

            InitGemPercent(attr.role_id);
        }
    }

    /// <summary>
    /// Rebuilds the title list from the PlayerTitle data table. Each record's column 0 is the title
    /// id and column 1 its order, and a record is kept when the id's bit is set in the 64-bit mask.
    /// </summary>
    public void ParsePlayerTitle(long title)
    {
        m_playerTitle.Clear();

        int recordNum = CDataMgr.PlayerTitle.GetRecordCount();
        for (int i = 0; i < recordNum; i++ )
        {
            int itId = CDataMgr.PlayerTitle.GetDataByNumber<int>(i, 0);
            int order = CDataMgr.PlayerTitle.GetDataByNumber<int>(i, 1);
            // Example: title = 5 (binary 101) sets bits 0 and 2, so only records with ids 1 and 3
            // are added.
            if (CheckTitleFlag(itId, title))
            {
                PlayerTitleModel model = new PlayerTitleModel(itId, order);
                m_playerTitle.Add(model);
            }
        }
    }

    /// <summary>
    /// Turns each PBRank into a RankModel in list order. Its display flag is taken from the bit of
    /// rankStatus that matches its rank type.
    /// </summary>
    public void ParseRanks(List<PBRank> rankList, int rankStatus)
    {
        m_ranks.Clear();
        foreach (PBRank info in rankList)
        {
            RankModel model = new RankModel();
            model.Rank = info.rank;
            model.Type = info.rank_type;
            // Example: rank_type 2 with rankStatus 6 (binary 110) tests 1 << 1 = 2; since 2 & 6 =
            // 2 > 0, the rank is displayed.
            model.IsDiaplay = CheckFlag(info.rank_type, rankStatus);
            m_ranks.Add(model);
        }
    }

    /// <summary>
    /// Bit indices are 1-based: i = 1 tests the lowest bit of status.
    /// </summary>
    bool CheckFlag(int i, int status)
    {
        int value = 1 << (i - 1);
        int and = value & status;

        return and > 0;
    }

    /// <summary>
    /// 64-bit form of CheckFlag, used for title masks; i = 1 again tests the lowest bit.
    /// </summary>
    bool CheckTitleFlag(int i, long status)
    {
        long value = 1L << (i - 1);
        long and = value & status;

        return and > 0;
    }

    /// <summary>
    /// Builds a fresh SkillList for the current Profession and replaces UsableSkills with its
    /// game-ready list.
    /// </summary>
    public void ParseSkills(List<Skill> skills)
    {
        if (skills != null)
        {
            SkillList skillList = new SkillList();
            // SkillList is set up from Profession, so ParsePlayer must set Profession before this
            // call.
            skillList.Init(Profession);
            // Every incoming skill is passed to all three setters, along with its id, level and
            // (where used) position; SkillList decides which ones apply.
            foreach (var skill in skills)
            {
                // 玩家主动技能
                skillList.SetSkillInfo(skill.skill_id, skill.level, skill.pos);

                // 精灵被动技能
                skillList.SetFairyPassiveSkillInfo(skill.skill_id, skill.level);

                // 精灵主动技能
                skillList.SetFairyActiveSkillInfo(skill.skill_id, skill.level, skill.pos);
            }
            UsableSkills = skillList.GetUsableSkillsToGame();
        }
    }

    /// <summary>
    /// Scales the three attacks, three defences and life by the factor, truncating toward zero.
    /// Example: 101 * 1.5 = 151.5 becomes 151. Calling it twice compounds the scaling, and no other
    /// stat changes.
    /// </summary>
    public void AddDifficulty(float difficulty)
    {
        m_iPhysics_Attack = (int)(difficulty * m_iPhysics_Attack);
        m_iMagic_Attack = (int)(m_iMagic_Attack * difficulty);
        m_iStunt_Attack = (int)(m_iStunt_Attack * difficulty);
        m_iPhysics_Defence = (int)(m_iPhysics_Defence * difficulty);
        m_iMagic_Defence = (int)(m_iMagic_Defence * difficulty);
        m_iStunt_Defence = (int)(m_iStunt_Defence * difficulty);
        m_lLife = (int)(m_lLife * difficulty);
    }

    /// <summary>
    /// Returns null when there is no active SceneControl.mSelf or when no source matches the role
    /// id.
    /// </summary>
    public PlayerBattleAttr GetBattleAttr(Int64 sessionId)
    {
        if(SceneControl.mSelf == null)
            return null;

        PlayerBattleAttr attr = null;
        // Only in scene types 0, 3 and 4 can the local role's own battle data answer a lookup for
        // its own id.
        if (SceneControl.mSelf.SceneType == 0 || SceneControl.mSelf.SceneType == 4 || SceneControl.mSelf.SceneType == 3)
        {
            if (sessionId == Client.ClientRole.role_id)
            {
                attr = Client.RoleBattle.Battle;
            }
        }

        // A later match in PlayerList replaces any value found above. The first player with this
        // role_id wins.
        for (int i = 0; i < Client.PlayerList.Count; ++i)
        {
            PlayerAttr player = Client.PlayerList[i];
            if (player != null && player.role_id == sessionId)
            {
                attr = player.battleAttr;
                break;
            }
        }
        return attr;
    }

    /// <summary>
    /// 初始化宝石天赋伤害减免数据
    /// </summary>
    public void InitGemPercent(Int64 sessionId)
    {
        // Sums the resonance bonuses from all gems as integer values, which are later divided by
        // 10000.
        int decDamagePer = 0;
        int incDamagePer = 0;
        PlayerBattleAttr attr = GetBattleAttr(sessionId);
        if (attr != null)
        {
            for (int i = 0; i < attr.gem_resonance.Count; i++)
            {
                PBGemResonance gemRes = attr.gem_resonance[i];
                // Only levels above 5 count, shifted down by 5: a level-7 resonance builds
                // ConstantGemPhysics(2) and adds its values 1101 (increase) and 1102 (decrease).
                if (gemRes != null && gemRes.level > 5)
                {
                    ConstantGemPhysics gemPhy = new ConstantGemPhysics(gemRes.level - 5);
                    incDamagePer += gemPhy.GetValue(1101);
                    decDamagePer += gemPhy.GetValue(1102);
                }
            }
            // Caps the reduction at 9000, so DecDamagePer never falls below 0.1.
            if (decDamagePer >= 9000)
            {
                decDamagePer = 9000;
            }
            // Example: an increase total of 500 gives 1 + 0.05 = 1.05. A decrease total of 12000
            // is capped to 9000 and gives 1 - 0.9 = 0.1.
            float incDamageP = 1f + incDamagePer / 10000f;
            float decDamageP = 1f - decDamagePer / 10000f;
            IncDamagePer = incDamageP;
            DecDamagePer = decDamageP;
        }
    }
    #endregion
}
