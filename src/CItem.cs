/*
 * Extends item data with an instance id, a lock flag, a container slot and a shop context, and
 * builds the XML button list shown for the item. MakeXMLButton first picks an ItemFunction column
 * from the bag that the slot maps to, or from the item's god-gear, gem or rune state. The shop
 * context and the enchant bag can then override that choice, and the comma-separated operation ids
 * in the chosen column become Btn elements. UnInit resets the fields this class adds, and Clone
 * copies most of them.
 */
using UnityEngine;

public class CItem : CItemData
{
    public long m_lItemID;
    public bool m_bLock;//是否上锁
    /// <summary>
    /// Starts as CContainer.INVAILD_SLOT and returns to it in UnInit.
    /// </summary>
    public int m_nSlot = CContainer.INVAILD_SLOT;
    /// <summary>
    /// 0 means no shop context; values 1 to 17 each select a different ItemFunction column in
    /// MakeXMLButton.
    /// </summary>
    public int m_shopType = 0;
    public CItem()
    {

    }

    public int GetSlot()
    {
        return m_nSlot;
    }

    public void Init(net_protocol.ItemData data, long itemID)
    {
        ParseMessage(data);
        m_lItemID = itemID;
    }

    public override void UnInit()
    {
        // base.UnInit runs first, and then the slot, id and lock added here are reset.
        base.UnInit();
        m_nSlot = CContainer.INVAILD_SLOT;
        m_lItemID = 0;
        m_bLock = false;
    }

    protected override string MakeXMLButton()
    {
        string bXML = string.Empty;
        string funcs = string.Empty;
        // The bag number decides the first column choice: 0 is the ordinary item bag, and 8 or 16
        // to 23 are equipment bags.
        int pkType = InventoryFormula.GetBag(m_nSlot);
        if (pkType == 0)//道具
        {
            if (!InFairy)
            {
                funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.Bag);
            }
            else 
            {
                funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.FariyFeed);
            }
            
        }
        else if ( pkType == 8 || (pkType >= 16 && pkType <= 23))
        {

            // In an equipment bag, buttons are offered only when the item is laid in the equip
            // position; otherwise funcs stays empty unless a later check sets it.
            if (Mutable.LayInType == EquipEnumPos.EquipEnumPos_Equip)
            {
                funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.Equip);//装备
            }
        }
        else if (GodGold_Mutable != null && GodGold_Mutable.InBag)
        {//神装已经放进背包
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.GodBag);
        }
        else if (GodGold_Mutable != null && GodGold_Mutable.IsEqip)
        {//神装镶嵌
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.GodEquip);
        }
        else if (GemMutable != null && GemMutable.ToolTipType == EnmGem_ToolTip.EnmGem_ToolTip_Bag)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.Gem);//灵珠
        }
        else if (GemMutable != null && GemMutable.ToolTipType == EnmGem_ToolTip.EnmGem_ToolTip_ComposeMaterial)
        {//灵珠镶嵌
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.GemLayin);
        }
        else if (GemMutable != null && GemMutable.ToolTipType == EnmGem_ToolTip.EnmGem_ToolTip_Split)
        {//灵珠戒指拆分
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.RingBag);
        }
        else if (ConstRune != null && MutableRune.TooltipType == EnumRune_ToolTip.EnmRune_ToolTip_Bag)
        {//符文
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.Rune);
        }
        else if (ConstRune != null && MutableRune.TooltipType == EnumRune_ToolTip.EnmRune_ToolTip_Equip)
        {//符文武器
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.RuneEquip);
        }

        //商城
        if(m_shopType == 1)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.GemShop);
        }

        if (m_shopType == 2)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.EquipShop);
        }

        if (m_shopType == 3)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.MapShop);
        }
        if (m_shopType == 4)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.Mystery);
        }
        if (m_shopType == 5)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.offshop);
        }
        if (m_shopType == 6)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.BookShop);
        }
        if (m_shopType == 7)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.GodWeapon);
        }
        if (m_shopType == 8)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.GodweaponUnload);
        }
        if (m_shopType == 9)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.MagicboxLayin);
        }
        if (m_shopType == 10)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.MagicboxUnload);
        }
        if (m_shopType == 11)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.RuneShop);
        }
        if (m_shopType == 12)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.PVSShop);
        }
        if (m_shopType == 13)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.GvGShop);
        }
        //附魔背包
        if (pkType == 6)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.EnchantBag);
        }
        //悬赏榜
        if (m_shopType == 14)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.ShopHG);
        }

        if (m_shopType == 15)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.PetBag);
        }
        if (m_shopType == 16)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.PetActiveBag);
        }
        if (m_shopType == 17)
        {
            funcs = CDataMgr.ItemFunction.GetData<string>(GetFunction(), WDB_ItemFunction.TotemMergeBag);
        }
		
		
        // An empty funcs still splits into one empty element, and the IsNullOrEmpty check skips
        // it. Each id must be numeric, or Convert.ToInt32 throws.
        object[] ids = funcs.Split(new char[]{','});
        if (!string.IsNullOrEmpty(funcs) && ids.Length > 0)
        {
            string btns = string.Empty;
            for (int i = 0; i < ids.Length; i++)
            {
                int tipID = System.Convert.ToInt32(ids[i]);
                // Only operations that ItemOperator allows for this item become buttons. For
                // example, "3,7" gives up to two Btn lines, labelled with text ids 3 and 7.
                if (ItemOperator.FitItemOperCodeSp(this, tipID))
                {
                    btns += string.Format("<Btn str=\"{0}\" id=\"{1:d}\" />\n",
                        CDataMgr.GetText(tipID), tipID);
                }
            }

            // The Btns wrapper is produced even when every id is filtered out, giving
            // "<Btns>\n</Btns>\n".
            bXML = string.Format("<Btns>\n{0}</Btns>\n", btns);
        }

        return bXML;
    }

    protected override string ImplTooltipsBase()
    {
        string effectName = base.ImplTooltipsBase();

        return effectName;
    }
    public CItem Clone()
    {
        CItem newItem = new CItem();
        // The inherited Init rebuilds the item from its id, quantity, die time and data string.
        // m_bLock and m_shopType are not copied, so the clone has them at their defaults.
        newItem.Init(GetID(), m_nQuantity, m_nDieTime, m_sData);
        newItem.m_lItemID = m_lItemID;
        newItem.m_nSlot = m_nSlot;
        // Rune_slots is assigned directly from this item.
        newItem.Rune_slots = Rune_slots;
        return newItem;
    }
}
