/*
 * Drives the client's inventory from a scripted server: the replies to entering send a full bag,
 * then an item change, a deletion and another change, and the one test checks the events these
 * raise and the bags they leave. FullBag and Item build the JSON bodies of those replies, and Held
 * looks an item up by its id in the client's item collector.
 */
using System.Collections.Generic;
using System.Text;
using Xunit;

/// <summary>
/// The bag: the server fills it on entering and its item messages change the bags.
/// </summary>
[Collection("Game singletons")]
public class BagTests : GameSession
{
    /// <summary>
    /// Packs a bag and a slot into one slot number, with the bag in the bits from 16 up and the
    /// slot within it below, so this value names the head slot of the equip bag.
    /// </summary>
    const int HelmSlot = (InventoryFormula.EquipBag << 16) | EquipSlot.HEAD;

    /// <summary>
    /// Every reply follows the enter message, in this order: the full bag; item 101 at slot 0 now
    /// holding 2 instead of 3, which the test sees as a change of -1; removal of shard 1047, the
    /// one at slot 47; and item 104, the helm, now at main slot 47, which moves it out of the equip
    /// bag.
    /// </summary>
    public BagTests() : base(
        "C2S_ENTER:PBLong S2C_INVENTORY S2CInventory " + FullBag() + "\n" +
        "C2S_ENTER:PBLong S2C_INVENTORY_ADD_ITEM S2CInventoryAddItem {\"item_id\":101,\"item_slot\":0,\"item_data\":{\"item_id\":52001,\"item_num\":2,\"die_time\":0}}\n" +
        "C2S_ENTER:PBLong S2C_INVENTORY_DEL_ITEM S2CInventoryDelItem {\"item_id\":1047,\"hide_msg\":false,\"destroy\":true}\n" +
        "C2S_ENTER:PBLong S2C_INVENTORY_ADD_ITEM S2CInventoryAddItem {\"item_id\":104,\"item_slot\":47,\"item_data\":{\"item_id\":52004,\"item_num\":1,\"die_time\":0}}")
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
        // Slots 3 to 47 each hold one shard whose id is 1000 plus its slot, so there are 45 shards
        // and the last is 1047 at slot 47.
        for (int slot = 3; slot < 48; slot++)
        {
            items.Append(',').Append(Item(1000 + slot, slot, 52007, 1));
        }
        items.Append(',').Append(Item(104, HelmSlot, 52004, 1));
        return "{\"items\":[" + items + "]}";
    }

    /// <summary>
    /// The outer item_id is the id of this one item, the inner one its kind, which GetID returns
    /// and the bag counts go by.
    /// </summary>
    static string Item(long id, int slot, int itemIndex, int count)
    {
        return "{\"item_id\":" + id + ",\"item_slot\":" + slot + ",\"item_data\":{\"item_id\":" + itemIndex + ",\"item_num\":" + count + ",\"die_time\":0}}";
    }

    static CItem Held(long id)
    {
        CItem item;
        // The out value is returned as it was set; the test expects null for an id no longer held.
        Client.ItemCollector.FindItem(id, out item);
        return item;
    }

    [Fact]
    public void TheServerFillsTheBagAndItsItemMessagesChangeIt()
    {
        List<string> events = new List<string>();
        // Each handler adds one line, so the list keeps both the order of the events and what they
        // carried; the set line names the slot the item left and the one it now has.
        Client.OnItemQuantityChanged onQuantity = delegate(CItem item, int change) { events.Add("quantity " + item.m_lItemID + " " + change); };
        Client.OnItemDeleted onDeleted = delegate(CItem item, int slot) { events.Add("deleted " + slot); };
        Client.OnItemSet onSet = delegate(CItem item, int srcSlot) { events.Add("set " + item.m_lItemID + " from " + srcSlot + " to " + item.m_nSlot); };
        // These are subscribed on the shared Client instance, so they are removed in finally
        // whatever the outcome, and later tests in the collection get no lines from them.
        Singleton<Client>.Instance.ItemQuantityChanged += onQuantity;
        Singleton<Client>.Instance.ItemDeleted += onDeleted;
        Singleton<Client>.Instance.ItemSet += onSet;
        try
        {
            EnterHall();
            // Three events are expected, one for each change sent after the full bag.
            RunUntil(delegate() { return events.Count == 3; });
        }
        finally
        {
            Singleton<Client>.Instance.ItemQuantityChanged -= onQuantity;
            Singleton<Client>.Instance.ItemDeleted -= onDeleted;
            Singleton<Client>.Instance.ItemSet -= onSet;
        }
        // The expected order follows the replies: 101 going from 3 to 2, the deleted shard's slot
        // 47, then the helm moving from HelmSlot to 47.
        Assert.Equal(new List<string> { "quantity 101 -1", "deleted 47", "set 104 from " + HelmSlot + " to 47" }, events);
        CItem draught = Client.Inventory.GetMainBag().LookItem(0);
        Assert.Equal(52001, draught.GetID());
        Assert.Equal(2, draught.m_nQuantity);
        Assert.Equal("Healing Draught", draught.GetName());
        Assert.Same(draught, Held(101));
        Assert.Null(Held(1047));
        Assert.Null(Client.Inventory.GetEquipBag().LookItem(EquipSlot.HEAD));
        Assert.Equal(104, Client.Inventory.GetMainBag().LookItem(47).m_lItemID);
        // Counted by kind: 2 draughts in the one stack at slot 0, and 45 shards less the deleted
        // one leave 44.
        Assert.Equal(2, Client.Inventory.CountInBagItem(52001));
        Assert.Equal(44, Client.Inventory.GetBagItemCount(52007));
        // No tip text was shown while the bag changed.
        Assert.Empty(m_Tips);
    }
}
