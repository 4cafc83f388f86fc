/*
 * Holds the client's static data tables in one singleton, each table a WDBData that a static
 * property loads the first time it is read. Each table getter passes a path under "Data/" to
 * InitDBData, which fetches "<path>.ndb" through DataLoader, adds "<path>.tbl" when that also
 * exists, and returns the table for the getter to cache in its private field. A missing .ndb
 * leaves the field null, so the next read tries again. Setters overwrite a cached table, and Clear
 * nulls all of them through reflection so that later reads reload from the assets. Init loads the
 * text table eagerly and initialises the two helper objects, while GetText and
 * GetPublicEffectString read single cells through the lazy properties.
 */
using UnityEngine;
using System;
using System.Reflection;
using System.Text;

/// <summary>
/// The Singleton base supplies the one instance whose private fields hold every table. Because
/// those fields are private, outside code reaches a table only through its static property, which
/// also performs the lazy load.
/// </summary>
public class CDataMgr : Singleton<CDataMgr>
{
    #region const define
    #endregion
    #region private
    /// <summary>
    /// Each WDBData field stays null until its property's getter first loads it. It goes back to
    /// null when that property's setter receives null, or when Clear runs.
    /// </summary>
    WDBData m_DB_Compensate;
    /// <summary>
    /// Backs RankOrder, whose getter loads it from Data/compositor, so the asset name does not
    /// follow the field name.
    /// </summary>
    WDBData m_DB_Rank;
    /// <summary>
    /// Backs PlayerTitle, which loads it from Data/design rather than from an asset named after the
    /// field.
    /// </summary>
    WDBData m_DB_PlayerTitle;
    /// <summary>
    /// Backs Treasure, loaded from Data/treasure_arthur. m_DB_TreasureNew below is a separate table
    /// loaded from Data/treasure_new.
    /// </summary>
    WDBData m_DB_Treasure;
    WDBData m_DB_TreasureNew;
    WDBData m_DB_VipAward;
    WDBData m_DB_LoginAward;
    WDBData m_DB_Franchise;
    WDBData m_DB_LargesseScene;     //data/largessescene
    WDBData m_DB_Shop;
    WDBData m_DB_Vip;
    WDBData m_DB_Gift;
    WDBData m_DB_GiftDay;
    WDBData m_DB_GiftLevel;
    /// <summary>
    /// Backs Text. Unlike the other tables it is also loaded eagerly by InitText, and GetText reads
    /// it on every call.
    /// </summary>
    WDBData m_DB_Text;
    WDBData m_DB_Item;
    WDBData m_DB_Equip;
    WDBData m_DB_Gem;
    WDBData m_DB_Achi;
    WDBData m_DB_Players;
    WDBData m_DB_Attacks;
    WDBData m_DB_Deaths;
    WDBData m_DB_MEmitters;
    WDBData m_DB_MBullets;
    WDBData m_DB_Skills;
    WDBData m_DB_SkillInitiatives;
    WDBData m_DB_SkillPassives;
    WDBData m_DB_Monsters;
    WDBData m_DB_MonsterValue;
    WDBData m_DB_MonsterAIs;
    WDBData m_DB_AttackAreas;
    WDBData m_DB_Effects;
    WDBData m_DB_MBuffers;
    /// <summary>
    /// Backs PublicEffects, loaded from Data/PublicEffect. GetPublicEffectString reads it with no
    /// null check.
    /// </summary>
    WDBData m_DB_PublicEffect;
    WDBData m_DB_EquipCraft;
    WDBData m_DB_Trade20;
    WDBData m_DB_Cost;
    WDBData m_DB_Actor;
    /// <summary>
    /// Backs MFairys, which loads Data/Fairys. The field name has no M prefix, unlike the property.
    /// </summary>
    WDBData m_DB_Fairys;
    WDBData m_DB_Battle;
    WDBData m_DB_GameScene;
    WDBData m_DB_Exp;
    WDBData m_DB_Quest;
    WDBData m_DB_NPC;
    WDBData m_DB_ActivityNpc;
    WDBData m_DB_Dialog;
    WDBData m_DB_GSMaterial;
    WDBData m_DB_Numen;
    WDBData m_DB_Angel;
    WDBData m_DB_GodPower;
    /// <summary>
    /// Backs ButtonOpen, which loads Data/ButtonOpen. The field is spelled differently from the
    /// property, so search for both names when tracing uses.
    /// </summary>
    WDBData m_DB_ButonOpen;
    WDBData m_DB_Guide;
    WDBData m_DB_PopUp;

    WDBData m_DB_Star;
    WDBData m_DB_StarAward;
    /// <summary>
    /// Backs MCross, which loads it from Data/Cross.
    /// </summary>
    WDBData m_DB_ModelCross;
    WDBData m_DB_Knight;
    WDBData m_DB_ArenaAward;

    WDBData m_DB_Hint;
    WDBData m_DB_LoadingText;

    //npc表覆盖SoloScene表
    WDBData m_DB_City;
    /// <summary>
    /// Backs SoulCity, loaded from Data/Soul_City. It is separate from the Ghost tables, which also
    /// use Soul_ asset names.
    /// </summary>
    WDBData m_DB_SoulCity;
    WDBData m_DB_CityTrigger;

    //炼金
    WDBData m_DB_Alchemy;

    //活动
    WDBData m_DB_DialyLoginAward;

    //打怪说话内容
    WDBData m_DB_MonsterSpeek;

    //新手引导
    WDBData m_DB_GuideHint;

    WDBData m_DB_MEvents;       //国王庆典
    /// <summary>
    /// MMove fills this field from Data/Moves.
    /// </summary>
    WDBData m_DB_MMove;    //data/actormove
    WDBData m_DB_MSuperaddition;

    //runesuit
    WDBData m_DB_Rune;
    /// <summary>
    /// Backs Runecord, loaded from Data/runecord. RuneSuit, Rune, RuneEffect and RuneResonate each
    /// keep their own field.
    /// </summary>
    WDBData m_DB_Runecord;
    WDBData m_DB_RuneSuit;
    WDBData m_DB_RuneEffect;

    //爬塔
    WDBData m_DB_Tower;
    //活动时间表
    WDBData m_DB_Activity;
    //工会等级表//帮派建设描述表
    WDBData m_DB_GangLevelExp;
    /// <summary>
    /// Backs GangBuildDesc, loaded from Data/BuildDesc. GangLevelExp above loads from Data/Union
    /// and GangBuild below from Data/Build.
    /// </summary>
    WDBData m_DB_GangBuildDesc;
    WDBData m_DB_GangBuild;

    //转运老虎机
    WDBData m_DB_TigerMachine;
    //Battle_award
    WDBData m_DB_BattleAward;
    //SenceValue
    WDBData m_DB_SceneValue;
    //GangTower
    WDBData m_DB_GangTower;
    //GogExchange
    WDBData m_DB_GodExChange;
    //Gog_Craft
    WDBData m_DB_GodCraft;

    //Support
    WDBData m_DB_Support;

    //GodNumen
    WDBData m_DB_GodNumen;

    //Ghost
    WDBData m_DB_Ghost;
    /// <summary>
    /// The Ghost fields load from Data/Soul and from Data/Soul_Level, Soul_Attaches, Soul_Quality,
    /// Soul_Colour, Soul_Card and Soul_Config, each through its own property.
    /// </summary>
    WDBData m_DB_GhostLevel;
    WDBData m_DB_GhostAttaches;
    WDBData m_DB_GhostQuality;
    WDBData m_DB_GhostColor;
    WDBData m_DB_GhostCard;
    WDBData m_DB_GhostConfig;


    //Fcuction
    WDBData m_DB_ItemFunction;

    //Title
    WDBData m_DB_Title;
    WDBData m_DB_ChallengeQuest;
    //Tarot
    WDBData m_DB_Tarot;
    //Help
    WDBData m_DB_Help;

    //GemPhysics
    WDBData m_DB_GemPhysics;

    //PVP
    WDBData m_DB_PvsModel;

    //副本闯关配置信息
    WDBData m_DB_ChallengeScene;
    /// <summary>
    /// Backs Barier, loaded from Data/Gods_Barrier. The fields from here through m_DB_GodErare all
    /// load from Data/Gods_ assets, for example m_DB_MagicBox from Data/Gods_Ebox.
    /// </summary>
    WDBData m_DB_Barier;
    WDBData m_DB_BarierArrow;
    WDBData m_DB_MagicBox;
    WDBData m_DB_GodWeapon;
    WDBData m_DB_GodGongMing;
    WDBData m_DB_GodSoulAttr;
    WDBData m_DB_GodSoulElement;
    WDBData m_DB_GodErare;

	//PVP
    WDBData m_DB_PvsRank;
    //符文共鸣
    WDBData m_DB_RuneResonate;
    //PVP次数购买花费
    WDBData m_DB_PvsBuyTime;
    /// <summary>
    /// Backs PVIntroduce, loaded from Data/PV_introduce. m_DB_PV_Part backs PVPart.
    /// </summary>
    WDBData m_DB_PV_introduce;
    WDBData m_DB_PV_Part;

    //护镖
    WDBData m_DB_Convoy;
    WDBData m_DB_ConvoyExplain;
    WDBData m_DB_ConvoyPeople;
    WDBData m_DB_ConvoyWay;
    WDBData m_DB_ConvoyBirth;
    WDBData m_DB_ConvoyExpend;


    //魔翅
    WDBData m_DB_WingVirtue;        //美德表
    /// <summary>
    /// These wing fields load from Data/Wi_ assets, with two differences. m_DB_Goddess loads from
    /// Data/Goddess, and m_DB_WingBattle reads Data/Wi_Barrier. m_DB_WingVirtueLevel is exposed as
    /// VirtueLevel.
    /// </summary>
    WDBData m_DB_WingWing;          //翅膀表
    WDBData m_DB_WingVirtueLevel;   //转生经验表
    WDBData m_DB_WingHell;          //魔界表
    WDBData m_DB_WingBattle;        //屏障表
    WDBData m_DB_Goddess;           //女神图鉴表
    WDBData m_DB_WingHeaven;        //天界表
    WDBData m_DB_WingConfig;        //参数表
    WDBData m_DB_WingTimeCost;      //图鉴月累计消费表
    WDBData m_DB_WingIntroduce;     //图鉴说明表
    WDBData m_DB_WingPercent;       //概率参数表

    //附魔
    WDBData m_DB_Enchant_Power;     //战斗力表
    WDBData m_DB_Enchant_Exp;       //卡牌将自己吃输出经验
    WDBData m_DB_Enchant_Progress;  //精灵成长度

	//GVG
    WDBData m_DB_GvgRes;            //资源地配置
    /// <summary>
    /// The GvG fields here load from Data/GvG_face, GvG_land and GvG_config, and m_DB_GvgRes above
    /// loads from Data/GvG_resource. The Gvg fields further down use an upper-case Data/GVG_ prefix
    /// instead.
    /// </summary>
    WDBData m_DB_GvGFace;
    WDBData m_DB_GvGLand;
    WDBData m_DB_GvGConfig;

	//卡牌将中的洗练相关
    WDBData m_DB_Enchant_Craft; //洗练中属性池对应表

    //皇冠商城
    WDBData m_DB_ShopHG;


    #region 宠物
    //精灵
    WDBData m_DB_Pet_pet;
    //花朵表
    WDBData m_DB_FlowerExp;     //花朵经验表
    /// <summary>
    /// Backs FlowerNum, which loads Data/FlowerNumber rather than an asset spelled like the field.
    /// </summary>
    WDBData m_DB_FlowerNum;     //花朵数量表
    WDBData m_DB_FlowerExpend;  //花朵消耗表
    //宠物
    WDBData m_DB_Pet_config;    //精灵 - 宠物养成 - 配置表结构
    /// <summary>
    /// Backs Pet, which loads Data/Pet_ani rather than an asset named after the field.
    /// </summary>
    WDBData m_DB_Pet;           //精灵 - 宠物静态属性
    WDBData m_DB_Pet_traintype; //精灵 - 宠物养成类型
    WDBData m_DB_Pet_train;     //精灵 - 宠物养成
    WDBData m_DB_Pet_quality;   //精灵 - 品阶静态属性
    WDBData m_DB_Pet_level;     //精灵 - 天线等级静态属性

