using System.Collections.Generic;
using System.Text;
using Xunit;

/// <summary>
/// The bag: the server fills it on entering, the item actions of ItemOperator send their requests,
/// the server's item messages change the bags, and the refused actions send nothing.
/// </summary>
[Collection("Game singletons")]
public class BagTests : GameSession
{
    const int HelmSlot = (InventoryFormula.EquipBag << 16) | EquipSlot.HEAD;

    public BagTests() : base(
        "C2S_ENTER:PBLong S2C_INVENTORY S2CInventory " + FullBag() + "\n" +
        "C2S_USE_ITEM S2C_INVENTORY_ADD_ITEM S2CInventoryAddItem {\"item_id\":\"$request.item_id\",\"item_slot\":0,\"item_data\":{\"item_id\":52001,\"item_num\":2,\"die_time\":0}}\n" +
        "C2S_DELETE_ITEM:PBLong S2C_INVENTORY_DEL_ITEM S2CInventoryDelItem {\"item_id\":\"$request.long_value\",\"hide_msg\":false,\"destroy\":true}\n" +
        "C2S_EQUIP_OFF_ITEM:C2SItemSlot S2C_INVENTORY_ADD_ITEM S2CInventoryAddItem {\"item_id\":\"$request.item_id\",\"item_slot\":47,\"item_data\":{\"item_id\":52004,\"item_num\":1,\"die_time\":0}}\n" +
        "C2S_SOLD_ITEM:C2SItemSlot S2C_INVENTORY_DEL_ITEM S2CInventoryDelItem {\"item_id\":\"$request.item_id\",\"hide_msg\":false,\"destroy\":true}")
    {
    }

    /// <summary>
    /// A draught stack, a sealed relic, a tonic for level 30, shards up to the last slot of the
    /// main bag, and a helm worn on the head.
    /// </summary>
    static string FullBag()
    {
        StringBuilder items = new StringBuilder();
        items.Append(Item(101, 0, 52001, 3)).Append(',').Append(Item(102, 1, 52002, 1)).Append(',').Append(Item(103, 2, 52003, 1));
        for (int slot = 3; slot < 48; slot++)
        {
            items.Append(',').Append(Item(1000 + slot, slot, 52007, 1));
        }
        items.Append(',').Append(Item(104, HelmSlot, 52004, 1));
        return "{\"items\":[" + items + "]}";
    }

    static string Item(long id, int slot, int itemIndex, int count)
    {
        return "{\"item_id\":" + id + ",\"item_slot\":" + slot + ",\"item_data\":{\"item_id\":" + itemIndex + ",\"item_num\":" + count + ",\"die_time\":0}}";
    }

    static CItem Held(long id)
    {
        CItem item;
        Client.ItemCollector.FindItem(id, out item);
        return item;
    }

