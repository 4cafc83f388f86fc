/*
 * Holds the smelt box state from a PBPandoraBoxSmelt message and reads costs from the MagicBox
 * table. InitData replaces the slot list, diamond add counts and tips flag each time it runs.
 * Position 3 goes to the Compose fields instead of MagicData.
 */
using UnityEngine;
using System.Collections.Generic;
using net_protocol;

public class MagicBoxMgr
{
    public struct ST_MagicItem
    {
        public int pos;
        public int itemId;
        public int count;
        public string itemStr;
    }

    List<ST_MagicItem> magicData = new List<ST_MagicItem>();
    public List<ST_MagicItem> MagicData
    {
        get { return magicData; }
    }

    private int mAddTimes;
    public int AddTimes
    {
        get { return mAddTimes; }
        set { mAddTimes = value; }
    }

    private int mAddDiomind;
    public int AddDiomind
    {
        get { return mAddDiomind; }
        set { mAddDiomind = value; }
    }

    /// <summary>
    /// This stays -1 until a message includes position 3.
    /// </summary>
    private int mComposeItemId = -1;
    public int ComposeItemId
    {
        get { return mComposeItemId; }
        set { mComposeItemId = value; }
    }
    public string ComposeStr = string.Empty;
    public int ComposeItemCount = 0;
    /// <summary>
    /// BShowDiomind reads MagicData at indices 0 to 2, so it needs at least three non-result slots
    /// in the list.
    /// </summary>
    public readonly int ItemCount = 3;
    public int CurDragPos = 0;
    public bool bShowTips = false;

    public void InitData(PBPandoraBoxSmelt data)
    {
        magicData.Clear();
        for (int i = 0; i < data.items.Count; i++)
        {
            // Other positions are added in message order, not sorted by pos.
            if (data.items[i].pos == 3)
            {
                mComposeItemId = data.items[i].item_id;
                ComposeItemCount = data.items[i].item_num;
                ComposeStr = data.items[i].item_data;
            }
            else
            {
                ST_MagicItem item = new ST_MagicItem();
                item.pos = data.items[i].pos;
                item.itemId = data.items[i].item_id;
                item.count = data.items[i].item_num;
                item.itemStr = data.items[i].item_data;
                magicData.Add(item);
            }
        }

        mAddTimes = data.add_diamond_count;
        mAddDiomind = data.diamond;

        // Tips show once totalValue reaches standardValue. Equal values count.
        bShowTips = data.totalValue >= data.standardValue;
    }

    //判断是否显示钻石按钮
    public bool BShowDiomind()
    {
        // Returns true when any of the first three slot items matches a table ID whose Kind is 2.
        // The table is scanned again for each slot.
        for (int i = 0; i < ItemCount; i++)
        {
            int itemId = MagicData[i].itemId;
            for (int j = 0; j < CDataMgr.MagicBox.GetRecordCount(); j++)
            {
                WDBSheetLine cline = CDataMgr.MagicBox.GetDataByNumber(j);
                
                if(cline != null && cline.GetData<int>(WDB_Gods_EBox.ID) == itemId &&
                    cline.GetData<int>(WDB_Gods_EBox.Kind) == 2)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The first record whose Times equals count wins. Its Cost is returned if positive, and
    /// otherwise, or if no record matches, the largest Cost is used. With records (Times 1, Cost
    /// 10), (2, 20) and (3, 0), counts 2, 3 and 5 all give 20.
    /// </summary>
    public int GetCostNum(int count)
    {
        for (int j = 0; j < CDataMgr.MagicBox.GetRecordCount(); j++)
        {
            WDBSheetLine cline = CDataMgr.MagicBox.GetDataByNumber(j);

            if (cline != null && cline.GetData<int>(WDB_Gods_EBox.Times) == count)
            {
                if (cline.GetData<int>(WDB_Gods_EBox.Cost) > 0)
                {
                    return cline.GetData<int>(WDB_Gods_EBox.Cost);
                }
                return GetMaxCost();
            }            
        }
        return GetMaxCost();
    }
    /// <summary>
    /// Returns the largest positive Cost, or 0 when there is none.
    /// </summary>
    int GetMaxCost()
    {
        int cost = 0;
        for (int j = 0; j < CDataMgr.MagicBox.GetRecordCount(); j++)
        {
            WDBSheetLine cline = CDataMgr.MagicBox.GetDataByNumber(j);

            if (cline != null && cline.GetData<int>(WDB_Gods_EBox.Cost) > 0 && cline.GetData<int>(WDB_Gods_EBox.Cost) > cost)
            {
                cost = cline.GetData<int>(WDB_Gods_EBox.Cost);
            }
        }
        return cost;
    }

    /// <summary>
    /// Returns the Times of the first record with the largest cost, so the example above gives 2.
    /// With no positive cost it matches the first Cost-0 record, and with no match it returns 1.
    /// </summary>
    public int GetMaxAddCount()
    {
        int cost = GetMaxCost();
        for (int j = 0; j < CDataMgr.MagicBox.GetRecordCount(); j++)
        {
            WDBSheetLine cline = CDataMgr.MagicBox.GetDataByNumber(j);

            if (cline != null && cline.GetData<int>(WDB_Gods_EBox.Cost) == cost)
            {
                return cline.GetData<int>(WDB_Gods_EBox.Times);
            }
        }
        return 1;
    }
}