    #endregion

    /// <summary>
    /// The GVG stone, place, food, earth and introduce fields load from Data/GVG_ assets with
    /// matching suffixes, such as Data/GVG_stoneplace.
    /// </summary>
    WDBData m_DB_GvgStone;
    WDBData m_DB_GvgStonePlace;
    WDBData m_DB_GvgFood;
    WDBData m_DB_GvgEarth;
    WDBData m_DB_GvgIntroduce;

    //熔炉对话时间表
    WDBData m_DB_TalkTime;

    //宠物天赋技能效果表
    WDBData m_DB_ElementEffect;

    //精灵技能 宠物天赋
    //宠物天赋技能
    WDBData m_DB_Pet_skill;      //对应技能表
    /// <summary>
    /// Backs SkillHole, loaded from Data/SkillHole. m_DB_Pet_skill above is exposed as PetSkill and
    /// m_DB_Skill_lock as SkillLock.
    /// </summary>
    WDBData m_DB_Skill_hole;     //技能孔列表
    WDBData m_DB_Skill_lock;     //天赋技能列表

    //神器分裂
    WDBData m_DB_GodSplit;       //神器分裂表

    /// <summary>
    /// Backs GvGPower, loaded from Data/GVG_power.
    /// </summary>
    WDBData m_DB_GvgPower;      //GVG 战力表

    //骑士团
    WDBData m_DB_KninhtageBuff;
    /// <summary>
    /// The Knightage properties read and write these Kninhtage fields and load assets spelled
    /// Data/Kninhtage, so the property and asset spellings differ.
    /// </summary>
    WDBData m_DB_KninhtageUse;
    WDBData m_DB_KninhtageScene;

    WDBData m_DB_SkillPercent;
    /// <summary>
    /// Backs NewYearSign, loaded from Data/Sign. m_DB_Lantern below loads from Data/NewYearAward.
    /// </summary>
    WDBData m_DB_Sign;
    WDBData m_DB_Lantern;
    WDBData m_DB_SkillProbability;

    //活动时间配置表
    WDBData m_DB_SignTime;

    //新春老虎机
    WDBData m_DB_NewTiger;

    // 玩家祝福概率表
    WDBData m_DB_WishPercent;

	//Gvg的数据
    WDBData m_DB_GvgPrice;
    WDBData m_DB_GvgBuilding;
    /// <summary>
    /// Backs GvgSoldier, which loads the asset spelled Data/GVG_soidier.
    /// </summary>
    WDBData m_DB_GvgSoldier;
    WDBData m_DB_GvgBoat;
    WDBData m_DB_GvgCity;

    WDBData m_DB_Ring;
    WDBData m_DB_Ring_Element;

    WDBData m_DB_Ring_Gem;
    WDBData m_DB_Ring_Resonate;
    WDBData m_DB_TotemType;
    /// <summary>
    /// Backs Totem, loaded from Data/Totem_Deplete. TotemType, TotemConfig and TotemMoney load
    /// their own Totem_ assets.
    /// </summary>
    WDBData m_DB_Totem;
    WDBData m_DB_Ring_Config;
    WDBData m_DB_TotemConfig;
    WDBData m_DB_TotemMoney;
    WDBData m_DB_Renovate_Config;

    /// <summary>
    /// Created together with the singleton and initialised by Init, it is exposed read-only through
    /// EquipDeCraftFinder. Clear changes only WDBData properties, so this helper keeps its state.
    /// </summary>
    EquipDeCraftFinder m_EquipDeCraftFinder = new EquipDeCraftFinder();


    //DB
    static public DBProtoBase SharedProto = new DBProtoBase();
    #endregion

    #region public
    //后台config
    public static WDBData InitDBData(string name)
    {
        // Builds a new WDBData from a pair of assets named after name. For "Data/Texts" it loads
        // "Data/Texts.ndb" and then "Data/Texts.tbl". Nothing is cached here and each call loads
        // again, so keeping the result is up to the property that stores it.
        TextAsset ndb_data = Singleton<DataLoader>.Instance.Load(name + ".ndb") as TextAsset;
        // A null here covers both a missing .ndb and an asset that is not a TextAsset. Either way
        // the method returns null, so the calling getter keeps its field null and tries again on
        // its next read.
        if (ndb_data != null)
        {
            // The .tbl asset is looked up only once the .ndb exists, and its absence does not stop
            // the table from being built.
            TextAsset tbl_data = Singleton<DataLoader>.Instance.Load(name + ".tbl") as TextAsset;
            WDBData db = new WDBData();
            if (tbl_data != null)
            {
                // LoadNDB receives the raw bytes of both assets, the .ndb first and the .tbl
                // second.
                db.LoadNDB(ndb_data.bytes, tbl_data.bytes);
            }
            else
            {
                // With no .tbl, LoadNDB is still called, with null in place of the second buffer.
                db.LoadNDB(ndb_data.bytes, null);
            }
            return db;
        }
        return null;
    }

    /// <summary>
    /// Loads a BattleMapAsset straight from "Data/" + name, so "Arena" becomes "Data/Arena" with no
    /// extension added, unlike InitDBData. The result is not cached in any field. The as cast gives
    /// null when nothing loads or when the loaded object is of another type.
    /// </summary>
    public static BattleMapAsset GetBattleAsset(string name)
    {
        BattleMapAsset asset = Singleton<DataLoader>.Instance.Load("Data/" + name) as BattleMapAsset;
        return asset;
    }

    /// <summary>
    /// Assigns m_DB_Text without checking it first, so calling this again reloads Data/Texts even
    /// when the table is already cached. A missing asset leaves the field null.
    /// </summary>
    public void InitText()
    {
        m_DB_Text = CDataMgr.InitDBData("Data/Texts");
    }

    /// <summary>
    /// Loads the text table first, then initialises the equip-decraft finder and the god-split
    /// manager held by this instance. Every other table is left for its getter to load on first
    /// use.
    /// </summary>
    public void Init()
    {
        InitText();
        m_EquipDeCraftFinder.Init();
        m_GodSplitManager.Init();
    }

    /// <summary>
    /// Drops every cached table that has a public WDBData property. Because it uses reflection,
    /// properties added later are covered without editing this method. The next read of each such
    /// property reloads its assets through InitDBData.
    /// </summary>
    public void Clear()
    {
        //clear all WDBData obj
        Type type_this = this.GetType();
        // GetProperties with no binding flags returns public instance and static properties, so
        // the static table accessors of this class are included.
        PropertyInfo[] hPros = type_this.GetProperties();

        foreach (PropertyInfo info in hPros)
        {
            // The type test is exact: only properties declared as WDBData pass. EquipDeCraftFinder
            // and GodSplitMgr are skipped, so those helpers survive Clear.
            if (info.PropertyType == typeof(WDBData))
            {
                // Calling the setter, rather than writing the field, is what nulls each m_DB_
                // field. For static properties reflection ignores the target object passed here.
                info.SetValue(Singleton<CDataMgr>.Instance, null, null);              //属性的访问需要被访问的类的实例ex：info.GetValue(this,null)
            }
        }
    }

    /// <summary>
    /// Converts the enum to its int value and defers to the int overload, so an EClientText member
    /// and its numeric value return the same text.
    /// </summary>
    public static string GetText(EClientText id)
    {
        return CDataMgr.GetText((int)id);
    }

    /// <summary>
    /// Returns string.Empty when the text table cannot be loaded, and otherwise the m_nText column
    /// of row id. For id 12 with Texts loaded, the result is GetData(12, m_nText) cast to string.
    /// If GetData yields null, the cast keeps it null rather than turning it into string.Empty.
    /// </summary>
    public static string GetText(int id)
    {
        // Reading Text triggers the lazy load when needed, so a null here means Data/Texts.ndb
        // could not be loaded at all.
        if (CDataMgr.Text == null)
            return string.Empty;
        // The cast expects the m_nText cell to hold a string. Any other value type makes it throw
        // InvalidCastException.
        return (string)CDataMgr.Text.GetData(id, CClientTextTableField.m_nText);
    }

