using UnityEngine;

/// <summary>
/// The gem screen: the equipment chosen for gems (GemStoneManager.CurEqipItemID) with the gems in its
/// slots, the gem chosen to lay into it (GemStoneManager.SelectGem) and the two gems to compose, kept in
/// GemStoneManager. Its buttons ask the server to lay the gem in, to open the next closed slot and to
/// compose the pair; the server's replies refresh it. A socket that is clicked is the one a gem is taken
/// out of (GemStoneManager.LayinIndex).
/// </summary>
public class GemStoneUI : MonoBehaviour
{
    public ItemCell LayInCell;
    public ItemCell ComposeCell1;
    public ItemCell ComposeCell2;
    public ItemCell EquipCell;
    public ItemCellProto[] SlotCells;

    void OnEnable()
    {
        Singleton<Client>.Instance.GemMerge += OnGemMerge;
        Singleton<Client>.Instance.SelectGemEquip += OnSelectGemEquip;
        Singleton<Client>.Instance.GemEmbed += OnGemEmbed;
        Singleton<Client>.Instance.GemUnLoad += OnGemUnLoad;
        Singleton<Client>.Instance.GemMakeSlot += OnGemMakeSlot;
        ComposeCell1.SetItemData(Client.GemStoneMgr.ComposeItem1);
        ComposeCell2.SetItemData(Client.GemStoneMgr.ComposeItem2);
        RefreshSlots();
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.GemMerge -= OnGemMerge;
        Singleton<Client>.Instance.SelectGemEquip -= OnSelectGemEquip;
        Singleton<Client>.Instance.GemEmbed -= OnGemEmbed;
        Singleton<Client>.Instance.GemUnLoad -= OnGemUnLoad;
        Singleton<Client>.Instance.GemMakeSlot -= OnGemMakeSlot;
    }

    public void GemLayIn(CItem item)
    {
        Client.GemStoneMgr.SelectGem = item.GetID();
        LayInCell.SetItemData(item);
    }

    /// <summary>
    /// Two of the same gem compose: the gem fills the first free compose place, and a gem unlike
    /// the first one starts the pair again.
    /// </summary>
    public void GemCompose(CItem item)
    {
        GemStoneManager mgr = Client.GemStoneMgr;
        if (mgr.ComposeItem1 == null || mgr.ComposeItem1.GetID() != item.GetID() || mgr.ComposeItem2 != null)
        {
            mgr.ComposeItem1 = item;
            mgr.ComposeItem2 = null;
        }
        else
        {
            mgr.ComposeItem2 = item;
        }
        ComposeCell1.SetItemData(mgr.ComposeItem1);
        ComposeCell2.SetItemData(mgr.ComposeItem2);
    }

    void OnGemMerge()
    {
        ComposeCell1.SetItemData(null);
        ComposeCell2.SetItemData(null);
    }

    /// <summary>
    /// The chosen gem goes into the chosen equipment; the server picks the free slot.
    /// </summary>
    void OnGemEmbedBtn()
    {
        if (Client.GemStoneMgr.CurEqipItemID > 0 && Client.GemStoneMgr.SelectGem > 0)
        {
            CClientSendMessage.SendGemEmbed(Client.GemStoneMgr.CurEqipItemID, Client.GemStoneMgr.SelectGem, -1);
        }
    }

    /// <summary>
    /// Opens the first closed slot of the chosen equipment.
    /// </summary>
    void OnGemMakeSlotBtn()
    {
        CItem equip = CurEquip();
        if (equip == null)
        {
            return;
        }
        foreach (EquipGemSlot slot in equip.Mutable.Slots)
        {
            if (!slot.Open)
            {
                CClientSendMessage.SendGemMakeSlot(equip.m_lItemID, slot.slot);
                return;
            }
        }
    }

    void OnGemMergeBtn()
    {
        if (Client.GemStoneMgr.ComposeItem1 != null && Client.GemStoneMgr.ComposeItem2 != null)
        {
            CClientSendMessage.SendGemMerge(Client.GemStoneMgr.ComposeItem1.m_lItemID, Client.GemStoneMgr.ComposeItem2.m_lItemID);
        }
    }

    void OnSlotClick(GameObject slot)
    {
        Client.GemStoneMgr.LayinIndex = System.Array.IndexOf(SlotCells, slot.GetComponent<ItemCellProto>());
    }

    void OnSelectGemEquip(CItem item)
    {
        RefreshSlots();
    }

    void OnGemEmbed(long equipId, long itemId, int slot)
    {
        Client.GemStoneMgr.SelectGem = 0;
        LayInCell.SetItemData(null);
        RefreshSlots();
    }

    void OnGemUnLoad(long equipId, int slot)
    {
        RefreshSlots();
    }

    void OnGemMakeSlot(long itemId, int slot)
    {
        RefreshSlots();
    }

    CItem CurEquip()
    {
        CItem equip = null;
        Client.ItemCollector.FindItem(Client.GemStoneMgr.CurEqipItemID, out equip);
        return equip;
    }

    /// <summary>
    /// The chosen equipment and the gem in each of its slots; a closed or empty slot shows no gem.
    /// </summary>
    void RefreshSlots()
    {
        CItem equip = CurEquip();
        if (EquipCell != null)
        {
            EquipCell.SetItemData(equip);
        }
        if (SlotCells == null)
        {
            return;
        }
        for (int i = 0; i < SlotCells.Length; i++)
        {
            SlotCells[i].SetItemProto(equip != null ? Client.GemStoneMgr.GetEquipItem(equip.m_lItemID, i) : 0);
            UIEventListener.Get(SlotCells[i].gameObject).onClick = OnSlotClick;
        }
    }
}
