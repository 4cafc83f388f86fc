/*
 * Supports the ghost screens. Two comparers order ghost items by quality and then level.
 * GhostManager keeps the equipped and previewed ghost item IDs plus display state, and resolves
 * those IDs through Client.ItemCollector on every call. Per-level stats, costs and rewards come
 * from the GhostLevel sheet by scanning for the row that matches a group ID and a level. Static
 * helpers format quality values stored in tenths, and GetDelGhostConfirm builds the deletion
 * confirmation text from sheet-derived money, quality range and tame item name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stat block copied from one GhostLevel sheet row by GetSoulLevel.
/// </summary>
public class SoulLevel
{
    public int Life;
    public int Physics_Attack;
    public int Physics_Defence;
    public int Magic_Attack;
    public int Magic_Defence;
    public int Stunt_Attack;
    public int Stunt_Defence;
}

public class GhostBagCompare : IComparer
{

    /// <summary>
    /// Sorts in descending order: higher QualityValue first, then higher Level, and a tie on both
    /// returns 0. Both arguments must be CItem instances, because the as-cast gives null for
    /// anything else and the MutableGhost access would then throw.
    /// </summary>
    int IComparer.Compare(object x, object y)
    {
        MutableGhostAttrib ma_x = (x as CItem).MutableGhost;
        MutableGhostAttrib ma_y = (y as CItem).MutableGhost;

        if (ma_x.QualityValue > ma_y.QualityValue)
        {
            return -1;
        }
        else if (ma_x.QualityValue < ma_y.QualityValue)
        {
            return 1;
        }
        else 
        {
            if (ma_x.Level > ma_y.Level)
            {
                return -1;
            }
            else if (ma_x.Level < ma_y.Level)
            {
                return 1;
            }
        }
        return 0;
    }
}

// 魂契融合排序
public class GhostMergeCompare : IComparer
{

    /// <summary>
    /// Mirror of GhostBagCompare: ascending by QualityValue and then by Level, so the
    /// lowest-quality, lowest-level ghost sorts first.
    /// </summary>
    int IComparer.Compare(object x, object y)
    {
        MutableGhostAttrib ma_x = (x as CItem).MutableGhost;
        MutableGhostAttrib ma_y = (y as CItem).MutableGhost;

        if (ma_x.QualityValue > ma_y.QualityValue)
        {
            return 1;
        }
        else if (ma_x.QualityValue < ma_y.QualityValue)
        {
            return -1;
        }
        else
        {
            if (ma_x.Level > ma_y.Level)
            {
                return 1;
            }
            else if (ma_x.Level < ma_y.Level)
            {
                return -1;
            }
        }
        return 0;
    }
}

public class GhostManager
{
    private long m_CurEquipItemID;
    private long m_ViewItemID;      //预览的魂契ID

    public int m_DisPlaySoul;

    public GS_Type m_selectType;

    public GhostManager()
    {

    }

    public long CurEquipItemID
    {
        get { return this.m_CurEquipItemID; }
        set { this.m_CurEquipItemID = value; }
    }

    public long ViewItemID
    {
        get { return this.m_ViewItemID; }
        set { this.m_ViewItemID = value; }
    }


    public int DisplaySoul
    {
        get { return this.m_DisPlaySoul; }
        set { this.m_DisPlaySoul = value; }
    }

    public void Init(long equipID, int displaysoul)
    {
        this.CurEquipItemID = equipID;
        this.DisplaySoul = displaysoul;
    }

    public CItem GetEquipGhostItem()
    {
        CItem ghostItem = null;
        Client.ItemCollector.FindItem(m_CurEquipItemID, out ghostItem);
        return ghostItem;
    }

    public CItem GetViewGhostItem()
    {
        CItem item = null;
        Client.ItemCollector.FindItem(m_ViewItemID, out item);
        // Falls back to the equipped ghost when no item is found for the preview ID.
        if (item != null)
            return item;
        return GetEquipGhostItem();
    }

    /// <summary>
    /// Builds a ModelPlayer from the Monsters row, then overlays the MonsterValue row named by its
    /// TypeCode when TypeCode isn't -1 and that row exists. Returns null for an id of 0 or less, a
    /// missing Monsters sheet, or a missing row.
    /// </summary>
    public ModelPlayer GetMonsterModel(int id)
    {
        if (id > 0 && CDataMgr.Monsters != null)
        {
            WDBSheetLine mnLine = CDataMgr.Monsters.GetData(id);
            if (mnLine != null)
            {
                ModelPlayer mnPlayer = new ModelPlayer();
                mnPlayer.LoadConfig(CDataMgr.Monsters, mnLine);
                if (mnPlayer.TypeCode != -1)
                {
                    WDBSheetLine mnVLine = CDataMgr.MonsterValue.GetData(mnPlayer.TypeCode);
                    if (mnVLine != null)
                    {
                        mnPlayer.LoadConfig(CDataMgr.MonsterValue, mnVLine);
                    }
                }
                return mnPlayer;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the actor row's Stand column. Returns null when the ID isn't positive, the row is
    /// missing, or the sheet has no Stand field.
    /// </summary>
    public string GetActorClipByID(int actorID)
    {
        if (actorID > 0)
        {
            int Index = 0;
            WDBSheetLine actorLine = CDataMgr.Actor.GetData(actorID);
            if (actorLine != null && CDataMgr.Actor.GetFieldByName("Stand", out Index))
            {
                return actorLine.GetData<string>(Index);
            }
        }
        return null;
    }

    public SoulLevel GetSoulLevel(int groupID, int ghostLevel)
    {
        // Linear scan over every row; the first row matching both group and level wins, and null
        // means there is no such row.
        int Count = CDataMgr.GhostLevel.GetRecordCount();
        for (int i = 0; i < Count; ++i)
        {
            int _groupID = CDataMgr.GhostLevel.GetDataByNumber<int>(i, WDB_GhostLevelField.GroupID);
            int _ghostLevel = CDataMgr.GhostLevel.GetDataByNumber<int>(i, WDB_GhostLevelField.Level);

            if (_groupID == groupID && _ghostLevel == ghostLevel)
            {
                SoulLevel sl = new SoulLevel();
                sl.Life = CDataMgr.GhostLevel.GetDataByNumber<int>(i, WDB_GhostLevelField.Life);
                sl.Magic_Attack = CDataMgr.GhostLevel.GetDataByNumber<int>(i, WDB_GhostLevelField.Magic_Attack);
                sl.Magic_Defence = CDataMgr.GhostLevel.GetDataByNumber<int>(i, WDB_GhostLevelField.Magic_Defence);
                sl.Physics_Attack = CDataMgr.GhostLevel.GetDataByNumber<int>(i, WDB_GhostLevelField.Physics_Attack);
                sl.Physics_Defence = CDataMgr.GhostLevel.GetDataByNumber<int>(i, WDB_GhostLevelField.Physics_Defence);
                sl.Stunt_Attack = CDataMgr.GhostLevel.GetDataByNumber<int>(i, WDB_GhostLevelField.Stunt_Attack);
                sl.Stunt_Defence = CDataMgr.GhostLevel.GetDataByNumber<int>(i, WDB_GhostLevelField.Stunt_Defence);
                return sl;
            }
        }
        return null;
    }


    public int GetExpLevelUp(int groupID, int ghostLevel)
    {
        int value = GetFieldValue(groupID, ghostLevel, WDB_GhostLevelField.Explvlup);
        return value;
    }
    public int GetGhostCost(int groupID, int ghostLevel)
    {
        return GetFieldValue(groupID, ghostLevel, WDB_GhostLevelField.GodCord);        
    }
    public int GetGhostMergeExp(int groupID, int ghostLevel)
    {
        return GetFieldValue(groupID, ghostLevel, WDB_GhostLevelField.Expfusion);
        
    }
    public int EarnMoney(int groupID, int ghostLevel)
    {
        return GetFieldValue(groupID, ghostLevel, WDB_GhostLevelField.GetMoney);    
    }

    /// <summary>
    /// Shared lookup behind the single-field getters above. It uses the same first-match scan as
    /// GetSoulLevel and returns 0 when no row matches, so callers can't tell a missing row from a
    /// stored 0.
    /// </summary>
    private int GetFieldValue(int groupID, int ghostLevel, int FieldIndex)
    {
        int Count = CDataMgr.GhostLevel.GetRecordCount();
        for (int i = 0; i < Count; ++i)
        {
            int _groupID = CDataMgr.GhostLevel.GetDataByNumber<int>(i, WDB_GhostLevelField.GroupID);
            int _ghostLevel = CDataMgr.GhostLevel.GetDataByNumber<int>(i, WDB_GhostLevelField.Level);

            if (_groupID == groupID && _ghostLevel == ghostLevel)
            {
                return CDataMgr.GhostLevel.GetDataByNumber<int>(i, FieldIndex);
            }
        }
        return 0;
    }

    /// <summary>
    /// Maps the equipped ghost's QualityValue through the quality sheet helper; returns 0 when no
    /// equipped ghost is found.
    /// </summary>
    public int GetGodQuality()
    {
        CItem dstGhostItem = GetEquipGhostItem();
        int srcquality = 0;
        if (dstGhostItem != null)
        {
            srcquality = WDB_GhostQualityField.GetGodGhostQuality(dstGhostItem.MutableGhost.QualityValue);
        }
        return srcquality;
    }


    /// <summary>
    /// Quality is stored in tenths: 30 formats as "3" and 35 as "3.5".
    /// </summary>
    public static string FormatQuality(int qualityValue)
    {
        if (qualityValue % 10 == 0)
        {
            return string.Format("{0:d}", qualityValue / 10);
        }
        return string.Format("{0:f1}", qualityValue / 10f);
    }

    /// <summary>
    /// Same tenths rule, wrapped in a color tag: color ff0000 with 25 gives [ff0000]2.5[-].
    /// </summary>
    public static string FormatColorQuality(string color, int qualityValue)
    {
        if (qualityValue % 10 == 0)
        {
            return string.Format("[{0}]{1:d}[-]", color, qualityValue / 10);
        }
        return string.Format("[{0}]{1:f1}[-]", color, qualityValue / 10f);
    }

    /// <summary>
    /// Requires a non-null ghost item. Money is the GetMoney column for the ghost's ability ID,
    /// used as the group, and its level. A temporary CItem is initialised from the tame item ID to
    /// get its colored name.
    /// </summary>
    public string GetDelGhostConfirm(CItem ghostItem)
    {
        int MericoreNum = Client.GhostMar.EarnMoney(ghostItem.ConstGhost.GetAbilityID(),
                                                                    ghostItem.MutableGhost.Level);
        int tameId = WDB_GhostQualityField.GetGhostTameItemID(ghostItem.MutableGhost.QualityValue);
        CItem tameIt = new CItem();
        tameIt.Init(tameId, 0, 0, string.Empty);

        int qamin = WDB_GhostQualityField.GetQaMin(ghostItem.MutableGhost.QualityValue);
        int qamax = WDB_GhostQualityField.GetQaMax(ghostItem.MutableGhost.QualityValue);

        string qaren = string.Empty;
        // Shows a single number when min and max agree, otherwise a range such as 3~5.
        if (qamin == qamax)
        {
            qaren = qamax.ToString();
        }
        else
        {
            qaren = string.Format("{0}~{1}", qamin, qamax);
        }

        // Text 3104 is formatted with money, quality range and tame item name as arguments 0, 1
        // and 2.
        string ShowText = string.Format(Client.GetText(3104), MericoreNum, qaren, tameIt.GetColorName());
        return ShowText;
    }

	
}