    /// <summary>
    /// Reads the Param column of row effect_id in the PublicEffect table and casts it to string.
    /// There is no empty-string fallback as in GetText, so PublicEffects must load for this call to
    /// succeed.
    /// </summary>
    public static string GetPublicEffectString(int effect_id)
    {
        return (string)CDataMgr.PublicEffects.GetData(effect_id, PublicEffectConfig.Param);
    }
    #endregion
    #region Properties
    /// <summary>
    /// Loads Data/Texts on first read and caches it in m_DB_Text, the same asset InitText loads.
    /// This lazy pattern repeats in every table property below. When the .ndb is missing, the
    /// getter returns null and tries again next time.
    /// </summary>
    public static WDBData Text
    {
        get
        {
            // A non-null field skips the load, so the asset pair is read once and then not again
            // until the field is nulled.
            if (Singleton<CDataMgr>.Instance.m_DB_Text == null)
                Singleton<CDataMgr>.Instance.m_DB_Text = CDataMgr.InitDBData("Data/Texts");
            return Singleton<CDataMgr>.Instance.m_DB_Text;
        }
        // Assigning null here, directly or through Clear, makes the next read reload from the
        // assets. Assigning a table replaces the cache without loading anything.
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Text = value;
        }
    }
    /// <summary>
    /// Loads Data/compensate, the .ndb plus the .tbl when present, on first read into
    /// m_DB_Compensate. A failed load is not remembered, so each read retries.
    /// </summary>
    public static WDBData Compensate
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Compensate == null)
                Singleton<CDataMgr>.Instance.m_DB_Compensate = CDataMgr.InitDBData("Data/compensate");
            return Singleton<CDataMgr>.Instance.m_DB_Compensate;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Compensate = value;
        }
    }
    /// <summary>
    /// Loads Data/largesseScene into m_DB_LargesseScene the first time it is read, then keeps
    /// returning that cached object.
    /// </summary>
    public static WDBData LargesseScene
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_LargesseScene == null)
                Singleton<CDataMgr>.Instance.m_DB_LargesseScene = CDataMgr.InitDBData("Data/largesseScene");
            return Singleton<CDataMgr>.Instance.m_DB_LargesseScene;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_LargesseScene = value;
        }
    }

    /// <summary>
    /// Caches Data/franchise in m_DB_Franchise. Setting null drops the table, and the next read
    /// reloads both assets.
    /// </summary>
    public static WDBData Franchise
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Franchise == null)
                Singleton<CDataMgr>.Instance.m_DB_Franchise = CDataMgr.InitDBData("Data/franchise");
            return Singleton<CDataMgr>.Instance.m_DB_Franchise;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Franchise = value;
        }
    }

    /// <summary>
    /// The first read loads Data/VipAward.ndb and Data/VipAward.tbl if present. Later reads return
    /// the cached m_DB_VipAward.
    /// </summary>
    public static WDBData VipAward
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_VipAward == null)
                Singleton<CDataMgr>.Instance.m_DB_VipAward = CDataMgr.InitDBData("Data/VipAward");
            return Singleton<CDataMgr>.Instance.m_DB_VipAward;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_VipAward = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/LoginAward. It returns null for as long as the .ndb asset cannot be
    /// loaded.
    /// </summary>
    public static WDBData LoginAward
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_LoginAward == null)
                Singleton<CDataMgr>.Instance.m_DB_LoginAward = CDataMgr.InitDBData("Data/LoginAward");
            return Singleton<CDataMgr>.Instance.m_DB_LoginAward;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_LoginAward = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/Shop. ShopHG loads Data/Shop_HG into its own field, so the two never
    /// share a table.
    /// </summary>
    public static WDBData Shop
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Shop == null)
                Singleton<CDataMgr>.Instance.m_DB_Shop = CDataMgr.InitDBData("Data/Shop");
            return Singleton<CDataMgr>.Instance.m_DB_Shop;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Shop = value;
        }
    }

    /// <summary>
    /// Loads Data/Vip into m_DB_Vip on demand. VipAward is a different table with its own field.
    /// </summary>
    public static WDBData Vip
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Vip == null)
                Singleton<CDataMgr>.Instance.m_DB_Vip = CDataMgr.InitDBData("Data/Vip");
            return Singleton<CDataMgr>.Instance.m_DB_Vip;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Vip = value;
        }
    }

	
	/// <summary>
	/// Loads Data/Gift lazily. GiftDay and GiftLevel read Data/Gift_Day and Data/Gift_Level into
	/// separate fields.
	/// </summary>
	public static WDBData Gift
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Gift == null)
                Singleton<CDataMgr>.Instance.m_DB_Gift = CDataMgr.InitDBData("Data/Gift");
            return Singleton<CDataMgr>.Instance.m_DB_Gift;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Gift = value;
        }
    }


    /// <summary>
    /// Lazy accessor for Data/Gift_Day, backed by m_DB_GiftDay. Clear resets it through this
    /// setter.
    /// </summary>
    public static WDBData GiftDay
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_GiftDay == null)
                Singleton<CDataMgr>.Instance.m_DB_GiftDay = CDataMgr.InitDBData("Data/Gift_Day");
            return Singleton<CDataMgr>.Instance.m_DB_GiftDay;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_GiftDay = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/Gift_Level. A failed load leaves m_DB_GiftLevel null, so the next
    /// read tries again.
    /// </summary>
    public static WDBData GiftLevel
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_GiftLevel == null)
                Singleton<CDataMgr>.Instance.m_DB_GiftLevel = CDataMgr.InitDBData("Data/Gift_Level");
            return Singleton<CDataMgr>.Instance.m_DB_GiftLevel;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_GiftLevel = value;
        }
    }

    /// <summary>
    /// Loads Data/item, spelled lower-case, on first read. The path is passed to DataLoader exactly
    /// as written.
    /// </summary>
    public static WDBData Item
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Item == null)
                Singleton<CDataMgr>.Instance.m_DB_Item = CDataMgr.InitDBData("Data/item");
            return Singleton<CDataMgr>.Instance.m_DB_Item;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Item = value;
        }
    }

    /// <summary>
    /// Loads Data/Equip into m_DB_Equip on first use. EquipCraft and the EquipDeCraftFinder helper
    /// are held separately.
    /// </summary>
    public static WDBData Equip
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Equip == null)
                Singleton<CDataMgr>.Instance.m_DB_Equip = CDataMgr.InitDBData("Data/Equip");
            return Singleton<CDataMgr>.Instance.m_DB_Equip;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Equip = value;
        }
    }

    /// <summary>
    /// Loads Data/gem on first read into m_DB_Gem. GemPhysics and Ring_Gem are different tables
    /// with their own fields.
    /// </summary>
    public static WDBData Gem
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Gem == null)
                Singleton<CDataMgr>.instance.m_DB_Gem = CDataMgr.InitDBData("Data/gem");
            return Singleton<CDataMgr>.instance.m_DB_Gem;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Gem = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/Achi. The returned object is the cached instance, so callers share
    /// one table until it is replaced.
    /// </summary>
    public static WDBData Achi
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Achi == null)
                Singleton<CDataMgr>.Instance.m_DB_Achi = CDataMgr.InitDBData("Data/Achi");
            return Singleton<CDataMgr>.Instance.m_DB_Achi;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Achi = value;
        }
    }

    /// <summary>
    /// Loads Data/Players on first read and caches it until a null assignment or Clear.
    /// </summary>
    public static WDBData Players
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Players == null)
                Singleton<CDataMgr>.Instance.m_DB_Players = CDataMgr.InitDBData("Data/Players");
            return Singleton<CDataMgr>.Instance.m_DB_Players;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Players = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/Actor, backed by m_DB_Actor. A missing asset makes it return null.
    /// </summary>
    public static WDBData Actor
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Actor == null)
                Singleton<CDataMgr>.Instance.m_DB_Actor = CDataMgr.InitDBData("Data/Actor");
            return Singleton<CDataMgr>.Instance.m_DB_Actor;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Actor = value;
        }
    }

    /// <summary>
    /// Loads Data/Attacks on demand. AttackAreas reads a separate Data/AttackAreas table.
    /// </summary>
    public static WDBData Attacks
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Attacks == null)
                Singleton<CDataMgr>.Instance.m_DB_Attacks = CDataMgr.InitDBData("Data/Attacks");
            return Singleton<CDataMgr>.Instance.m_DB_Attacks;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Attacks = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/Deaths. It stays null while the .ndb is absent, retrying on each
    /// read.
    /// </summary>
    public static WDBData Deaths
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Deaths == null)
                Singleton<CDataMgr>.Instance.m_DB_Deaths = CDataMgr.InitDBData("Data/Deaths");
            return Singleton<CDataMgr>.Instance.m_DB_Deaths;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Deaths = value;
        }
    }
    /// <summary>
    /// Loads Data/Emitters, a path that drops the M prefix of the property name, into
    /// m_DB_MEmitters.
    /// </summary>
    public static WDBData MEmitters
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_MEmitters == null)
                Singleton<CDataMgr>.Instance.m_DB_MEmitters = CDataMgr.InitDBData("Data/Emitters");
            return Singleton<CDataMgr>.Instance.m_DB_MEmitters;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_MEmitters = value;
        }
    }

    /// <summary>
    /// Loads Data/Bullets into m_DB_MBullets on first read. The asset name has no M prefix.
    /// </summary>
    public static WDBData MBullets
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_MBullets == null)
                Singleton<CDataMgr>.Instance.m_DB_MBullets = CDataMgr.InitDBData("Data/Bullets");
            return Singleton<CDataMgr>.Instance.m_DB_MBullets;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_MBullets = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/Skills. The initiative and passive tables below use their own assets
    /// and fields.
    /// </summary>
    public static WDBData Skills
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Skills == null)
                Singleton<CDataMgr>.Instance.m_DB_Skills = CDataMgr.InitDBData("Data/Skills");
            return Singleton<CDataMgr>.Instance.m_DB_Skills;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Skills = value;
        }
    }

    /// <summary>
    /// Loads Data/SkillInitiatives on first read into m_DB_SkillInitiatives.
    /// </summary>
    public static WDBData SkillInitiatives
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_SkillInitiatives == null)
                Singleton<CDataMgr>.Instance.m_DB_SkillInitiatives = CDataMgr.InitDBData("Data/SkillInitiatives");
            return Singleton<CDataMgr>.Instance.m_DB_SkillInitiatives;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_SkillInitiatives = value;
        }
    }

    /// <summary>
    /// Loads Data/SkillPassives on first read. The setter lets a caller swap in another WDBData, or
    /// null to force a reload.
    /// </summary>
    public static WDBData SkillPassives
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_SkillPassives == null)
                Singleton<CDataMgr>.Instance.m_DB_SkillPassives = CDataMgr.InitDBData("Data/SkillPassives");
            return Singleton<CDataMgr>.Instance.m_DB_SkillPassives;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_SkillPassives = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/Monsters. MonsterValue and MonsterAIs load separate assets.
    /// </summary>
    public static WDBData Monsters
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Monsters == null)
                Singleton<CDataMgr>.Instance.m_DB_Monsters = CDataMgr.InitDBData("Data/Monsters");
            return Singleton<CDataMgr>.Instance.m_DB_Monsters;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Monsters = value;
        }
    }

    /// <summary>
    /// Loads Data/monster_value, whose lower-case, underscored name differs from the property name.
    /// </summary>
    public static WDBData MonsterValue
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_MonsterValue == null)
                Singleton<CDataMgr>.Instance.m_DB_MonsterValue = CDataMgr.InitDBData("Data/monster_value");
            return Singleton<CDataMgr>.Instance.m_DB_MonsterValue;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_MonsterValue = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/MonsterAIs, cached in m_DB_MonsterAIs after the first successful
    /// load.
    /// </summary>
    public static WDBData MonsterAIs
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_MonsterAIs == null)
                Singleton<CDataMgr>.Instance.m_DB_MonsterAIs = CDataMgr.InitDBData("Data/MonsterAIs");
            return Singleton<CDataMgr>.Instance.m_DB_MonsterAIs;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_MonsterAIs = value;
        }
    }

    /// <summary>
    /// Loads Data/AttackAreas on first read and returns the cached table afterwards.
    /// </summary>
    public static WDBData AttackAreas
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_AttackAreas == null)
                Singleton<CDataMgr>.Instance.m_DB_AttackAreas = CDataMgr.InitDBData("Data/AttackAreas");
            return Singleton<CDataMgr>.Instance.m_DB_AttackAreas;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_AttackAreas = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/Effects. PublicEffects is a different table with its own asset.
    /// </summary>
    public static WDBData Effects
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Effects == null)
                Singleton<CDataMgr>.Instance.m_DB_Effects = CDataMgr.InitDBData("Data/Effects");
            return Singleton<CDataMgr>.Instance.m_DB_Effects;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Effects = value;
        }
    }

    /// <summary>
    /// Loads Data/EquipCraft on demand into m_DB_EquipCraft.
    /// </summary>
    public static WDBData EquipCraft
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_EquipCraft == null)
                Singleton<CDataMgr>.Instance.m_DB_EquipCraft = CDataMgr.InitDBData("Data/EquipCraft");
            return Singleton<CDataMgr>.Instance.m_DB_EquipCraft;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_EquipCraft = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/Trade20. It returns null while the asset is missing.
    /// </summary>
    public static WDBData Trade20
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Trade20 == null)
                Singleton<CDataMgr>.Instance.m_DB_Trade20 = CDataMgr.InitDBData("Data/Trade20");
            return Singleton<CDataMgr>.Instance.m_DB_Trade20;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Trade20 = value;
        }
    }

    /// <summary>
    /// Returns the finder created with the singleton. There is no lazy load and no setter, and Init
    /// is where the finder is initialised.
    /// </summary>
    public static EquipDeCraftFinder EquipDeCraftFinder
    {
        get { return Singleton<CDataMgr>.Instance.m_EquipDeCraftFinder; }
    }

    /// <summary>
    /// Loads Data/Cost on first read. It stays null, and retries, while the asset cannot be loaded.
    /// </summary>
    public static WDBData Cost
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Cost == null)
                Singleton<CDataMgr>.Instance.m_DB_Cost = CDataMgr.InitDBData("Data/Cost");
            return Singleton<CDataMgr>.Instance.m_DB_Cost;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Cost = value;
        }
    }

    /// <summary>
    /// Loads Data/PublicEffect, in the singular, into m_DB_PublicEffect. GetPublicEffectString
    /// depends on this returning a table.
    /// </summary>
    public static WDBData PublicEffects
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_PublicEffect == null)
                Singleton<CDataMgr>.Instance.m_DB_PublicEffect = CDataMgr.InitDBData("Data/PublicEffect");
            return Singleton<CDataMgr>.Instance.m_DB_PublicEffect;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_PublicEffect = value;
        }
    }

    /// <summary>
    /// Loads Data/Buffers, dropping the M prefix, into m_DB_MBuffers.
    /// </summary>
    public static WDBData MBuffers
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_MBuffers == null)
                Singleton<CDataMgr>.Instance.m_DB_MBuffers = CDataMgr.InitDBData("Data/Buffers");
            return Singleton<CDataMgr>.Instance.m_DB_MBuffers;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_MBuffers = value;
        }
    }

    /// <summary>
    /// Loads Data/Fairys into m_DB_Fairys, a field whose name lacks the M prefix of this property.
    /// </summary>
    public static WDBData MFairys
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Fairys == null)
                Singleton<CDataMgr>.Instance.m_DB_Fairys = CDataMgr.InitDBData("Data/Fairys");
            return Singleton<CDataMgr>.Instance.m_DB_Fairys;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Fairys = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/Battle. BattleAward and GetBattleAsset load other assets and do not
    /// touch this field.
    /// </summary>
    public static WDBData Battle
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Battle == null)
                Singleton<CDataMgr>.Instance.m_DB_Battle = CDataMgr.InitDBData("Data/Battle");
            return Singleton<CDataMgr>.Instance.m_DB_Battle;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Battle = value;
        }
    }

    /// <summary>
    /// Loads Data/GameScene on first read into m_DB_GameScene.
    /// </summary>
    public static WDBData GameScene
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_GameScene == null)
                Singleton<CDataMgr>.Instance.m_DB_GameScene = CDataMgr.InitDBData("Data/GameScene");
            return Singleton<CDataMgr>.Instance.m_DB_GameScene;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_GameScene = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/Exp, cached after the first successful load.
    /// </summary>
    public static WDBData Exp
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Exp == null)
                Singleton<CDataMgr>.Instance.m_DB_Exp = CDataMgr.InitDBData("Data/Exp");
            return Singleton<CDataMgr>.Instance.m_DB_Exp;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Exp = value;
        }
    }

    /// <summary>
    /// Loads Data/Quest on demand. ChallengeQuest is a separate table.
    /// </summary>
    public static WDBData Quest
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Quest == null)
                Singleton<CDataMgr>.Instance.m_DB_Quest = CDataMgr.InitDBData("Data/Quest");
            return Singleton<CDataMgr>.Instance.m_DB_Quest;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Quest = value;
        }
    }

    /// <summary>
    /// Loads Data/NPC. ActivityNpc reads a separate Data/ActivityNpc table.
    /// </summary>
    public static WDBData NPC
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_NPC == null)
                Singleton<CDataMgr>.Instance.m_DB_NPC = CDataMgr.InitDBData("Data/NPC");
            return Singleton<CDataMgr>.Instance.m_DB_NPC;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_NPC = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/ActivityNpc, backed by m_DB_ActivityNpc.
    /// </summary>
    public static WDBData ActivityNpc
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_ActivityNpc == null)
                Singleton<CDataMgr>.Instance.m_DB_ActivityNpc = CDataMgr.InitDBData("Data/ActivityNpc");
            return Singleton<CDataMgr>.Instance.m_DB_ActivityNpc;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_ActivityNpc = value;
        }
    }

    /// <summary>
    /// Loads Data/Dialog on first read. A null assignment forces a reload.
    /// </summary>
    public static WDBData Dialog
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Dialog == null)
                Singleton<CDataMgr>.Instance.m_DB_Dialog = CDataMgr.InitDBData("Data/Dialog");
            return Singleton<CDataMgr>.Instance.m_DB_Dialog;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Dialog = value;
        }
    }

    /// <summary>
    /// Loads Data/GSmaterial, whose casing differs from the property name.
    /// </summary>
    public static WDBData GSMaterial
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_GSMaterial == null)
                Singleton<CDataMgr>.Instance.m_DB_GSMaterial = CDataMgr.InitDBData("Data/GSmaterial");
            return Singleton<CDataMgr>.Instance.m_DB_GSMaterial;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_GSMaterial = value;
        }
    }

    /// <summary>
    /// Loads Data/Numen into m_DB_Numen. GodNumen is a separate table.
    /// </summary>
    public static WDBData Numen
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Numen == null)
                Singleton<CDataMgr>.instance.m_DB_Numen = CDataMgr.InitDBData("Data/Numen");
            return Singleton<CDataMgr>.instance.m_DB_Numen;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Numen = value;
        }
    }
    /// <summary>
    /// Lazy accessor for Data/Angel.
    /// </summary>
    public static WDBData Angel
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Angel == null)
                Singleton<CDataMgr>.instance.m_DB_Angel = CDataMgr.InitDBData("Data/Angel");
            return Singleton<CDataMgr>.instance.m_DB_Angel;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Angel = value;
        }
    }
    /// <summary>
    /// Loads Data/GodPower on first read into m_DB_GodPower.
    /// </summary>
    public static WDBData GodPower
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GodPower == null)
                Singleton<CDataMgr>.instance.m_DB_GodPower = CDataMgr.InitDBData("Data/GodPower");
            return Singleton<CDataMgr>.instance.m_DB_GodPower;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GodPower = value;
        }
    }

    /// <summary>
    /// Reads and writes m_DB_ButonOpen, the field spelled with one t, and loads Data/ButtonOpen.
    /// </summary>
    public static WDBData ButtonOpen
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_ButonOpen == null)
                Singleton<CDataMgr>.instance.m_DB_ButonOpen = CDataMgr.InitDBData("Data/ButtonOpen");
            return Singleton<CDataMgr>.instance.m_DB_ButonOpen;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_ButonOpen = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/Guide. GuideHint loads Data/GuideHint into a different field.
    /// </summary>
    public static WDBData Guide
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Guide == null)
                Singleton<CDataMgr>.instance.m_DB_Guide = CDataMgr.InitDBData("Data/Guide");
            return Singleton<CDataMgr>.instance.m_DB_Guide;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Guide = value;
        }
    }

    /// <summary>
    /// Loads Data/PopUp on first read and caches it.
    /// </summary>
    public static WDBData PopUp
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_PopUp == null)
                Singleton<CDataMgr>.instance.m_DB_PopUp = CDataMgr.InitDBData("Data/PopUp");
            return Singleton<CDataMgr>.instance.m_DB_PopUp;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_PopUp = value;
        }
    }

    /// <summary>
    /// Loads Data/Stars, in the plural, into m_DB_Star.
    /// </summary>
    public static WDBData Star
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Star == null)
                Singleton<CDataMgr>.instance.m_DB_Star = CDataMgr.InitDBData("Data/Stars");
            return Singleton<CDataMgr>.instance.m_DB_Star;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Star = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/StarAward.
    /// </summary>
    public static WDBData StarAward
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_StarAward == null)
                Singleton<CDataMgr>.instance.m_DB_StarAward = CDataMgr.InitDBData("Data/StarAward");
            return Singleton<CDataMgr>.instance.m_DB_StarAward;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_StarAward = value;
        }
    }

    //骑士团出击
    public static WDBData MCross
    {
        // The getter loads Data/Cross into m_DB_ModelCross on first read, so the property, field
        // and asset names all differ.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_ModelCross == null)
                Singleton<CDataMgr>.instance.m_DB_ModelCross = CDataMgr.InitDBData("Data/Cross");
            return Singleton<CDataMgr>.instance.m_DB_ModelCross;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_ModelCross = value;
        }
    }

    /// <summary>
    /// Loads Data/Knight on demand. The Knightage properties further down use other fields and
    /// assets.
    /// </summary>
    public static WDBData Knight
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Knight == null)
                Singleton<CDataMgr>.instance.m_DB_Knight = CDataMgr.InitDBData("Data/Knight");
            return Singleton<CDataMgr>.instance.m_DB_Knight;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Knight = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/ArenaAward.
    /// </summary>
    public static WDBData ArenaAward
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_ArenaAward == null)
                Singleton<CDataMgr>.instance.m_DB_ArenaAward = CDataMgr.InitDBData("Data/ArenaAward");
            return Singleton<CDataMgr>.instance.m_DB_ArenaAward;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_ArenaAward = value;
        }
    }

    /// <summary>
    /// Loads Data/Hint. GuideHint is a separate table.
    /// </summary>
    public static WDBData Hint
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Hint == null)
                Singleton<CDataMgr>.instance.m_DB_Hint = CDataMgr.InitDBData("Data/Hint");
            return Singleton<CDataMgr>.instance.m_DB_Hint;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Hint = value;
        }
    }

    /// <summary>
    /// Loads Data/loading into m_DB_LoadingText, an asset name unlike the property name.
    /// </summary>
    public static WDBData LoadingText
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_LoadingText == null)
                Singleton<CDataMgr>.instance.m_DB_LoadingText = CDataMgr.InitDBData("Data/loading");
            return Singleton<CDataMgr>.instance.m_DB_LoadingText;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_LoadingText = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/City. SoulCity and CityTrigger load their own assets.
    /// </summary>
    public static WDBData City
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_City == null)
                Singleton<CDataMgr>.instance.m_DB_City = CDataMgr.InitDBData("Data/City");
            return Singleton<CDataMgr>.instance.m_DB_City;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_City = value;
        }
    }
    /// <summary>
    /// Loads Data/Soul_City into m_DB_SoulCity.
    /// </summary>
    public static WDBData SoulCity
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_SoulCity == null)
                Singleton<CDataMgr>.instance.m_DB_SoulCity = CDataMgr.InitDBData("Data/Soul_City");
            return Singleton<CDataMgr>.instance.m_DB_SoulCity;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_SoulCity = value;
        }
    }
    /// <summary>
    /// Same lazy load, for Data/CityTrigger. The setter is written on one line but works like the
    /// others.
    /// </summary>
    public static WDBData CityTrigger
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_CityTrigger == null)
                Singleton<CDataMgr>.instance.m_DB_CityTrigger = CDataMgr.InitDBData("Data/CityTrigger");
            return Singleton<CDataMgr>.instance.m_DB_CityTrigger;
        }
        set {Singleton<CDataMgr>.instance.m_DB_CityTrigger = value;}
    }

    //炼金
    public static WDBData Alchemy
    {
        // Loads Data/Alchemy on first read into m_DB_Alchemy.
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Alchemy == null)
                Singleton<CDataMgr>.Instance.m_DB_Alchemy = CDataMgr.InitDBData("Data/Alchemy");
            return Singleton<CDataMgr>.Instance.m_DB_Alchemy;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Alchemy = value;
        }
    }

    //活动 每日签到
    public static WDBData DialyLoginAward
    {
        // Loads Data/Daily, not an asset named after the property, into m_DB_DialyLoginAward.
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_DialyLoginAward == null)
                Singleton<CDataMgr>.Instance.m_DB_DialyLoginAward = CDataMgr.InitDBData("Data/Daily");
            return Singleton<CDataMgr>.Instance.m_DB_DialyLoginAward;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_DialyLoginAward = value;
        }
    }

    //打怪说话
    public static WDBData MonsterSpeeks
    {
        // Loads Data/MonstersTalk into m_DB_MonsterSpeek, so none of the three names match.
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_MonsterSpeek == null)
                Singleton<CDataMgr>.Instance.m_DB_MonsterSpeek = CDataMgr.InitDBData("Data/MonstersTalk");
            return Singleton<CDataMgr>.Instance.m_DB_MonsterSpeek;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_MonsterSpeek = value;
        }
    }

    //新手引导
    public static WDBData GuideHint
    {
        // Loads Data/GuideHint on first read. It stays null while that asset is absent.
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_GuideHint == null)
                Singleton<CDataMgr>.Instance.m_DB_GuideHint = CDataMgr.InitDBData("Data/GuideHint");
            return Singleton<CDataMgr>.Instance.m_DB_GuideHint;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_GuideHint = value;
        }
    }

    /// <summary>
    /// Loads Data/Events into m_DB_MEvents.
    /// </summary>
    public static WDBData MEvents
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_MEvents == null)
                Singleton<CDataMgr>.Instance.m_DB_MEvents = CDataMgr.InitDBData("Data/Events");
            return Singleton<CDataMgr>.Instance.m_DB_MEvents;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_MEvents = value;
        }
    }

    /// <summary>
    /// Loads Data/Moves into m_DB_MMove.
    /// </summary>
    public static WDBData MMove
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_MMove == null)
                Singleton<CDataMgr>.Instance.m_DB_MMove = CDataMgr.InitDBData("Data/Moves");
            return Singleton<CDataMgr>.Instance.m_DB_MMove;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_MMove = value;
        }
    }

    //符文管理
    public static WDBData RuneSuit
    {
        // Loads Data/runesuit on first read. The rune, runecord, RuneEffect and RuneResonate
        // tables are held separately.
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_RuneSuit == null)
                Singleton<CDataMgr>.Instance.m_DB_RuneSuit = CDataMgr.InitDBData("Data/runesuit");
            return Singleton<CDataMgr>.Instance.m_DB_RuneSuit;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_RuneSuit = value;
        }
    }

    /// <summary>
    /// Loads Data/rune, lower-case, into m_DB_Rune.
    /// </summary>
    public static WDBData Rune
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Rune == null)
                Singleton<CDataMgr>.Instance.m_DB_Rune = CDataMgr.InitDBData("Data/rune");
            return Singleton<CDataMgr>.Instance.m_DB_Rune;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Rune = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/runecord.
    /// </summary>
    public static WDBData Runecord
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Runecord == null)
                Singleton<CDataMgr>.instance.m_DB_Runecord = CDataMgr.InitDBData("Data/runecord");
            return Singleton<CDataMgr>.instance.m_DB_Runecord;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Runecord = value;
        }
    }

    /// <summary>
    /// Loads Data/RuneEffect into m_DB_RuneEffect on first use.
    /// </summary>
    public static WDBData RuneEffect
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_RuneEffect == null)
                Singleton<CDataMgr>.instance.m_DB_RuneEffect = CDataMgr.InitDBData("Data/RuneEffect");
            return Singleton<CDataMgr>.instance.m_DB_RuneEffect;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_RuneEffect = value;
        }
    }
    /// <summary>
    /// Loads Data/tower on first read.
    /// </summary>
    public static WDBData Tower
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Tower == null)
                Singleton<CDataMgr>.instance.m_DB_Tower = CDataMgr.InitDBData("Data/tower");
            return Singleton<CDataMgr>.instance.m_DB_Tower;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Tower = value;
        }
    }
    /// <summary>
    /// Loads Data/activity. SignTime is a different table loaded from Data/SignTime.
    /// </summary>
    public static WDBData Activity
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Activity == null)
                Singleton<CDataMgr>.instance.m_DB_Activity = CDataMgr.InitDBData("Data/activity");
            return Singleton<CDataMgr>.instance.m_DB_Activity;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Activity = value;
        }
    }
    /// <summary>
    /// Loads Data/Union into m_DB_GangLevelExp.
    /// </summary>
    public static WDBData GangLevelExp
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GangLevelExp == null)
                Singleton<CDataMgr>.instance.m_DB_GangLevelExp = CDataMgr.InitDBData("Data/Union");
            return Singleton<CDataMgr>.instance.m_DB_GangLevelExp;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GangLevelExp = value;
        }
    }

    /// <summary>
    /// Loads Data/BuildDesc into m_DB_GangBuildDesc.
    /// </summary>
    public static WDBData GangBuildDesc
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GangBuildDesc == null)
                Singleton<CDataMgr>.instance.m_DB_GangBuildDesc = CDataMgr.InitDBData("Data/BuildDesc");
            return Singleton<CDataMgr>.instance.m_DB_GangBuildDesc;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GangBuildDesc = value;
        }
    }
    /// <summary>
    /// Loads Data/Build into m_DB_GangBuild. It is separate from GangBuildDesc despite the similar
    /// asset name.
    /// </summary>
    public static WDBData GangBuild
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GangBuild == null)
                Singleton<CDataMgr>.instance.m_DB_GangBuild = CDataMgr.InitDBData("Data/Build");
            return Singleton<CDataMgr>.instance.m_DB_GangBuild;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GangBuild = value;
        }
    }

    /// <summary>
    /// Loads Data/treasure_arthur into m_DB_Treasure.
    /// </summary>
    public static WDBData Treasure
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Treasure == null)
                Singleton<CDataMgr>.instance.m_DB_Treasure = CDataMgr.InitDBData("Data/treasure_arthur");
            return Singleton<CDataMgr>.instance.m_DB_Treasure;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Treasure = value;
        }
    }
    /// <summary>
    /// Loads Data/treasure_new into its own field, independent of Treasure.
    /// </summary>
    public static WDBData TreasureNew
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_TreasureNew == null)
                Singleton<CDataMgr>.instance.m_DB_TreasureNew = CDataMgr.InitDBData("Data/treasure_new");
            return Singleton<CDataMgr>.instance.m_DB_TreasureNew;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_TreasureNew = value;
        }
    }

    /// <summary>
    /// Loads Data/Lucky_item into m_DB_TigerMachine. NewTiger is a separate table.
    /// </summary>
    public static WDBData TigerMachine
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_TigerMachine == null)
                Singleton<CDataMgr>.instance.m_DB_TigerMachine = CDataMgr.InitDBData("Data/Lucky_item");
            return Singleton<CDataMgr>.instance.m_DB_TigerMachine;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_TigerMachine = value;
        }
    }
    /// <summary>
    /// Reads and writes m_DB_Rank, loaded from Data/compositor.
    /// </summary>
    public static WDBData RankOrder
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Rank == null)
                Singleton<CDataMgr>.instance.m_DB_Rank = CDataMgr.InitDBData("Data/compositor");
            return Singleton<CDataMgr>.instance.m_DB_Rank;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Rank = value;
        }
    }

    /// <summary>
    /// Loads Data/battleaward on first read.
    /// </summary>
    public static WDBData BattleAward
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_BattleAward == null)
                Singleton<CDataMgr>.instance.m_DB_BattleAward = CDataMgr.InitDBData("Data/battleaward");
            return Singleton<CDataMgr>.instance.m_DB_BattleAward;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_BattleAward = value;
        }
    }
    /// <summary>
    /// Loads the asset spelled Data/SenceValue into m_DB_SceneValue.
    /// </summary>
    public static WDBData SceneValue
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_SceneValue == null)
                Singleton<CDataMgr>.instance.m_DB_SceneValue = CDataMgr.InitDBData("Data/SenceValue");
            return Singleton<CDataMgr>.instance.m_DB_SceneValue;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_SceneValue = value;
        }
    }
    /// <summary>
    /// Lazy accessor for Data/GangTower.
    /// </summary>
    public static WDBData GangTower
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GangTower == null)
                Singleton<CDataMgr>.instance.m_DB_GangTower = CDataMgr.InitDBData("Data/GangTower");
            return Singleton<CDataMgr>.instance.m_DB_GangTower;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GangTower = value;
        }
    }
    /// <summary>
    /// Loads the asset spelled Data/GogExchange into m_DB_GodExChange.
    /// </summary>
    public static WDBData GodExChange
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GodExChange == null)
                Singleton<CDataMgr>.instance.m_DB_GodExChange = CDataMgr.InitDBData("Data/GogExchange");
            return Singleton<CDataMgr>.instance.m_DB_GodExChange;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GodExChange = value;
        }
    }

    /// <summary>
    /// Loads the asset spelled Data/GogCraft into m_DB_GodCraft.
    /// </summary>
    public static WDBData GodCraft
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GodCraft == null)
                Singleton<CDataMgr>.instance.m_DB_GodCraft = CDataMgr.InitDBData("Data/GogCraft");
            return Singleton<CDataMgr>.instance.m_DB_GodCraft;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GodCraft = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/Support, cached in m_DB_Support.
    /// </summary>
    public static WDBData Support
    {
        get
        {
            if (Singleton<CDataMgr>.Instance.m_DB_Support == null)
                Singleton<CDataMgr>.Instance.m_DB_Support = CDataMgr.InitDBData("Data/Support");
            return Singleton<CDataMgr>.Instance.m_DB_Support;
        }
        set
        {
            Singleton<CDataMgr>.Instance.m_DB_Support = value;
        }
    }

    /// <summary>
    /// Loads Data/GodNumen. Numen is a separate table.
    /// </summary>
    public static WDBData GodNumen
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GodNumen == null)
                Singleton<CDataMgr>.instance.m_DB_GodNumen = CDataMgr.InitDBData("Data/GodNumen");
            return Singleton<CDataMgr>.instance.m_DB_GodNumen;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GodNumen = value;
        }
    }

    //Ghost
    public static WDBData Ghost
    {
        // Loads Data/Soul into m_DB_Ghost. The other Ghost properties load Soul_ variants.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Ghost == null)
                Singleton<CDataMgr>.instance.m_DB_Ghost = CDataMgr.InitDBData("Data/Soul");
            return Singleton<CDataMgr>.instance.m_DB_Ghost;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Ghost = value;
        }
    }

    /// <summary>
    /// Loads Data/Soul_Level.
    /// </summary>
    public static WDBData GhostLevel
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GhostLevel == null)
                Singleton<CDataMgr>.instance.m_DB_GhostLevel = CDataMgr.InitDBData("Data/Soul_Level");
            return Singleton<CDataMgr>.instance.m_DB_GhostLevel;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GhostLevel = value;
        }
    }

    /// <summary>
    /// Loads Data/Soul_Attaches into m_DB_GhostAttaches.
    /// </summary>
    public static WDBData GhostAttaches
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GhostAttaches == null)
                Singleton<CDataMgr>.instance.m_DB_GhostAttaches = CDataMgr.InitDBData("Data/Soul_Attaches");
            return Singleton<CDataMgr>.instance.m_DB_GhostAttaches;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GhostAttaches = value;
        }
    }

    /// <summary>
    /// Loads Data/Soul_Quality.
    /// </summary>
    public static WDBData GhostQuality
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GhostQuality == null)
                Singleton<CDataMgr>.instance.m_DB_GhostQuality = CDataMgr.InitDBData("Data/Soul_Quality");
            return Singleton<CDataMgr>.instance.m_DB_GhostQuality;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GhostQuality = value;
        }
    }

    /// <summary>
    /// Loads Data/Soul_Colour into m_DB_GhostColor.
    /// </summary>
    public static WDBData GhostColor
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GhostColor == null)
                Singleton<CDataMgr>.instance.m_DB_GhostColor = CDataMgr.InitDBData("Data/Soul_Colour");
            return Singleton<CDataMgr>.instance.m_DB_GhostColor;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GhostColor = value;
        }
    }
    //消魂卡
    public static WDBData GhostCard
    {
        // Loads Data/Soul_Card on first read.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GhostCard == null)
                Singleton<CDataMgr>.instance.m_DB_GhostCard = CDataMgr.InitDBData("Data/Soul_Card");
            return Singleton<CDataMgr>.instance.m_DB_GhostCard;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GhostCard = value;
        }
    }
    //消魂配置
    public static WDBData GhostConfig
    {
        // Loads Data/Soul_Config on first read.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GhostConfig == null)
                Singleton<CDataMgr>.instance.m_DB_GhostConfig = CDataMgr.InitDBData("Data/Soul_Config");
            return Singleton<CDataMgr>.instance.m_DB_GhostConfig;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GhostConfig = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/ItemFunction, separate from the Item table.
    /// </summary>
    public static WDBData ItemFunction
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_ItemFunction == null)
                Singleton<CDataMgr>.instance.m_DB_ItemFunction = CDataMgr.InitDBData("Data/ItemFunction");
            return Singleton<CDataMgr>.instance.m_DB_ItemFunction;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_ItemFunction = value;
        }
    }
    //Title
    public static WDBData Title
    {
        // Loads Data/Title. PlayerTitle is a different table loaded from Data/design.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Title == null)
                Singleton<CDataMgr>.instance.m_DB_Title = CDataMgr.InitDBData("Data/Title");
            return Singleton<CDataMgr>.instance.m_DB_Title;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Title = value;
        }
    }

    //副本闯关
    public static WDBData ChallengeQuest
    {
        // Loads Data/ChallengeQuest into m_DB_ChallengeQuest.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_ChallengeQuest == null)
                Singleton<CDataMgr>.instance.m_DB_ChallengeQuest = CDataMgr.InitDBData("Data/ChallengeQuest");
            return Singleton<CDataMgr>.instance.m_DB_ChallengeQuest;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_ChallengeQuest = value;
        }
    }
    //Tarot
    public static WDBData TarotConfig
    {
        // Loads Data/Tarot into m_DB_Tarot, exposed under the name TarotConfig.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Tarot == null)
                Singleton<CDataMgr>.instance.m_DB_Tarot = CDataMgr.InitDBData("Data/Tarot");
            return Singleton<CDataMgr>.instance.m_DB_Tarot;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Tarot = value;
        }
    }
    //Help
    public static WDBData Help
    {
        // Lazy accessor for Data/Help.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Help == null)
                Singleton<CDataMgr>.instance.m_DB_Help = CDataMgr.InitDBData("Data/Help");
            return Singleton<CDataMgr>.instance.m_DB_Help;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Help = value;
        }
    }

    //GemPhysics
    public static WDBData GemPhysics
    {
        // Loads Data/Gem_Physics into m_DB_GemPhysics.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GemPhysics == null)
                Singleton<CDataMgr>.instance.m_DB_GemPhysics = CDataMgr.InitDBData("Data/Gem_Physics");
            return Singleton<CDataMgr>.instance.m_DB_GemPhysics;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GemPhysics = value;
        }
    }

    //PVP
    public static WDBData PvsModel
    {
        // Loads Data/PV_model into m_DB_PvsModel.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_PvsModel == null)
                Singleton<CDataMgr>.instance.m_DB_PvsModel = CDataMgr.InitDBData("Data/PV_model");
            return Singleton<CDataMgr>.instance.m_DB_PvsModel;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_PvsModel = value;
        }
    }

    /// <summary>
    /// Lazy accessor for Data/ChallengeScene.
    /// </summary>
    public static WDBData ChallengeScene
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_ChallengeScene == null)
                Singleton<CDataMgr>.instance.m_DB_ChallengeScene = CDataMgr.InitDBData("Data/ChallengeScene");
            return Singleton<CDataMgr>.instance.m_DB_ChallengeScene;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_ChallengeScene = value;
        }
    }

    /// <summary>
    /// Loads Data/Gods_Barrier into m_DB_Barier.
    /// </summary>
    public static WDBData Barier
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Barier == null)
                Singleton<CDataMgr>.instance.m_DB_Barier = CDataMgr.InitDBData("Data/Gods_Barrier");
            return Singleton<CDataMgr>.instance.m_DB_Barier;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Barier = value;
        }
    }
    /// <summary>
    /// Loads Data/Gods_arrow into m_DB_BarierArrow.
    /// </summary>
    public static WDBData Barier_arrow
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_BarierArrow == null)
                Singleton<CDataMgr>.instance.m_DB_BarierArrow = CDataMgr.InitDBData("Data/Gods_arrow");
            return Singleton<CDataMgr>.instance.m_DB_BarierArrow;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_BarierArrow = value;
        }
    }
    /// <summary>
    /// Loads Data/Gods_Ebox into m_DB_MagicBox.
    /// </summary>
    public static WDBData MagicBox
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_MagicBox == null)
                Singleton<CDataMgr>.instance.m_DB_MagicBox = CDataMgr.InitDBData("Data/Gods_Ebox");
            return Singleton<CDataMgr>.instance.m_DB_MagicBox;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_MagicBox = value;
        }

    }
    /// <summary>
    /// Loads Data/Gods_Weapon on first read.
    /// </summary>
    public static WDBData GodWeapon
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GodWeapon == null)
                Singleton<CDataMgr>.instance.m_DB_GodWeapon = CDataMgr.InitDBData("Data/Gods_Weapon");
            return Singleton<CDataMgr>.instance.m_DB_GodWeapon;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GodWeapon = value;
        }

    }
    /// <summary>
    /// Loads Data/Gods_GongMing on first read.
    /// </summary>
    public static WDBData GodGongMing
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GodGongMing == null)
                Singleton<CDataMgr>.instance.m_DB_GodGongMing = CDataMgr.InitDBData("Data/Gods_GongMing");
            return Singleton<CDataMgr>.instance.m_DB_GodGongMing;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GodGongMing = value;
        }

    }
    /// <summary>
    /// Loads Data/Gods_SoulAttr into m_DB_GodSoulAttr.
    /// </summary>
    public static WDBData GodSoulAttr
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GodSoulAttr == null)
                Singleton<CDataMgr>.instance.m_DB_GodSoulAttr = CDataMgr.InitDBData("Data/Gods_SoulAttr");
            return Singleton<CDataMgr>.instance.m_DB_GodSoulAttr;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GodSoulAttr = value;
        }

    }
    /// <summary>
    /// Loads Data/Gods_Element, whose name lacks the Soul part of the property name.
    /// </summary>
    public static WDBData GodSoulElement
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GodSoulElement == null)
                Singleton<CDataMgr>.instance.m_DB_GodSoulElement = CDataMgr.InitDBData("Data/Gods_Element");
            return Singleton<CDataMgr>.instance.m_DB_GodSoulElement;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GodSoulElement = value;
        }

    }
    /// <summary>
    /// Loads Data/Gods_Erare on first read.
    /// </summary>
    public static WDBData GodErare
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GodErare == null)
                Singleton<CDataMgr>.instance.m_DB_GodErare = CDataMgr.InitDBData("Data/Gods_Erare");
            return Singleton<CDataMgr>.instance.m_DB_GodErare;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GodErare = value;
        }

    }
    /// <summary>
    /// Loads Data/PV_rank into m_DB_PvsRank.
    /// </summary>
    public static WDBData PvsRank
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_PvsRank == null)
                Singleton<CDataMgr>.instance.m_DB_PvsRank = CDataMgr.InitDBData("Data/PV_rank");
            return Singleton<CDataMgr>.instance.m_DB_PvsRank;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_PvsRank = value;
        }
    }

    /// <summary>
    /// Loads Data/RuneResonate on first read.
    /// </summary>
    public static WDBData RuneResonate
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_RuneResonate == null)
                Singleton<CDataMgr>.instance.m_DB_RuneResonate = CDataMgr.InitDBData("Data/RuneResonate");
            return Singleton<CDataMgr>.instance.m_DB_RuneResonate;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_RuneResonate = value;
        }
    }
    /// <summary>
    /// Loads Data/PV_buytime into m_DB_PvsBuyTime.
    /// </summary>
    public static WDBData PvsBuyTime
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_PvsBuyTime == null)
                Singleton<CDataMgr>.instance.m_DB_PvsBuyTime = CDataMgr.InitDBData("Data/PV_buytime");
            return Singleton<CDataMgr>.instance.m_DB_PvsBuyTime;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_PvsBuyTime = value;
        }
    }
    /// <summary>
    /// Loads Data/PV_introduce into m_DB_PV_introduce.
    /// </summary>
    public static WDBData PVIntroduce
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_PV_introduce == null)
                Singleton<CDataMgr>.instance.m_DB_PV_introduce = CDataMgr.InitDBData("Data/PV_introduce");
            return Singleton<CDataMgr>.instance.m_DB_PV_introduce;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_PV_introduce = value;
        }
    }
    
    /// <summary>
    /// Lazy accessor for Data/Convoy. The other Convoy tables below load their own assets.
    /// </summary>
    public static WDBData Convoy
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Convoy == null)
                Singleton<CDataMgr>.instance.m_DB_Convoy = CDataMgr.InitDBData("Data/Convoy");
            return Singleton<CDataMgr>.instance.m_DB_Convoy;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Convoy = value;
        }
    }
    /// <summary>
    /// Loads Data/ConvoyExplain on first read.
    /// </summary>
    public static WDBData ConvoyExplain
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_ConvoyExplain == null)
                Singleton<CDataMgr>.instance.m_DB_ConvoyExplain = CDataMgr.InitDBData("Data/ConvoyExplain");
            return Singleton<CDataMgr>.instance.m_DB_ConvoyExplain;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_ConvoyExplain = value;
        }
    }
    /// <summary>
    /// Loads Data/ConvoyPeople on first read.
    /// </summary>
    public static WDBData ConvoyPeople
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_ConvoyPeople == null)
                Singleton<CDataMgr>.instance.m_DB_ConvoyPeople = CDataMgr.InitDBData("Data/ConvoyPeople");
            return Singleton<CDataMgr>.instance.m_DB_ConvoyPeople;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_ConvoyPeople = value;
        }
    }
    /// <summary>
    /// Loads Data/ConvoyWay on first read.
    /// </summary>
    public static WDBData ConvoyWay
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_ConvoyWay == null)
                Singleton<CDataMgr>.instance.m_DB_ConvoyWay = CDataMgr.InitDBData("Data/ConvoyWay");
            return Singleton<CDataMgr>.instance.m_DB_ConvoyWay;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_ConvoyWay = value;
        }
    }
    /// <summary>
    /// Loads Data/ConvoyBirth on first read.
    /// </summary>
    public static WDBData ConvoyBirth
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_ConvoyBirth == null)
                Singleton<CDataMgr>.instance.m_DB_ConvoyBirth = CDataMgr.InitDBData("Data/ConvoyBirth");
            return Singleton<CDataMgr>.instance.m_DB_ConvoyBirth;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_ConvoyBirth = value;
        }
    }
    /// <summary>
    /// Loads Data/ConvoyExpend on first read.
    /// </summary>
    public static WDBData ConvoyExpend
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_ConvoyExpend == null)
                Singleton<CDataMgr>.instance.m_DB_ConvoyExpend = CDataMgr.InitDBData("Data/ConvoyExpend");
            return Singleton<CDataMgr>.instance.m_DB_ConvoyExpend;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_ConvoyExpend = value;
        }
    }
    /// <summary>
    /// Loads Data/design into m_DB_PlayerTitle. This is separate from Title.
    /// </summary>
    public static WDBData PlayerTitle
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_PlayerTitle == null)
                Singleton<CDataMgr>.instance.m_DB_PlayerTitle = CDataMgr.InitDBData("Data/design");
            return Singleton<CDataMgr>.instance.m_DB_PlayerTitle;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_PlayerTitle = value;
        }
    }
    /// <summary>
    /// Loads Data/Wi_Virtue into m_DB_WingVirtue.
    /// </summary>
    public static WDBData WingVirtue
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_WingVirtue == null)
                Singleton<CDataMgr>.instance.m_DB_WingVirtue = CDataMgr.InitDBData("Data/Wi_Virtue");
            return Singleton<CDataMgr>.instance.m_DB_WingVirtue;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_WingVirtue = value;
        }
    }
    /// <summary>
    /// Loads Data/Wi_Wing into m_DB_WingWing.
    /// </summary>
    public static WDBData WingWing
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_WingWing == null)
                Singleton<CDataMgr>.instance.m_DB_WingWing = CDataMgr.InitDBData("Data/Wi_Wing");
            return Singleton<CDataMgr>.instance.m_DB_WingWing;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_WingWing = value;
        }
    }
    /// <summary>
    /// Loads Data/Wi_Virtuelevel into m_DB_WingVirtueLevel, exposed without the Wing prefix.
    /// </summary>
    public static WDBData VirtueLevel
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_WingVirtueLevel == null)
                Singleton<CDataMgr>.instance.m_DB_WingVirtueLevel = CDataMgr.InitDBData("Data/Wi_Virtuelevel");
            return Singleton<CDataMgr>.instance.m_DB_WingVirtueLevel;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_WingVirtueLevel = value;
        }
    }
    /// <summary>
    /// Loads Data/Wi_Hell on first read.
    /// </summary>
    public static WDBData WingHell
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_WingHell == null)
                Singleton<CDataMgr>.instance.m_DB_WingHell = CDataMgr.InitDBData("Data/Wi_Hell");
            return Singleton<CDataMgr>.instance.m_DB_WingHell;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_WingHell = value;
        }
    }
    /// <summary>
    /// Loads Data/Wi_Barrier into m_DB_WingBattle.
    /// </summary>
    public static WDBData WingBattle
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_WingBattle == null)
                Singleton<CDataMgr>.instance.m_DB_WingBattle = CDataMgr.InitDBData("Data/Wi_Barrier");
            return Singleton<CDataMgr>.instance.m_DB_WingBattle;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_WingBattle = value;
        }
    }
    /// <summary>
    /// Loads Data/Goddess, the one wing-group table without a Wi_ asset prefix.
    /// </summary>
    public static WDBData Goddess
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Goddess == null)
                Singleton<CDataMgr>.instance.m_DB_Goddess = CDataMgr.InitDBData("Data/Goddess");
            return Singleton<CDataMgr>.instance.m_DB_Goddess;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Goddess = value;
        }
    }
    /// <summary>
    /// Loads Data/Wi_Heaven on first read.
    /// </summary>
    public static WDBData WingHeaven
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_WingHeaven == null)
                Singleton<CDataMgr>.instance.m_DB_WingHeaven = CDataMgr.InitDBData("Data/Wi_Heaven");
            return Singleton<CDataMgr>.instance.m_DB_WingHeaven;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_WingHeaven = value;
        }
    }
    /// <summary>
    /// Loads Data/Wi_Config on first read.
    /// </summary>
    public static WDBData WingConfig
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_WingConfig == null)
                Singleton<CDataMgr>.instance.m_DB_WingConfig = CDataMgr.InitDBData("Data/Wi_Config");
            return Singleton<CDataMgr>.instance.m_DB_WingConfig;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_WingConfig = value;
        }
    }
    /// <summary>
    /// Loads Data/Wi_Timecost into m_DB_WingTimeCost.
    /// </summary>
    public static WDBData WingTimeCost
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_WingTimeCost == null)
                Singleton<CDataMgr>.instance.m_DB_WingTimeCost = CDataMgr.InitDBData("Data/Wi_Timecost");
            return Singleton<CDataMgr>.instance.m_DB_WingTimeCost;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_WingTimeCost = value;
        }
    }
    /// <summary>
    /// Loads Data/Wi_Introduce on first read.
    /// </summary>
    public static WDBData WingIntroduce
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_WingIntroduce == null)
                Singleton<CDataMgr>.instance.m_DB_WingIntroduce = CDataMgr.InitDBData("Data/Wi_Introduce");
            return Singleton<CDataMgr>.instance.m_DB_WingIntroduce;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_WingIntroduce = value;
        }
    }
    /// <summary>
    /// Loads Data/PV_Part into m_DB_PV_Part.
    /// </summary>
    public static WDBData PVPart
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_PV_Part == null)
                Singleton<CDataMgr>.instance.m_DB_PV_Part = CDataMgr.InitDBData("Data/PV_Part");
            return Singleton<CDataMgr>.instance.m_DB_PV_Part;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_PV_Part = value;
        }
    }
    /// <summary>
    /// Loads Data/Wi_Percent on first read.
    /// </summary>
    public static WDBData WingPercent
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_WingPercent == null)
                Singleton<CDataMgr>.instance.m_DB_WingPercent = CDataMgr.InitDBData("Data/Wi_Percent");
            return Singleton<CDataMgr>.instance.m_DB_WingPercent;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_WingPercent = value;
        }
    }
    
    /// <summary>
    /// Loads Data/Enchant_Power on first read.
    /// </summary>
    public static WDBData Enchant_Power
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Enchant_Power == null)
                Singleton<CDataMgr>.instance.m_DB_Enchant_Power = CDataMgr.InitDBData("Data/Enchant_Power");
            return Singleton<CDataMgr>.instance.m_DB_Enchant_Power;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Enchant_Power = value;
        }
    }

    /// <summary>
    /// Loads Data/Enchant_Exp on first read.
    /// </summary>
    public static WDBData Enchant_Exp
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Enchant_Exp == null)
                Singleton<CDataMgr>.instance.m_DB_Enchant_Exp = CDataMgr.InitDBData("Data/Enchant_Exp");
            return Singleton<CDataMgr>.instance.m_DB_Enchant_Exp;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Enchant_Exp = value;
        }
    }

    /// <summary>
    /// Loads Data/Enchant_Progress on first read.
    /// </summary>
    public static WDBData Enchant_Progress
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Enchant_Progress == null)
                Singleton<CDataMgr>.instance.m_DB_Enchant_Progress = CDataMgr.InitDBData("Data/Enchant_Progress");
            return Singleton<CDataMgr>.instance.m_DB_Enchant_Progress;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Enchant_Progress = value;
        }
    }
	
	/// <summary>
	/// Loads Data/GvG_resource into m_DB_GvgRes.
	/// </summary>
	public static WDBData GvgRes
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GvgRes == null)
                Singleton<CDataMgr>.instance.m_DB_GvgRes = CDataMgr.InitDBData("Data/GvG_resource");
            return Singleton<CDataMgr>.instance.m_DB_GvgRes;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GvgRes = value;
        }
    }

    /// <summary>
    /// Loads Data/GvG_land on first read.
    /// </summary>
    public static WDBData GvGLand
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GvGLand == null)
                Singleton<CDataMgr>.instance.m_DB_GvGLand = CDataMgr.InitDBData("Data/GvG_land");
            return Singleton<CDataMgr>.instance.m_DB_GvGLand;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GvGLand = value;
        }
    }
    /// <summary>
    /// Loads Data/GvG_face on first read.
    /// </summary>
    public static WDBData GvGFace
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GvGFace == null)
                Singleton<CDataMgr>.instance.m_DB_GvGFace = CDataMgr.InitDBData("Data/GvG_face");
            return Singleton<CDataMgr>.instance.m_DB_GvGFace;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GvGFace = value;
        }
    }
    /// <summary>
    /// Loads Data/GvG_config. GvGPower and the GVG_ tables use a different prefix.
    /// </summary>
    public static WDBData GvGConfig
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GvGConfig == null)
                Singleton<CDataMgr>.instance.m_DB_GvGConfig = CDataMgr.InitDBData("Data/GvG_config");
            return Singleton<CDataMgr>.instance.m_DB_GvGConfig;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GvGConfig = value;
        }
    }
	
	/// <summary>
	/// Loads Data/Enchant_Craft into m_DB_Enchant_Craft.
	/// </summary>
	public static WDBData Enchant_Craft
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Enchant_Craft == null)
                Singleton<CDataMgr>.instance.m_DB_Enchant_Craft = CDataMgr.InitDBData("Data/Enchant_Craft");
            return Singleton<CDataMgr>.instance.m_DB_Enchant_Craft;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Enchant_Craft = value;
        }
    }
    /// <summary>
    /// Loads Data/Shop_HG, kept apart from the Shop table.
    /// </summary>
    public static WDBData ShopHG
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_ShopHG == null)
                Singleton<CDataMgr>.instance.m_DB_ShopHG = CDataMgr.InitDBData("Data/Shop_HG");
            return Singleton<CDataMgr>.instance.m_DB_ShopHG;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_ShopHG = value;
        }
    }

    #region 宠物
    //宠物
    public static WDBData Pet_pet 
    {
        // Loads Data/Pet_pet into m_DB_Pet_pet on first read.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Pet_pet == null)
                Singleton<CDataMgr>.instance.m_DB_Pet_pet = CDataMgr.InitDBData("Data/Pet_pet");
            return Singleton<CDataMgr>.instance.m_DB_Pet_pet;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Pet_pet = value;
        }
    }

    /// <summary>
    /// Loads Data/Pet_traintype on first read.
    /// </summary>
    public static WDBData Pet_traintype
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Pet_traintype == null)
                Singleton<CDataMgr>.instance.m_DB_Pet_traintype = CDataMgr.InitDBData("Data/Pet_traintype");
            return Singleton<CDataMgr>.instance.m_DB_Pet_traintype;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Pet_traintype = value;
        }
    }
    /// <summary>
    /// Loads Data/Pet_train on first read.
    /// </summary>
    public static WDBData Pet_train
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Pet_train == null)
                Singleton<CDataMgr>.instance.m_DB_Pet_train = CDataMgr.InitDBData("Data/Pet_train");
            return Singleton<CDataMgr>.instance.m_DB_Pet_train;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Pet_train = value;
        }
    }
    //花朵
    public static WDBData FlowerExp
    {
        // Loads Data/FlowerExp on first read.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_FlowerExp == null)
                Singleton<CDataMgr>.instance.m_DB_FlowerExp = CDataMgr.InitDBData("Data/FlowerExp");
            return Singleton<CDataMgr>.instance.m_DB_FlowerExp;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_FlowerExp = value;
        }
    }
    /// <summary>
    /// Loads Data/FlowerNumber into m_DB_FlowerNum.
    /// </summary>
    public static WDBData FlowerNum
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_FlowerNum == null)
                Singleton<CDataMgr>.instance.m_DB_FlowerNum = CDataMgr.InitDBData("Data/FlowerNumber");
            return Singleton<CDataMgr>.instance.m_DB_FlowerNum;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_FlowerNum = value;
        }
    }
    /// <summary>
    /// Loads Data/FlowerExpend on first read.
    /// </summary>
    public static WDBData FlowerExpend
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_FlowerExpend == null)
                Singleton<CDataMgr>.instance.m_DB_FlowerExpend = CDataMgr.InitDBData("Data/FlowerExpend");
            return Singleton<CDataMgr>.instance.m_DB_FlowerExpend;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_FlowerExpend = value;
        }
    }

    //精灵 - 宠物养成 - 配置表结构
    public static WDBData Pet_config
    {
        // Loads Data/Pet_Config, with a capital C, into m_DB_Pet_config.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Pet_config == null)
                Singleton<CDataMgr>.instance.m_DB_Pet_config = CDataMgr.InitDBData("Data/Pet_Config");
            return Singleton<CDataMgr>.instance.m_DB_Pet_config;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Pet_config = value;
        }
    }
    /// <summary>
    /// Loads Data/Pet_ani into m_DB_Pet.
    /// </summary>
    public static WDBData Pet
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Pet == null)
                Singleton<CDataMgr>.instance.m_DB_Pet = CDataMgr.InitDBData("Data/Pet_ani");
            return Singleton<CDataMgr>.instance.m_DB_Pet;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Pet = value;
        }
    }

    /// <summary>
    /// Loads Data/Pet_quality on first read.
    /// </summary>
    public static WDBData Pet_quality
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Pet_quality == null)
                Singleton<CDataMgr>.instance.m_DB_Pet_quality = CDataMgr.InitDBData("Data/Pet_quality");
            return Singleton<CDataMgr>.instance.m_DB_Pet_quality;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Pet_quality = value;
        }
    }
    /// <summary>
    /// Loads Data/Pet_level on first read.
    /// </summary>
    public static WDBData Pet_level
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Pet_level == null)
                Singleton<CDataMgr>.instance.m_DB_Pet_level = CDataMgr.InitDBData("Data/Pet_level");
            return Singleton<CDataMgr>.instance.m_DB_Pet_level;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Pet_level = value;
        }
    }
    /// <summary>
    /// Loads Data/PetSkill into m_DB_Pet_skill.
    /// </summary>
    public static WDBData PetSkill
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Pet_skill == null)
                Singleton<CDataMgr>.instance.m_DB_Pet_skill = CDataMgr.InitDBData("Data/PetSkill"); 
            return Singleton<CDataMgr>.instance.m_DB_Pet_skill;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Pet_skill = value;
        }
    }

    //孔，属性等级-
    public static WDBData SkillHole
    {
        // Loads Data/SkillHole into m_DB_Skill_hole.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Skill_hole == null)
                Singleton<CDataMgr>.instance.m_DB_Skill_hole = CDataMgr.InitDBData("Data/SkillHole");
            return Singleton<CDataMgr>.instance.m_DB_Skill_hole;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Skill_hole = value;
        }
    }

    //天赋技能开通等级-消耗物品
    public static WDBData SkillLock
    {
        // Loads Data/SkillLock into m_DB_Skill_lock.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Skill_lock == null)
                Singleton<CDataMgr>.instance.m_DB_Skill_lock = CDataMgr.InitDBData("Data/SkillLock"); 
            return Singleton<CDataMgr>.instance.m_DB_Skill_lock;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Skill_lock = value;
        }
    }
    #endregion

    /// <summary>
    /// Loads Data/GVG_stone on first read.
    /// </summary>
    public static WDBData GvgStone
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GvgStone == null)
                Singleton<CDataMgr>.instance.m_DB_GvgStone = CDataMgr.InitDBData("Data/GVG_stone");
            return Singleton<CDataMgr>.instance.m_DB_GvgStone;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GvgStone = value;
        }
    }
    /// <summary>
    /// Loads Data/GVG_stoneplace on first read.
    /// </summary>
    public static WDBData GvgStonePlace
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GvgStonePlace == null)
                Singleton<CDataMgr>.instance.m_DB_GvgStonePlace = CDataMgr.InitDBData("Data/GVG_stoneplace");
            return Singleton<CDataMgr>.instance.m_DB_GvgStonePlace;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GvgStonePlace = value;
        }
    }
    /// <summary>
    /// Loads Data/GVG_food on first read.
    /// </summary>
    public static WDBData GvgFood
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GvgFood == null)
                Singleton<CDataMgr>.instance.m_DB_GvgFood = CDataMgr.InitDBData("Data/GVG_food");
            return Singleton<CDataMgr>.instance.m_DB_GvgFood;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GvgFood = value;
        }
    }
    /// <summary>
    /// Loads Data/GVG_earth on first read.
    /// </summary>
    public static WDBData GvgEarth
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GvgEarth == null)
                Singleton<CDataMgr>.instance.m_DB_GvgEarth = CDataMgr.InitDBData("Data/GVG_earth");
            return Singleton<CDataMgr>.instance.m_DB_GvgEarth;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GvgEarth = value;
        }
    }
    /// <summary>
    /// Loads Data/GVG_introduce on first read.
    /// </summary>
    public static WDBData GvgIntroduce
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GvgIntroduce == null)
                Singleton<CDataMgr>.instance.m_DB_GvgIntroduce = CDataMgr.InitDBData("Data/GVG_introduce");
            return Singleton<CDataMgr>.instance.m_DB_GvgIntroduce;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GvgIntroduce = value;
        }
    }

    //熔炉对话时间表
    public static WDBData TalkTime
    {
        // Loads Data/TalkTime on first read.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_TalkTime == null)
                Singleton<CDataMgr>.instance.m_DB_TalkTime = CDataMgr.InitDBData("Data/TalkTime");
            return Singleton<CDataMgr>.instance.m_DB_TalkTime;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_TalkTime = value;
        }
    }

    //宠物天赋技能效果表
    public static WDBData ElementEffect
    {
        // Loads Data/ElementEffect on first read.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_ElementEffect == null)
                Singleton<CDataMgr>.instance.m_DB_ElementEffect = CDataMgr.InitDBData("Data/ElementEffect");
            return Singleton<CDataMgr>.instance.m_DB_ElementEffect;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_ElementEffect = value;
        }
    }

    //属性加成
    public static WDBData GodSplit
    {
        // Loads Data/GodSplit into m_DB_GodSplit. The GodSplitManager below is a separate object
        // that this property does not touch.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GodSplit == null)
                Singleton<CDataMgr>.instance.m_DB_GodSplit = CDataMgr.InitDBData("Data/GodSplit");
            return Singleton<CDataMgr>.instance.m_DB_GodSplit;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GodSplit = value;
        }
    }

    //神器分裂Manager
    private GodSplitManager m_GodSplitManager = new GodSplitManager();
    /// <summary>
    /// Returns the manager created with the singleton and initialised by Init. It is not a WDBData,
    /// so Clear leaves it in place.
    /// </summary>
    public static GodSplitManager GodSplitMgr
    {
        get { return Singleton<CDataMgr>.instance.m_GodSplitManager; }
    }

    /// <summary>
    /// Loads Data/GVG_power into m_DB_GvgPower.
    /// </summary>
    public static WDBData GvGPower
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GvgPower == null)
                Singleton<CDataMgr>.instance.m_DB_GvgPower = CDataMgr.InitDBData("Data/GVG_power");
            return Singleton<CDataMgr>.instance.m_DB_GvgPower;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GvgPower = value;
        }
    }

    //骑士团
    public static WDBData KnightageBuff
    {
        // Loads Data/KninhtageBuff into m_DB_KninhtageBuff.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_KninhtageBuff == null)
                Singleton<CDataMgr>.instance.m_DB_KninhtageBuff = CDataMgr.InitDBData("Data/KninhtageBuff");
            return Singleton<CDataMgr>.instance.m_DB_KninhtageBuff;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_KninhtageBuff = value;
        }
    }
    /// <summary>
    /// Loads Data/KninhtageUse on first read.
    /// </summary>
    public static WDBData KnightageUse
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_KninhtageUse == null)
                Singleton<CDataMgr>.instance.m_DB_KninhtageUse = CDataMgr.InitDBData("Data/KninhtageUse");
            return Singleton<CDataMgr>.instance.m_DB_KninhtageUse;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_KninhtageUse = value;
        }
    }
    /// <summary>
    /// Loads Data/KninhtageScene on first read.
    /// </summary>
    public static WDBData KnightageScene
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_KninhtageScene == null)
                Singleton<CDataMgr>.instance.m_DB_KninhtageScene = CDataMgr.InitDBData("Data/KninhtageScene");
            return Singleton<CDataMgr>.instance.m_DB_KninhtageScene;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_KninhtageScene = value;
        }
    }

    //技能使用概率
    public static WDBData SkillPercent
    {
        // Loads Data/SkillPercent. SkillProbability is a separate table.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_SkillPercent == null)
                Singleton<CDataMgr>.instance.m_DB_SkillPercent = CDataMgr.InitDBData("Data/SkillPercent");
            return Singleton<CDataMgr>.instance.m_DB_SkillPercent;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_SkillPercent = value;
        }
    }

    // 新春签到
    public static WDBData NewYearSign
    {
        // Loads Data/Sign into m_DB_Sign.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Sign == null)
                Singleton<CDataMgr>.instance.m_DB_Sign = CDataMgr.InitDBData("Data/Sign");
            return Singleton<CDataMgr>.instance.m_DB_Sign;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Sign = value;
        }
    }

    // 领取灯笼
    public static WDBData Lantern
    {
        // Loads Data/NewYearAward into m_DB_Lantern.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Lantern == null)
                Singleton<CDataMgr>.instance.m_DB_Lantern = CDataMgr.InitDBData("Data/NewYearAward");
            return Singleton<CDataMgr>.instance.m_DB_Lantern;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Lantern = value;
        }
    }

    // 怒气计算概率
    public static WDBData SkillProbability
    {
        // Loads Data/SkillProbability on first read.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_SkillProbability == null)
                Singleton<CDataMgr>.instance.m_DB_SkillProbability = CDataMgr.InitDBData("Data/SkillProbability");
            return Singleton<CDataMgr>.instance.m_DB_SkillProbability;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_SkillProbability = value;
        }
    }
    
    //活动时间配置表
    public static WDBData SignTime
    {
        // Loads Data/SignTime on first read.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_SignTime == null)
                Singleton<CDataMgr>.instance.m_DB_SignTime = CDataMgr.InitDBData("Data/SignTime");
            return Singleton<CDataMgr>.instance.m_DB_SignTime;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_SignTime = value;
        }
    }

    //新春老虎机配置表
    public static WDBData NewTiger
    {
        // Loads Data/NewTiger, separate from TigerMachine.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_NewTiger == null)
                Singleton<CDataMgr>.instance.m_DB_NewTiger = CDataMgr.InitDBData("Data/NewTiger");
            return Singleton<CDataMgr>.instance.m_DB_NewTiger;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_NewTiger = value;
        }
    }

    // 玩家祝福概率表
    public static WDBData WishPercent
    {
        // Loads Data/WishPercent on first read.
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_WishPercent == null)
                Singleton<CDataMgr>.instance.m_DB_WishPercent = CDataMgr.InitDBData("Data/WishPercent");
            return Singleton<CDataMgr>.instance.m_DB_WishPercent;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_WishPercent = value;
        }
    }

    /// <summary>
    /// Loads Data/GVG_price on first read.
    /// </summary>
    public static WDBData GvgPrice
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GvgPrice == null)
                Singleton<CDataMgr>.instance.m_DB_GvgPrice = CDataMgr.InitDBData("Data/GVG_price");
            return Singleton<CDataMgr>.instance.m_DB_GvgPrice;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GvgPrice = value;
        }
    }

    /// <summary>
    /// Loads Data/GVG_building on first read.
    /// </summary>
    public static WDBData GvgBuilding
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GvgBuilding == null)
                Singleton<CDataMgr>.instance.m_DB_GvgBuilding = CDataMgr.InitDBData("Data/GVG_building");
            return Singleton<CDataMgr>.instance.m_DB_GvgBuilding;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GvgBuilding = value;
        }
    }

    /// <summary>
    /// Loads the asset spelled Data/GVG_soidier into m_DB_GvgSoldier.
    /// </summary>
    public static WDBData GvgSoldier
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GvgSoldier == null)
                Singleton<CDataMgr>.instance.m_DB_GvgSoldier = CDataMgr.InitDBData("Data/GVG_soidier");
            return Singleton<CDataMgr>.instance.m_DB_GvgSoldier;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GvgSoldier = value;
        }
    }

    /// <summary>
    /// Loads Data/GVG_boat on first read.
    /// </summary>
    public static WDBData GvgBoat
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GvgBoat == null)
                Singleton<CDataMgr>.instance.m_DB_GvgBoat = CDataMgr.InitDBData("Data/GVG_boat");
            return Singleton<CDataMgr>.instance.m_DB_GvgBoat;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GvgBoat = value;
        }
    }

    /// <summary>
    /// Loads Data/GVG_city, separate from City and SoulCity.
    /// </summary>
    public static WDBData GvgCity
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_GvgCity == null)
                Singleton<CDataMgr>.instance.m_DB_GvgCity = CDataMgr.InitDBData("Data/GVG_city");
            return Singleton<CDataMgr>.instance.m_DB_GvgCity;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_GvgCity = value;
        }
    }

    /// <summary>
    /// Loads Data/Ring. Ring_Element, Ring_Gem, Ring_Resonate and Ring_Config load their own Ring_
    /// assets.
    /// </summary>
    public static WDBData Ring
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Ring == null)
                Singleton<CDataMgr>.instance.m_DB_Ring = CDataMgr.InitDBData("Data/Ring");
            return Singleton<CDataMgr>.instance.m_DB_Ring;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Ring = value;
        }
    }

    /// <summary>
    /// Loads Data/Totem_Deplete into m_DB_Totem.
    /// </summary>
    public static WDBData Totem
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Totem == null)
                Singleton<CDataMgr>.instance.m_DB_Totem = CDataMgr.InitDBData("Data/Totem_Deplete");
            return Singleton<CDataMgr>.instance.m_DB_Totem;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Totem = value;
        }
    }

    /// <summary>
    /// Loads Data/Ring_Element on first read.
    /// </summary>
    public static WDBData Ring_Element
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Ring_Element == null)
                Singleton<CDataMgr>.instance.m_DB_Ring_Element = CDataMgr.InitDBData("Data/Ring_Element");
            return Singleton<CDataMgr>.instance.m_DB_Ring_Element;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Ring_Element = value;
        }
    }

    /// <summary>
    /// Loads Data/Totem_Type on first read.
    /// </summary>
    public static WDBData TotemType
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_TotemType == null)
                Singleton<CDataMgr>.instance.m_DB_TotemType = CDataMgr.InitDBData("Data/Totem_Type");
            return Singleton<CDataMgr>.instance.m_DB_TotemType;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_TotemType = value;
        }
    }
    /// <summary>
    /// Loads Data/Ring_Gem, separate from the Gem table.
    /// </summary>
    public static WDBData Ring_Gem
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Ring_Gem == null)
                Singleton<CDataMgr>.instance.m_DB_Ring_Gem = CDataMgr.InitDBData("Data/Ring_Gem");
            return Singleton<CDataMgr>.instance.m_DB_Ring_Gem;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Ring_Gem = value;
        }
    }
    /// <summary>
    /// Loads Data/Ring_Resonate, separate from RuneResonate.
    /// </summary>
    public static WDBData Ring_Resonate
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Ring_Resonate == null)
                Singleton<CDataMgr>.instance.m_DB_Ring_Resonate = CDataMgr.InitDBData("Data/Ring_Resonate");
            return Singleton<CDataMgr>.instance.m_DB_Ring_Resonate;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Ring_Resonate = value;
        }
    }
    /// <summary>
    /// Loads Data/Ring_Config on first read.
    /// </summary>
    public static WDBData Ring_Config
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Ring_Config == null)
                Singleton<CDataMgr>.instance.m_DB_Ring_Config = CDataMgr.InitDBData("Data/Ring_Config");
            return Singleton<CDataMgr>.instance.m_DB_Ring_Config;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Ring_Config = value;
        }
    }
    /// <summary>
    /// Loads Data/Totem_Config on first read.
    /// </summary>
    public static WDBData TotemConfig
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_TotemConfig == null)
                Singleton<CDataMgr>.instance.m_DB_TotemConfig = CDataMgr.InitDBData("Data/Totem_Config");
            return Singleton<CDataMgr>.instance.m_DB_TotemConfig;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_TotemConfig = value;
        }
    }
    /// <summary>
    /// Loads Data/Totem_Money on first read.
    /// </summary>
    public static WDBData TotemMoney
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_TotemMoney == null)
                Singleton<CDataMgr>.instance.m_DB_TotemMoney = CDataMgr.InitDBData("Data/Totem_Money");
            return Singleton<CDataMgr>.instance.m_DB_TotemMoney;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_TotemMoney = value;
        }
    }

    /// <summary>
    /// Loads Data/Renovate_Config on first read. Like every table here, it is reset by Clear
    /// through this setter.
    /// </summary>
    public static WDBData Renovate_Config
    {
        get
        {
            if (Singleton<CDataMgr>.instance.m_DB_Renovate_Config == null)
                Singleton<CDataMgr>.instance.m_DB_Renovate_Config = CDataMgr.InitDBData("Data/Renovate_Config");
            return Singleton<CDataMgr>.instance.m_DB_Renovate_Config;
        }
        set
        {
            Singleton<CDataMgr>.instance.m_DB_Renovate_Config = value;
        }
    }

    #endregion
}
