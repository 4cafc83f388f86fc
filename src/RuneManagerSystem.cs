/*
 * Holds the client's rune state for one selected piece of equipment. It tracks which item is
 * current, which slot is in the XiLian or heritage step, and the last resonance levels assigned.
 * Init picks the equipped weapon as the current item, and the slot lookups, suit count and
 * resonance bonus all resolve that id through Client.ItemCollector. Slot lists live on the CItem
 * objects, so UpdateSlot and UpLoadSlot edit them in place. The color and gold checks find a
 * RuneEffect row by effect and quality, then map the value's band to a tier in which 6 is gold.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using net_protocol;

/// <summary>
/// 符文管理系统
/// </summary>
public class RuneManagerSystem
{
    public RuneManagerSystem()
    { }

    /// <summary>
    /// -1 means no current item. Init sets this from the weapon slot.
    /// </summary>
    private long mCurEquipID = -1;

    /// <summary>
    /// 当前装备的装备id
    /// </summary>
    public long CurEqipID
    {
        get
        {
            return mCurEquipID;
        }
    }

    public CItem GetCurEquipItem()
    {
        CItem cur_equipitem = null;
        // Returns whatever FindItem writes to its out argument. GetEquipEffect tests that result
        // for null before using it.
        Client.ItemCollector.FindItem(mCurEquipID, out cur_equipitem);

        return cur_equipitem;
    }

    public void InitEqip(long equipID)
    {
        mCurEquipID = equipID;
    }

    private int mAdvanceXiLian = 0;     //当前将要使用的清洗符的tableid
    /// <summary>
    /// 强化清洗符
    /// </summary>
    public int AdvanceXiLian
    {
        get
        {
            return mAdvanceXiLian;
        }
        set
        {
            mAdvanceXiLian = value;
        }
    }

    private int mCurXiLianSlot = -1;    //当前进行清洗的槽

    private long mCurXiLianItemID = 0;  //当前进行清洗的符文的itemid
    /// <summary>
    /// 当前清洗的符文的itemid
    /// </summary>
    public long CurXiLianItemID
    {
        get
        {
            return mCurXiLianItemID;
        }
        set
        {
            mCurXiLianItemID = value;
        }
    }

    /// <summary>
    /// 当前清洗的槽
    /// </summary>
    public int CurXiLianSlot
    {
        get
        {
            return mCurXiLianSlot;
        }
        set
        {
            mCurXiLianSlot = value;
        }
    }

    private Enum_XiLianType mXiLianType = Enum_XiLianType.NORMAL_XILIAN;

    public Enum_XiLianType XiLianType
    {
        get
        {
            return mXiLianType;
        }
        set
        {
            mXiLianType = value;
        }
    }

    /// <summary>
    /// Sets item, slot and type together. GetItem later uses CurXiLianSlot when it is asked for the
    /// current equipment id.
    /// </summary>
    public void InitCurXiLianSlot(long itemid,int Slot,Enum_XiLianType type)
    {
        CurXiLianItemID = itemid;
        mCurXiLianSlot = Slot;
        mXiLianType = type;
    }

    private long mCurHeritageItemID = 0;//当前传承的符文itemid
    /// <summary>
    /// 当前选择传承的符文itemid
    /// </summary>
    public long CurHerirageItemID
    {
        get
        {
            return mCurHeritageItemID;
        }
        set
        {
            mCurHeritageItemID = value;
        }
    }

    private int mCurHeritageSlot = -1;                   //传承槽位置
    /// <summary>
    /// 当前选择传承的槽的slot
    /// </summary>
    public int CurHeritageSlot
    {
        get
        {
            return mCurHeritageSlot;
        }
        set
        {
            mCurHeritageSlot = value;
        }
    }

    private long mHeritageRightItemID = 0;              //选择的传承后挥发出来的符文的itemid
    /// <summary>
    /// 被传承挥发后的产生的符文的itemid
    /// </summary>
    public long HeritageRightItemID
    {
        get
        {
            return mHeritageRightItemID;
        }
        set
        {
            mHeritageRightItemID = value;
        }
    }

    public void InitCurHeritage(long itemid,int slot)
    {
        mCurHeritageItemID = itemid;
        mCurHeritageSlot = slot;
    }

    /// <summary>
    /// Null until assigned. GetResonacelValue, GetResonacel and GetEquipRuneStarNum need it set
    /// before they run.
    /// </summary>
    private S2CRuneResonanceLevel mResonanceLevel = null;//共鸣等级结构
    /// <summary>
    /// 共鸣等级结构
    /// </summary>
    public S2CRuneResonanceLevel ResonanceLevel 
    {
        get
        {
            return mResonanceLevel;
        }
        set
        {
            mResonanceLevel = value;
        }
    }

    private  bool m_lockBtn = false;

    /// <summary>
    /// 按钮是否锁住
    /// </summary>
    public bool LockBtn
    {
        get { return m_lockBtn; }
        set { m_lockBtn = value; }
    }

    /// <summary>
    /// 获得共鸣等级加成
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public int GetResonacelValue(int val)
    {
        // Scales val by the Effect percent of the current equipment's resonance row: val 200 with
        // Effect 15 gives (int)(200 * 0.15) = 30. A later matching entry overwrites an earlier
        // one, and no match or a level of 0 gives 0.
        int out_val = 0;
        for (int i = 0; i < mResonanceLevel.rune_resonance.Count; i++)
        {
            PBRuneResonanceLevel res = mResonanceLevel.rune_resonance[i];
            if (res != null)
            {
                if (res.item_id == CurEqipID && res.level > 0)
                {
                    WDBSheetLine reline = CDataMgr.RuneResonate.GetData(res.level);
                    if (reline != null)
                    {
                        int per = reline.GetData<int>(CRuneResonateTab.Effect);
                        out_val = (int)(val * (per / 100f));
                    }
                }
            }
        }

        return out_val;
    }

    public PBRuneResonanceLevel GetResonacel(long itemid)
    {
        // Returns the first resonance entry for the item id, or null.
        for (int i = 0; i < mResonanceLevel.rune_resonance.Count; i++)
        {
            PBRuneResonanceLevel res = mResonanceLevel.rune_resonance[i];
            if (res != null)
            {
                if (res.item_id == itemid)
                {
                    return res;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 获得装备槽的共鸣等级
    /// </summary>
    /// <param name="itemid"></param>
    /// <param name="slot"></param>
    /// <returns></returns>
    public int GetEquipRuneStarNum(long itemid,int slot)
    {
        // Returns the star count stored for that slot in the item's resonance entry, or 0 when
        // either the entry or the slot is missing.
        PBRuneResonanceLevel rlevel = GetResonacel(itemid);
        if (rlevel != null)
        {
            for (int i = 0; i < rlevel.rune_star.Count; i++)
            {
                PBRuneSlot slotInfo = rlevel.rune_star[i];

                if (slotInfo!=null)
                {
                    if (slotInfo.slot == slot)
                    {
                        return slotInfo.star;
                    }
                }
            }
        }

        return 0;
    }

    public void Init()
    {
        // Uses the weapon in the equip bag as the current item, or -1 when that slot is empty. The
        // id is set through Client.RuneMgr.
        CItem equipItem = Client.Inventory.GetEquipBag().LookItem(EquipSlot.WEAPON);
        if (equipItem != null)
        {
            Client.RuneMgr.InitEqip(equipItem.m_lItemID);
        }
        else
        {
            Client.RuneMgr.InitEqip(-1);
        }
    }

    public void UpLoadSlot(long equipid,int slot)
    {
        CItem otherItem = null;
        Client.ItemCollector.FindItem(equipid, out otherItem);

        if (otherItem != null)
        {
            // Removes only the first entry with this slot number. Nothing happens when the item or
            // the slot is absent.
            for (int i = 0; i < otherItem.Rune_slots.Count; i++ )
            {
                if (otherItem.Rune_slots[i].slot == slot)
                {
                    otherItem.Rune_slots.RemoveAt(i);
                    break;
                }
            }
        }

    }

    public PBRuneSlot GetSlotInfo(long equipid,int slot)
    {
        PBRuneSlot result = null;

        CItem currentItem = null;
        Client.ItemCollector.FindItem(equipid, out currentItem);

        // Returns null when no entry has this slot number. The item must exist in the collector.
        for (int i = 0; i < currentItem.Rune_slots.Count; i++)
        {
            if (currentItem.Rune_slots[i].slot == slot)
            {
                result = currentItem.Rune_slots[i];
                break;
            }
        }

        return result;
    }

    public void UpdateSlot(S2CRuneSlot slot)
    {
        CItem currentItem = null;
        Client.ItemCollector.FindItem(slot.equip_item_id, out currentItem);
        if (currentItem != null)
        {
            if(currentItem.Rune_slots != null)
            {
                bool isContains = false;
                // Replaces the entry with the same slot number or appends a new one. A null list
                // is replaced with a new list, so after updates through here each slot number
                // appears once.
                for (int i = 0; i < currentItem.Rune_slots.Count; i++)
	            {
                    if (currentItem.Rune_slots[i].slot == slot.rune_slot.slot)
                    {
                        isContains = true;
                        currentItem.Rune_slots[i] = slot.rune_slot;
                        break;
                    }
	            }

                if (!isContains)
                {
                    currentItem.Rune_slots.Add(slot.rune_slot);
                }
            }
            else
            {
                currentItem.Rune_slots = new List<PBRuneSlot>();
                currentItem.Rune_slots.Add(slot.rune_slot);
            }
            
        }
    }

    public int GetSuitID(int slotid)
    {
        int suitid = -1;

        // Returns -1 when the rune id has no row. HaveEquipEffect also reads a SuitID of -1 as no
        // suit.
        WDBSheetLine line = CDataMgr.Rune.GetData(slotid);
        if (line != null)
        {
            suitid = line.GetData<int>(CRuneTableField.SuitID);
        }
        return suitid;
    }

    public ArrayList GetSuit(int itemid)
    {
        ArrayList al = new ArrayList();
        // Scans the whole rune table for rows that share the suit id. For an unknown rune, the
        // search is for suit -1, so it returns every row whose SuitID is -1.
        int suitid = GetSuitID(itemid);
        for (int i = 0; i < CDataMgr.Rune.GetRecordCount();i++ )
        {
            WDBSheetLine line = CDataMgr.Rune.GetDataByNumber(i);

            if (line != null)
            {
                int s = line.GetData<int>(CRuneTableField.SuitID);
                if (s == suitid)
                {
                    al.Add(line);
                }
            }
        }

        return al;
    }

    /// <summary>
    /// 是否在身上装备了指定的符文
    /// </summary>
    /// <param name="itemid"></param>
    /// <returns></returns>
    public bool isEquip(int itemid)
    {
        bool rtn = false;
        CItem currentItem = null;
        Client.ItemCollector.FindItem(CurEqipID, out currentItem);
        // Checks only the current equipment's slots, matching by rune_id. No current item gives
        // false.
        for (int i = 0; currentItem != null && i < currentItem.Rune_slots.Count; i++)
        {
            if (currentItem.Rune_slots[i].rune_id == itemid)
            {
                rtn = true;
                break;
            }
        }

        return rtn;
    }

    public ArrayList GetSuitString(int itemid,bool bColor = false)
    {
        ArrayList rtn = new ArrayList();
        // With bColor, each suit member is tinted by whether the current equipment holds it.
        // Without bColor, only the given rune is tinted. Names are paired with spacing, so members
        // A, B, C, D yield "   A   B" and "   C   D".
        ArrayList al = Client.RuneMgr.GetSuit(itemid);
        string line = string.Empty;
        for (int i = 0; i < al.Count;i++ )
        {
            
            WDBSheetLine wsheet = al[i] as WDBSheetLine;
            int id = (int)wsheet.GetData(CRuneTableField.ID);
            string name = (string)wsheet.GetData(CRuneTableField.Name);
            if (bColor)
            {
                //显示颜色
                if (isEquip(id))
                {
                    name = string.Format("[00ff00]{0:s}[-]",name);
                }
                else
                {
                    name = string.Format("[666666]{0:s}[-]",name);
                }
            }
            else
            {
                //不显示颜色
                if (itemid == id)
                {
                    name = string.Format("[00ff00]{0:s}[-]", name);
                }
            }

            
            if (i % 2 == 0)
            {
                line = name;
            }
            else
            {
                line += "   ";
                line += name;
                line = "   " + line;
                rtn.Add(line);
                line = string.Empty;
            }
        }
        return rtn;
    }

    /// <summary>
    /// 这个slotid是否有套装效果
    /// </summary>
    /// <param name="slotid"></param>
    /// <returns></returns>
    public bool HaveEquipEffect(int slotid)
    {
        // Starts as true, so an id with no table row still counts as having a suit effect. Only a
        // row with SuitID -1 gives false.
        bool rtn = true;
        WDBSheetLine line = CDataMgr.Rune.GetData(slotid);
        if (line != null)
        {
            int suitid = line.GetData<int>(CRuneTableField.SuitID);
            if (suitid == -1)
            {
                rtn = false;
            }
        }
        return rtn;
    }

    public int GetEquipEffect(int slotid)
    {
        int result = -1;
        // Counts distinct rune ids on the current equipment that share this rune's suit, so two
        // slots holding the same rune count once. When the rune or the equipment is missing, the
        // count stays 0.
        ArrayList startmp = new ArrayList();
        WDBSheetLine line = CDataMgr.Rune.GetData(slotid);
        if (line != null)
        {
            int suitid = line.GetData<int>(CRuneTableField.SuitID);
            CItem currentItem = GetCurEquipItem();
            if (currentItem != null)
            {
                if (currentItem.Rune_slots != null)
                {
                    for (int i = 0; i < currentItem.Rune_slots.Count; i++)
                    {
                        PBRuneSlot pr = currentItem.Rune_slots[i];
                        WDBSheetLine prLine = CDataMgr.Rune.GetData(pr.rune_id);
                        if (prLine != null)
                        {
                            int id = prLine.GetData<int>(CRuneTableField.ID);
                            int effectid = prLine.GetData<int>(CRuneTableField.SuitID);
                            if (suitid == effectid)
                            {
                                if (!startmp.Contains(id))
                                {
                                    startmp.Add(id);
                                }
                            }
                        }
                    }
                }
                
            }
           
        }

        result = startmp.Count;
        return result;
    }

    /// <summary>
    /// 通过itemid获得装备
    /// </summary>
    /// <param name="itemid"></param>
    /// <returns></returns>
    public CItem GetItem(long itemid)
    {
        CItem currentItem = null;
        // For the current equipment id, this builds a fresh CItem for the rune in CurXiLianSlot,
        // so that slot must have an entry. For any other id, it returns Clone() of the collected
        // item, or null.
        if (itemid == CurEqipID)
        {
            PBRuneSlot curSlot = GetSlotInfo(CurEqipID,CurXiLianSlot);
            CItem rtn = new CItem();
            rtn.Init(curSlot.rune_id,0,0,string.Empty);
            currentItem = rtn;
        }
        else
        {
            CItem result = null;
            Client.ItemCollector.FindItem(itemid, out result);
            currentItem = result != null ? result.Clone() : null;
        }

        return currentItem;
    }

    WDBSheetLine GetRuneEffecLine(int effect, int quality)
    {
        WDBSheetLine res = null;

        // Returns the first RuneEffect row matching both effect and quality, or null.
        for (int i = 0; i < CDataMgr.RuneEffect.GetRecordCount();i++ )
        {
            WDBSheetLine line = CDataMgr.RuneEffect.GetDataByNumber(i);
            if (line != null)
            {
                int eff = line.GetData<int>(CRuneEffectTableField.Effect);
                int quality1 = line.GetData<int>(CRuneEffectTableField.Quality);
                if (eff == effect && quality1 == quality)
                {
                    res = line;
                    break;
                }
            }
        }

        return res;
    }

    /// <summary>
    /// 是否是金色词条
    /// </summary>
    /// <param name="itemid"></param>
    /// <param name="effect"></param>
    /// <param name="val"></param>
    /// <returns></returns>
    public bool isGold(long itemid, int effect,int val)
    {
        bool rtn = false;
        // Uses the item's quality. The first band containing val decides the tier, and only tier 6
        // counts as gold. Bands include both ends, so low 80 and high 100 accept both 80 and 100.
        CItem item = GetItem(itemid);
        WDBSheetLine line = item != null ? GetRuneEffecLine(effect, item.GetQuality()) : null;

        if (line != null)
        {
            if (item != null)
            {
                int number = -1;
                for (int i = 0; i < CRuneEffectTableField.MAX_PARAM_COUNT; i++)
                {
                    int low = (int)line.GetData(CRuneEffectTableField.PercentParam[i, 0]);
                    int high = (int)line.GetData(CRuneEffectTableField.PercentParam[i, 1]);
                    int col = (int)line.GetData(CRuneEffectTableField.PercentParam[i, 2]);

                    if (val >= low && val <= high)
                    {
                        number = col;
                        break;
                    }
                }

                if (number == 6)
                    rtn = true;
            }
        }

        return rtn;
    }

    /// <summary>
    /// 是否是金色
    /// </summary>
    /// <param name="quanlity"></param>
    /// <param name="effect"></param>
    /// <param name="val"></param>
    /// <returns></returns>
    public bool isGold(int quanlity, int effect, int val)
    {
        bool rtn = false;
        // Same band test, with the quality given directly instead of read from an item.
        WDBSheetLine line = GetRuneEffecLine(effect, quanlity);
        if (line != null)
        {
            int number = -1;
            for (int i = 0; i < CRuneEffectTableField.MAX_PARAM_COUNT; i++)
            {
                int low = (int)line.GetData(CRuneEffectTableField.PercentParam[i, 0]);
                int high = (int)line.GetData(CRuneEffectTableField.PercentParam[i, 1]);
                int col = (int)line.GetData(CRuneEffectTableField.PercentParam[i, 2]);

                if (val >= low && val <= high)
                {
                    number = col;
                    break;
                }
            }

            if (number == 6)
                rtn = true;
        }


        return rtn;
    }

    /// <summary>
    /// 通过品质的和属性的百分比获得颜色
    /// </summary>
    /// <param name="quality"></param>
    /// <param name="effect"></param>
    /// <param name="val"></param>
    /// <returns></returns>
    public Color GetColor(int quality,int effect, int val)
    {
        // Tiers 3 to 6 map to green, blue, purple and gold. Any other tier, no matching band or no
        // row leaves the color white.
        Color rtn = Color.white;
        WDBSheetLine line = GetRuneEffecLine(effect, quality);
        if (line != null)
        {
            int number = -1;
            for (int i = 0; i < CRuneEffectTableField.MAX_PARAM_COUNT; i++)
            {
                int low = (int)line.GetData(CRuneEffectTableField.PercentParam[i, 0]);
                int high = (int)line.GetData(CRuneEffectTableField.PercentParam[i, 1]);
                int col = (int)line.GetData(CRuneEffectTableField.PercentParam[i, 2]);

                if (val >= low && val <= high)
                {
                    number = col;
                    break;
                }
            }

            if (number == 3)
                rtn = Color.green;
            else if (number == 4)
                rtn = CItemData.BlueColor;
            else if (number == 5)
                rtn = CItemData.PurpleColor;
            else if (number == 6)
                rtn = CItemData.GoldColor;
        }

        return rtn;
    }

    /// <summary>
    /// 通过品质和属性值获得颜色
    /// </summary>
    /// <param name="effectid"></param>
    /// <param name="val"></param>
    /// <returns></returns>
    public Color GetColor(long itemid,int effect,int val)
    {
        // Same mapping as the quality overload, taking quality from GetItem, which treats the
        // current equipment id through CurXiLianSlot.
        Color rtn = Color.white;
        CItem item = GetItem(itemid);
        WDBSheetLine line = item != null ? GetRuneEffecLine(effect, item.GetQuality()) : null;
       
        if (line != null)
        {
            if (item != null)
            {
                int number = -1;
                for (int i = 0; i < CRuneEffectTableField.MAX_PARAM_COUNT; i++)
                {
                    int low = (int)line.GetData(CRuneEffectTableField.PercentParam[i, 0]);
                    int high = (int)line.GetData(CRuneEffectTableField.PercentParam[i, 1]);
                    int col = (int)line.GetData(CRuneEffectTableField.PercentParam[i, 2]);

                    if (val >= low && val <= high)
                    {
                        number = col;
                        break;
                    }
                }
                
                if (number == 3)
                    rtn = Color.green;
                else if (number == 4)
                    rtn = CItemData.BlueColor;
                else if (number == 5)
                    rtn = CItemData.PurpleColor;
                else if (number == 6)
                    rtn = CItemData.GoldColor;
            }
            
        }

        return rtn;
    }

}
