/*
 * Drives the gem screen against a scripted server whose entry reply puts equipment 9401 in the
 * equipment bag and gems 9301 and 9302 in the gem bag. The equipment's item data gives slot 0 a
 * gem, leaves slot 1 open but empty and slot 2 closed, as the checks after laying it in expect.
 * Each step goes through ItemOperator or a screen button, and the test then waits for the scripted
 * reply to change the screen or GemStoneMgr.
 */
using Xunit;

/// <summary>
/// The gem screen: a gem laid into the chosen equipment, a closed slot opened and two gems composed,
/// each through the screen's buttons and the server's replies.
/// </summary>
[Collection("Game singletons")]
public class GemTests : GrowthSession
{
    public GemTests() : base(
        "C2S_ENTER:PBLong S2C_INVENTORY S2CInventory {\"items\":[" +
            Item(9401, InventoryFormula.EquipBag, 1, 30201, 1, "gem=0:1:50202,1:1:0,2:0:0") + "," +
            Item(9301, InventoryFormula.GemBag, 0, 50201, 1, "") + "," + Item(9302, InventoryFormula.GemBag, 1, 50202, 2, "") + "]}\n" +
        "C2S_GEM_EMBED:C2SGemEmbed S2C_GEM_EMBED S2CGemEmbed {\"equip_item_id\":\"$request.equip_item_id\",\"gem_id\":\"$request.gem_id\",\"gem_slot\":1}\n" +
        "C2S_GEM_MAKE_SLOT:C2SItemSlot S2C_GEM_MAKE_SLOT S2CGemMakeSlot {\"item_id\":\"$request.item_id\",\"gem_slot\":\"$request.slot\"}\n" +
        "C2S_GEM_MERGE:C2SGemMerge S2C_GEM_MERGE -\n")
    {
    }

    [Fact]
    public void AGemIsLaidInASlotIsOpenedAndAPairIsComposedThroughTheGemScreen()
    {
        EnterHall();
        RunUntil(delegate() { return Held(9302) != null; });
        GemStoneUI gems = BuildGemScreen();

        // Laying the equipment in fills the screen's slot cells from that item data, so only slot
        // 0 shows an icon.
        ItemOperator.UseOrder(Held(9401), (int)ItemOperCode.E_IOC_EquipLayIn);
        Assert.True(gems.EquipCell.m_Icon.enabled);
        Assert.True(gems.SlotCells[0].m_Icon.enabled);
        Assert.False(gems.SlotCells[1].m_Icon.enabled);

        ItemOperator.UseOrder(Held(9301), (int)ItemOperCode.E_IOC_GemLayIn);
        Assert.True(gems.LayInCell.m_Icon.enabled);
        gems.SendMessage("OnGemEmbedBtn");
        RunUntil(delegate() { return gems.SlotCells[1].m_Icon.enabled; });
        // The request carries gem_slot -1, but the scripted reply answers with slot 1, so the gem
        // lands in slot 1, as GetEquipItem then shows.
        Assert.Contains("C2S_GEM_EMBED (100102) C2SGemEmbed {\"equip_item_id\":9401,\"gem_id\":50201,\"gem_slot\":-1}", ServerLog());
        Assert.Equal(50201, Client.GemStoneMgr.GetEquipItem(9401, 1));
        Assert.False(gems.LayInCell.m_Icon.enabled);

        gems.SendMessage("OnGemMakeSlotBtn");
        RunUntil(delegate() { return Client.GemStoneMgr.IsOpen(9401, 2); });
        Assert.Contains("C2S_GEM_MAKE_SLOT (100103) C2SItemSlot {\"item_id\":9401,\"slot\":2}", ServerLog());

        // Item 9302 holds two gems, so each press of the merge button followed by a compose order
        // fills one compose cell, and the second one fills ComposeCell2.
        gems.SendMessage("OnGemMergeBtn");
        ItemOperator.UseOrder(Held(9302), (int)ItemOperCode.E_IOC_GemCompose);
        gems.SendMessage("OnGemMergeBtn");
        ItemOperator.UseOrder(Held(9302), (int)ItemOperCode.E_IOC_GemCompose);
        Assert.True(gems.ComposeCell2.m_Icon.enabled);
        gems.SendMessage("OnGemMergeBtn");
        RunUntil(delegate() { return !gems.ComposeCell1.m_Icon.enabled; });
        // Only the third press, with both cells filled, sends a merge request, which names 9302
        // for both gems.
        Assert.Equal(1, Count(ServerLog(), "C2S_GEM_MERGE ("));
        Assert.Contains("C2SGemMerge {\"item_id1\":9302,\"item_id2\":9302}", ServerLog());
    }
}