    [Fact]
    public void TheServerFillsTheBagAndItsItemMessagesFollowTheItemActions()
    {
        List<string> events = new List<string>();
        EnterHall();
        RunUntil(delegate() { return Client.Inventory.GetMainBag().GetFreeCount() == 0; });
        CItem draught = Client.Inventory.GetMainBag().LookItem(0);
        Assert.Equal(52001, draught.GetID());
        Assert.Equal(3, draught.m_nQuantity);
        Assert.Equal("Healing Draught", draught.GetName());
        CItem helm = Client.Inventory.GetEquipBag().LookItem(EquipSlot.HEAD);
        Assert.Equal(104, helm.m_lItemID);
        Assert.Equal(3, Client.Inventory.CountInBagItem(52001));
        Assert.Equal(45, Client.Inventory.GetBagItemCount(52007));

        Client.OnItemQuantityChanged onQuantity = delegate(CItem item, int change) { events.Add("quantity " + item.m_lItemID + " " + change); };
        Client.OnItemDeleted onDeleted = delegate(CItem item, int slot) { events.Add("deleted " + slot); };
        Client.OnItemSet onSet = delegate(CItem item, int srcSlot) { events.Add("set " + item.m_lItemID + " from " + srcSlot + " to " + item.m_nSlot); };
        Singleton<Client>.Instance.ItemQuantityChanged += onQuantity;
        Singleton<Client>.Instance.ItemDeleted += onDeleted;
        Singleton<Client>.Instance.ItemSet += onSet;
        try
        {
            Assert.True(ItemOperator.UseOrder(draught, (int)ItemOperCode.E_IOC_Use));
            RunUntil(delegate() { return draught.m_nQuantity == 2; });
            Assert.Contains("C2S_USE_ITEM (100259) C2SUseItem {\"item_id\":101,\"target_id\":-1}", ServerLog());
            Assert.Same(draught, Client.Inventory.GetMainBag().LookItem(0));

            Assert.False(ItemOperator.UseOrder(helm, (int)ItemOperCode.E_IOC_UnEquip));
            Assert.DoesNotContain("C2S_EQUIP_OFF_ITEM", ServerLog());

            Assert.True(ItemOperator.UseOrder(Client.Inventory.GetMainBag().LookItem(47), (int)ItemOperCode.E_IOC_Desert));
            RunUntil(delegate() { return Client.Inventory.GetMainBag().GetFreeCount() == 1; });
            Assert.Null(Client.Inventory.GetMainBag().LookItem(47));
            Assert.Null(Held(1047));

            Assert.True(ItemOperator.UseOrder(helm, (int)ItemOperCode.E_IOC_UnEquip));
            RunUntil(delegate() { return Client.Inventory.GetEquipBag().LookItem(EquipSlot.HEAD) == null; });
            Assert.Same(helm, Client.Inventory.GetMainBag().LookItem(47));
            Assert.Contains("C2S_EQUIP_OFF_ITEM (100052) C2SItemSlot {\"item_id\":104,\"slot\":-1}", ServerLog());
        }
        finally
        {
            Singleton<Client>.Instance.ItemQuantityChanged -= onQuantity;
            Singleton<Client>.Instance.ItemDeleted -= onDeleted;
            Singleton<Client>.Instance.ItemSet -= onSet;
        }
        Assert.Equal(new List<string> { "quantity 101 -1", "deleted 47", "set 104 from " + HelmSlot + " to 47" }, events);
        Assert.Empty(m_Tips);
    }

    [Fact]
    public void RefusedItemActionsSendNothing()
    {
        EnterHall();
        RunUntil(delegate() { return Client.Inventory.GetMainBag().GetFreeCount() == 0; });
        CItem relic = Held(102);
        CItem tonic = Held(103);

        Assert.False(ItemOperator.DeleteItem(relic));
        Assert.False(ItemOperator.UseOrder(relic, (int)ItemOperCode.E_IOC_Desert));
        Assert.False(ItemOperator.UseOrder(relic, (int)ItemOperCode.E_IOC_Sale));
        Assert.False(ItemOperator.FitItemOperCodeSp(relic, (int)ItemOperCode.E_IOC_Desert));
        Assert.False(ItemOperator.UseOrder(tonic, (int)ItemOperCode.E_IOC_Use));
        Assert.False(CClientSendMessage.SendDeleteItem(999));
        Assert.False(CClientSendMessage.SendSoldItem(999, 0));
        Assert.Equal(new List<string> { "This item cannot be discarded.", "Your level is too low to use this item." }, m_Tips);

        Assert.True(ItemOperator.UseOrder(tonic, (int)ItemOperCode.E_IOC_Sale));
        RunUntil(delegate() { return Held(103) == null; });
        string log = ServerLog();
        Assert.Contains("C2S_SOLD_ITEM (100228) C2SItemSlot {\"item_id\":103,\"slot\":2}", log);
        Assert.Equal(1, Count(log, "C2S_SOLD_ITEM"));
        Assert.DoesNotContain("C2S_DELETE_ITEM", log);
        Assert.DoesNotContain("C2S_USE_ITEM", log);
        Assert.Equal(0, tonic.m_nQuantity);
    }
}
