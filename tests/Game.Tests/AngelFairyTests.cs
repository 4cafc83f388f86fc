/*
 * Exercises the angel screens and the fairy screens against a table of scripted replies. The angel
 * tests cover summoning, collecting, equipping, selling, merging and exchanging powers; the fairy
 * tests cover evolving, choosing the displayed fairy, skill upgrades and their cooldown, and
 * merging totems. Each test enters the hall and waits for the inventory, and loads the Angel level
 * where needed, which makes OnLevelLoaded add an AngelUIControl. A Build helper wires the screen's
 * widgets on an inactive object, activates it and usually ticks once. The tests press buttons with
 * SendMessage or ItemOperator.UseOrder, RunUntil ticks until the replies land, and checks read
 * labels, m_Tips, ConfirmMessageBox and the server log.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The angel (divine power) screen and the fairy screens: summoning, collecting, merging and
/// exchanging powers; evolving a fairy, its skills, and the totem merge.
/// </summary>
[Collection("Game singletons")]
public class AngelFairyTests : GameSession
{
    /// <summary>
    /// InventoryFormula.AngelBag is shifted into the upper 16 bits, so AngelSlot + n addresses cell
    /// n of the angel bag. The plain slots 0 to 2 in the inventory reply land in the main bag,
    /// where LookItem on GetMainBag reads them back.
    /// </summary>
    const int AngelSlot = InventoryFormula.AngelBag << 16;

    /// <summary>
    /// On entering, npc_flags lights angel 0, and powers 30001 and 30002 fill summon slots 0 and 1.
    /// The angel bag grows to 3 cells holding items 501 and 502. The main bag holds 801 (three of
    /// 32001), 802 (one 32002) and 803 (five of 5001). VIP is 7, daily count 1 is 0, the balance is
    /// 150 and the power pieces 30. Generate adds 30001 at seq 2, and collect drops seq 0 and puts
    /// item 503 into angel cell 2, filling the bag. Sell keeps only 30001, and enabling the npc
    /// lights all four angels and sets daily count 1 to 1.
    /// </summary>
    public AngelFairyTests() : base(
        "C2S_ENTER:PBLong S2C_GOD_POWER_UPDATE S2CPowers {\"npc_flags\":[1,0,0,0],\"powers\":[30001,30002]}\n" +
        "C2S_ENTER:PBLong S2C_INCREASE_ANGEL_BAG PBInt {\"int_value\":3}\n" +
        "C2S_ENTER:PBLong S2C_INVENTORY S2CInventory {\"items\":[" + Item(501, AngelSlot + 0, 30001, 1) + "," + Item(502, AngelSlot + 1, 30002, 1) + "," +
            Item(801, 0, 32001, 3) + "," + Item(802, 1, 32002, 1) + "," + Item(803, 2, 5001, 5) + "]}\n" +
        "C2S_POWER_GENERATE:PBInt S2C_GOD_POWER_UPDATE S2CPowers {\"npc_flags\":[1,1,0,0],\"powers\":[30001,30002,30001],\"seq\":[2]}\n" +
        "C2S_POWER_COLLECT:PBInt S2C_GOD_POWER_UPDATE S2CPowers {\"npc_flags\":[1,1,0,0],\"powers\":[30002,30001],\"seq\":[0],\"op\":1}\n" +
        "C2S_POWER_COLLECT:PBInt S2C_INVENTORY_ADD_ITEM S2CInventoryAddItem " + Item(503, AngelSlot + 2, 30001, 1) + "\n" +
        "C2S_POWER_EQUIP:C2SPowerSlot S2C_INVENTORY_DEL_ITEM S2CInventoryDelItem {\"item_id\":501,\"hide_msg\":true,\"destroy\":true}\n" +
        "C2S_POWER_EQUIP:C2SPowerSlot S2C_GOD_POWER_EQUIP S2CGodPowerEquips {\"godpower_equip\":[{\"group\":\"$request.group\",\"open_size\":2,\"godPowerAttr\":[{\"powerId\":30001,\"exp\":50,\"level\":1,\"group\":\"$request.group\",\"pos\":0}]}]}\n" +
        "C2S_POWER_SELL_IN_BAG:PBInt S2C_INVENTORY_DEL_ITEM S2CInventoryDelItem {\"item_id\":502,\"hide_msg\":false,\"destroy\":true}\n" +
        "C2S_SOLD_ITEM:C2SItemSlot S2C_INVENTORY_DEL_ITEM S2CInventoryDelItem {\"item_id\":\"$request.item_id\",\"hide_msg\":false,\"destroy\":true}\n" +
        "C2S_ENTER:PBLong S2C_VIP_LEVEL_UPDATE PBLong {\"long_value\":7}\n" +
        "C2S_ENTER:PBLong S2C_DAILY_COUNT_RESET S2CDailyCount {\"daily_count\":[{\"id\":1,\"count\":0}]}\n" +
        "C2S_ENTER:PBLong S2C_DIAMOND_BALANCE S2CBalance {\"balance\":[{\"subject\":1,\"amount\":150}]}\n" +
        "C2S_ENTER:PBLong S2C_GOD_POWER_PIECE PBInt {\"int_value\":30}\n" +
        "C2S_GODPOWER_CRAFT S2C_GOD_POWER_CRAFT PBInt {\"int_value\":30003}\n" +
        "C2S_POWER_EXCHANGE:PBInt S2C_GOD_POWER_PIECE PBInt {\"int_value\":10}\n" +
        "C2S_ENTER:PBLong S2C_SPRITE_UPDATE S2CSprites {\"sprites\":[" + Fairy(4001) + "]}\n" +
        "C2S_ENTER:PBLong S2C_DISPLAY_SPRITE_IDS S2CDisplaySpriteIds {\"display_sprite\":4001,\"sprite_id\":[4001,4002]}\n" +
        "C2S_SPRITE_DISPLAY_CHANGE:PBInt S2C_DISPLAY_SPRITE_IDS S2CDisplaySpriteIds {\"display_sprite\":\"$request.int_value\",\"sprite_id\":[4001,4002]}\n" +
        "C2S_SPRITE_ADVANCE:PBInt S2C_SPRITE_ADVANCE S2CSpriteAdvance {\"bag\":0,\"sprite_id\":4002,\"experience\":0,\"advance_probability\":0,\"display_sprite\":4002}\n" +
        "C2S_SPRITE_ADVANCE:PBInt S2C_SPRITE_UPDATE S2CSprites {\"sprites\":[" + Fairy(4002) + "]}\n" +
        "C2S_ENTER:PBLong S2C_SPRITE_SKILL Skill {\"skill_id\":7001,\"level\":1,\"pos\":-1}\n" +
        "C2S_ENTER:PBLong S2C_SPRITE_SKILL Skill {\"skill_id\":7002,\"level\":1,\"pos\":-1}\n" +
        "C2S_ENTER:PBLong S2C_SPRITE_SKILL Skill {\"skill_id\":7003,\"level\":1,\"pos\":-1}\n" +
        "C2S_ENTER:PBLong S2C_SPRITE_SKILL Skill {\"skill_id\":7004,\"level\":1,\"pos\":-1}\n" +
        "C2S_SKILL_UPDATE:PBInt S2C_SPRITE_SKILL Skill {\"skill_id\":\"$request.int_value\",\"level\":2,\"pos\":-1}\n" +
        "C2S_SKILL_UPDATE:PBInt S2C_SYSTEM_CD PBString {\"str_value\":\"0,0,0;125,1,0\"}\n" +
        "C2S_UNFREEZE_SYSCD S2C_SYSTEM_CD PBString {\"str_value\":\"0,0,0;0,0,0\"}\n" +
        "C2S_SPRITE_SKILL_GEN:PBInt S2C_GEN_SPRITE_SKILL Skill {\"skill_id\":7101,\"level\":1,\"pos\":\"$request.int_value\"}\n" +
        "C2S_SPRITE_TOTEM_MERGE S2C_TOTEM_MERGE S2CSpriteTotemEmble {\"itemId\":32003,\"num\":1}\n" +
        "C2S_POWER_SELL:PBInt S2C_GOD_POWER_UPDATE S2CPowers {\"npc_flags\":[1,0,0,0],\"powers\":[30001],\"seq\":[\"$request.int_value\"],\"op\":2}\n" +
        "C2S_POWER_ENABLE_NPC S2C_GOD_POWER_UPDATE S2CPowers {\"npc_flags\":[1,1,1,1],\"powers\":[30001,30002]}\n" +
        "C2S_POWER_ENABLE_NPC S2C_DAILY_COUNT PBDailyCount {\"id\":1,\"count\":1}\n")
    {
    }

    [Fact]
    public void SummonThenCollectAPowerIntoTheAngelBag()
    {
        EnterHallScene();
        OpenScene("Angel", EClientState.E_CS_Angel);
        AngelMainUI angel = BuildAngelScreen();

        // npc_flags [1,0,0,0] gives angel 0 the _on sprite and angel 1 the _off one; the two enter
        // powers fill slots 0 and 1, and slot 2 stays hidden.
        Assert.Equal("angel_1_on", angel.Btns[0].mSprite.spriteName);
        Assert.Equal("angel_2_off", angel.Btns[1].mSprite.spriteName);
        Assert.Equal("Dawn Warden", angel.Btns[0].mLblName.text);
        Assert.Equal("Ember of Valor", Label(angel.ShenLiBtn[0]).text);
        Assert.Equal("Dim Mote", Label(angel.ShenLiBtn[1]).text);
        Assert.False(angel.ShenLiBtn[2].gameObject.activeSelf);

        // Angel 1 is pressed while it is still off, and only one generate request is logged,
        // carrying 0 for angel 0. Its reply lights angel 1 and adds 30001 at seq 2, which shows in
        // slot 2.
        angel.Btns[1].SendMessage("OnClick");
        angel.Btns[0].SendMessage("OnClick");
        RunUntil(delegate() { return angel.ShenLiBtn[2].gameObject.activeSelf; });
        Assert.Equal(1, Count(ServerLog(), "C2S_POWER_GENERATE ("));
        Assert.Contains("C2S_POWER_GENERATE (100134) PBInt {\"int_value\":0}", ServerLog());
        Assert.Equal("angel_2_on", angel.Btns[1].mSprite.spriteName);
        Assert.Equal("Ember of Valor", Label(angel.ShenLiBtn[2]).text);

        // Collecting slot 0 sends its seq, 0. The reply list [30002, 30001] shifts Dim Mote into
        // slot 0 and hides slot 2. One flying sprite is left under PanelMove, and item 503 lands
        // in angel cell 2 with no tip on the way.
        angel.ShenLiBtn[0].SendMessage("OnClick");
        RunUntil(delegate() { return Label(angel.ShenLiBtn[0]).text == "Dim Mote"; });
        Assert.Contains("C2S_POWER_COLLECT (100130) PBInt {\"int_value\":0}", ServerLog());
        Assert.False(angel.ShenLiBtn[2].gameObject.activeSelf);
        Assert.Equal(1, angel.PanelMove.transform.childCount);
        RunUntil(delegate() { return Client.Inventory.GetAngleBag().LookItem(2) != null; });
        Assert.Equal(30001, Client.Inventory.GetAngleBag().LookItem(2).GetID());
        Assert.Empty(m_Tips);
    }

    [Fact]
    public void APowerPutOnFromTheBlessScreenIsWornInItsGroup()
    {
        EnterHallScene();
        OpenScene("Angel", EClientState.E_CS_Angel);
        AngelMainUI angel = BuildAngelScreen();
        GameObject blessScreen = NewObject("AngelBlessUI");
        AngelBlessUI bless = blessScreen.AddComponent<AngelBlessUI>();
        // The bless pages are plain children; pressing the bless button is expected to show page
        // 0.
        bless.Pages = new GameObject[] { Child(blessScreen, "Heaven"), Child(blessScreen, "Fairy"), Child(blessScreen, "God") };
        blessScreen.SetActive(false);
        AngelMainBlessBtn blessBtn = Widget<AngelMainBlessBtn>(angel.gameObject, "Bless");
        blessBtn.MainUI = angel;
        blessBtn.BlessUI = blessScreen;
        Engine.Tick(0.02f);

        blessBtn.SendMessage("OnClick");
        Assert.True(bless.Pages[0].activeSelf);
        // Equipping angel cell 0 asks for group 0 with the cell's full slot number, AngelSlot + 0.
        // The equip reply echoes the group and wears 30001 at level 1, giving a total god power of
        // 5, and the delete reply then empties cell 0.
        ItemOperator.UseOrder(Client.Inventory.GetAngleBag().LookItem(0), (int)ItemOperCode.E_IOC_PowerEquip);
        RunUntil(delegate() { return Client.AngelMgr.GetGodPowerList().Count == 1; });
        Assert.Contains("C2S_POWER_EQUIP (100132) C2SPowerSlot {\"group\":0,\"slot\":" + AngelSlot + "}", ServerLog());
        GodPowerEquip worn = (GodPowerEquip)Client.AngelMgr.GetGodPowerList()[0];
        Assert.Equal(30001, ((CItem)worn.m_ItemList[0]).GetID());
        Assert.Equal(5, Client.AngelMgr.GetToalGodPower());
        RunUntil(delegate() { return Client.Inventory.GetAngleBag().LookItem(0) == null; });

        // Splitting 30002 from cell 1 gives only the quality tip.
        ItemOperator.UseOrder(Client.Inventory.GetAngleBag().LookItem(1), (int)ItemOperCode.E_IOC_PowerSplit);
        Assert.Equal(new List<string> { "Only powers of quality 3 or higher can be split." }, m_Tips);
    }

    [Fact]
    public void AFullAngelBagBlocksCollectingButNotSelling()
    {
        EnterHallScene();
        OpenScene("Angel", EClientState.E_CS_Angel);
        AngelMainUI angel = BuildAngelScreen();
        angel.ShenLiBtn[0].SendMessage("OnClick");
        // After one collect, the bag's three cells hold 501, 502 and 503, and the fixed collect
        // reply leaves Dim Mote in slot 0 and Ember of Valor in slot 1.
        RunUntil(delegate() { return Client.Inventory.GetAngleBag().GetFreeCount() == 0 && Label(angel.ShenLiBtn[1]).text == "Ember of Valor"; });

        // Pressing Ember of Valor in slot 1 gives only the full-bag tip; the final count shows
        // that no second collect request went out.
        angel.ShenLiBtn[1].SendMessage("OnClick");
        Assert.Equal(new List<string> { "The angel bag is full." }, m_Tips);
        // Pressing Dim Mote in slot 0 sends a sell for seq 0 instead. The sell reply keeps only
        // 30001, which hides slot 1, and a +120 gold price label is spawned.
        angel.ShenLiBtn[0].SendMessage("OnClick");
        RunUntil(delegate() { return !angel.ShenLiBtn[1].gameObject.activeSelf; });
        Assert.Contains("C2S_POWER_SELL (100140) PBInt {\"int_value\":0}", ServerLog());
        Assert.Equal("+120 gold", angel.GetComponentsInChildren<AngelmainShenLiLbL>(true)[0].GetComponent<UILabel>().text);
        Assert.Equal(1, Count(ServerLog(), "C2S_POWER_COLLECT ("));
    }

    [Fact]
    public void TheVipFreeCallIsConfirmedOnceAPaidCallNeedsTwoHundredCoin()
    {
        EnterHallScene();
        OpenScene("Angel", EClientState.E_CS_Angel);
        AngelMainUI angel = BuildAngelScreen();
        AngelMainCallupBtn callUp = angel.btnCallUp.GetComponent<AngelMainCallupBtn>();
        // With the enter replies of VIP 7 and daily count 1 at 0, the call-up button shows its
        // free text and angel 3's price is hidden.
        Assert.True(angel.btnCallUp.activeSelf);
        Assert.False(angel.Btns[3].mMoney.gameObject.activeSelf);
        Assert.True(callUp.m_TextFree.activeSelf);

        // The free call is confirmed through a box. Its reply lights all angels and sets daily
        // count 1 to 1, which switches the button to its pay text.
        callUp.SendMessage("OnClick");
        Assert.Equal("Call the guardian for free today?", ConfirmMessageBox());
        RunUntil(delegate() { return callUp.m_TextPay.activeSelf; });
        Assert.Equal("angel_4_on", angel.Btns[3].mSprite.spriteName);

        // The enter balance of 150 is the role's coin. At 150, a paid call opens no box and shows
        // only tip 5205. At 200, the box asks for 200, and pressing OK sends the second enable
        // request.
        Assert.Equal(150, Client.ClientRole.coin);
        callUp.SendMessage("OnClick");
        Assert.Null(ConfirmMessageBox());
        Assert.Equal(new List<string> { CDataMgr.GetText(5205) }, m_Tips);

        Client.ClientRole.coin = 200;
        callUp.SendMessage("OnClick");
        Assert.Equal("Call the guardian for 200 coin?", ConfirmMessageBox());
        RunUntil(delegate() { return Count(ServerLog(), "C2S_POWER_ENABLE_NPC (") == 2; });
    }

    [Fact]
    public void MergingNeedsBothPowersAndExchangingNeedsTheFragments()
    {
        EnterHallScene();
        OpenScene("Angel", EClientState.E_CS_Angel);
        AngelMergeUI merge = BuildMergeScreen();
        // The cost of 40 is shown in red markup, and item cell 2 previews the merge result, 30003.
        Assert.Equal("[ff0000]40[-]", merge.m_Expend.text);
        Assert.Equal(30003, merge.m_ItemCells[2].GetItem().GetID());
        // The craft request names 30003 and the bag items 501 and 502; the wait is on the reply,
        // which the log records after an arrow.
        merge.SendMessage("OnMergeGod");
        RunUntil(delegate() { return ServerLog().Contains("-> S2C_GOD_POWER_CRAFT"); });
        Assert.Contains("C2S_GODPOWER_CRAFT (100359) C2SGodPowerCraft {\"id\":30003,\"item_id1\":501,\"item_id2\":502}", ServerLog());

        // Selling cell 1 removes 502 through the sell-in-bag reply. Pressing the first list cell
        // then shows the second input as gray Dim Mote, and the merge is refused with a tip,
        // leaving one craft request.
        ItemOperator.UseOrder(Client.Inventory.GetAngleBag().LookItem(1), (int)ItemOperCode.E_IOC_PowerSell);
        RunUntil(delegate() { return Client.Inventory.GetAngleBag().LookItem(1) == null; });
        merge.m_CellParent.GetComponentsInChildren<AngelMergeCellUI>(true)[0].OnClick();
        Assert.Equal("[808080]Dim Mote[-]", merge.m_ItemCells[1].m_NameLabel.text);
        merge.SendMessage("OnMergeGod");
        Assert.Equal(new List<string> { "Put both powers in to merge them." }, m_Tips);
        Assert.Equal(1, Count(ServerLog(), "C2S_GODPOWER_CRAFT ("));

        // The fragment count starts at the 30 pieces from the enter reply, with row 0 enabled and
        // row 1 disabled. Row 0 asks 20 fragments for Ember of Valor, shown in the quality 3
        // colour. The exchange reply sets the pieces to 10, below row 0's 20, and row 0 is then
        // disabled.
        AngelChipControl chips = BuildChipScreen();
        AngelChipCashItem[] rows = chips.Grid.GetComponentsInChildren<AngelChipCashItem>(true);
        Assert.Equal("[e3bf8f]30[-]", chips.Count.text);
        Assert.True(rows[0].CashButton.enable);
        Assert.False(rows[1].CashButton.enable);
        rows[0].SendMessage("OnBtnPressed");
        Assert.Equal("Exchange 20 fragments for [" + CItemProto.QuanlityColorString[3] + "]Ember of Valor[-]?", ConfirmMessageBox());
        RunUntil(delegate() { return chips.Count.text == "[e3bf8f]10[-]"; });
        Assert.Contains("C2S_POWER_EXCHANGE (100133) PBInt {\"int_value\":30001}", ServerLog());
        Assert.False(rows[0].CashButton.enable);
    }

    [Fact]
    public void AFairyEvolvesOnlyAtItsLevelCap()
    {
        EnterHallScene();
        GameObject screen = BuildFairyScreen();
        FairyHeartUI heart = BuildHeartPanel(screen);
        FairyHeartComposeBtn compose = Widget<FairyHeartComposeBtn>(screen, "Compose");
        // Fairy 4001 comes back at level 10 and needs 10, so the label is white.
        Assert.Equal("10", heart.NeedLevelLabel.text);
        Assert.Equal(Color.white, heart.NeedLevelLabel.color);
        Assert.Equal("Blaze", heart.EvolveLabel.text);
        Assert.Equal("+15", heart.StrengthLabel.text);

        // Evolving sends 4001. The advance reply makes 4002 current and displayed, and the sprite
        // update keeps it at level 10, short of the new need of 20, so the label turns red.
        compose.SendMessage("OnClick");
        RunUntil(delegate() { return heart.EvolveLabel.text == "Inferno"; });
        Assert.Contains("C2S_SPRITE_ADVANCE (100240) PBInt {\"int_value\":4001}", ServerLog());
        Assert.Equal(4002, Client.FairyMgr.GetFairy().ID);
        Assert.Equal(4002, Client.FairyMgr.DisplaySpriteID);
        Assert.Equal("20", heart.NeedLevelLabel.text);
        Assert.Equal(Color.red, heart.NeedLevelLabel.color);
        Assert.Equal("eidolonheart_blue", heart.Heart_Sprite.spriteName);

        // A second press gives tip 1100, the same tip the skill test gets for a role level that is
        // too low, and sends no request.
        compose.SendMessage("OnClick");
        Assert.Equal(new List<string> { CDataMgr.GetText(1100) }, m_Tips);
        Assert.Equal(1, Count(ServerLog(), "C2S_SPRITE_ADVANCE ("));
    }

    [Fact]
    public void AFairyChosenInTheListIsTheOneTheServerDisplays()
    {
        EnterHallScene();
        GameObject screen = NewObject("FairyUIList");
        screen.SetActive(false);
        FairyListController list = screen.AddComponent<FairyListController>();
        list.m_FairyList = Widget<UIGrid>(screen, "Grid").gameObject;
        // The cell prefab gets its components here and is cloned into the grid once for each of
        // the fairies 4001 and 4002 from the display reply.
        list.m_ItemCell = Prefab("FairyCell");
        list.m_ItemCell.AddComponent<UIDragObject>();
        FairyCell cell = list.m_ItemCell.AddComponent<FairyCell>();
        cell.m_NameLabel = Widget<UILabel>(list.m_ItemCell, "Name");
        cell.m_isSelect = Widget<UISprite>(list.m_ItemCell, "Displayed").gameObject;
        cell.m_SelectedImage = Widget<UISprite>(list.m_ItemCell, "Selected").gameObject;
        screen.SetActive(true);
        Engine.Tick(0.02f);

        FairyCell[] cells = list.m_FairyList.GetComponentsInChildren<FairyCell>(true);
        Assert.Equal("Ember Sprite", cells[0].m_NameLabel.text);
        // 4001 is the displayed fairy in the enter reply, so its cell shows the displayed mark.
        Assert.True(cells[0].m_isSelect.activeSelf);
        Assert.Equal("Blaze Sprite", cells[1].m_NameLabel.text);
        // Choosing 4002 sends a display change, and the reply echoes that value as display_sprite.
        // The old cell then loses its selected image.
        cells[1].SendMessage("OnClick");
        RunUntil(delegate() { return Client.FairyMgr.DisplaySpriteID == 4002; });
        Assert.Contains("C2S_SPRITE_DISPLAY_CHANGE (107032) PBInt {\"int_value\":4002}", ServerLog());
        Assert.False(cells[0].m_SelectedImage.activeSelf);
    }

    [Fact]
    public void AFairySkillUpgradeNeedsLevelGoldAndHonorAndWaitsOutItsCooldown()
    {
        EnterHallScene();
        FairyPassiveSkillUI skills = BuildSkillPanel(BuildFairyScreen());
        // Waits for the last of the four skill replies so that 7001 to 7004 are all known before
        // any is chosen.
        RunUntil(delegate() { return Client.RoleSkills.GetFairyPassiveSkillData(7004).skill_level == 1; });

        // Skills 7002, 7003 and 7004 each lack one thing, shown in red: level 15, 500 gold and 50
        // honor. Their presses give tips 1100, 1102 and 1101 in that order.
        ChooseSkill(skills, 7002);
        Assert.Equal("[ff0000]Level 15[-]", skills.role_lv_need.text);
        skills.SendMessage("OnSkillUpBtnPress");
        ChooseSkill(skills, 7003);
        Assert.Equal("[ff0000]500[-]", skills.money_lv_need.text);
        skills.SendMessage("OnSkillUpBtnPress");
        ChooseSkill(skills, 7004);
        Assert.Equal("[ff0000]50[-]", skills.hornor_need.text);
        skills.SendMessage("OnSkillUpBtnPress");
        Assert.Equal(new List<string> { CDataMgr.GetText(1100), CDataMgr.GetText(1102), CDataMgr.GetText(1101) }, m_Tips);

        // 7001 costs 0 and upgrades. The replies raise it to level 2 and set a system cooldown
        // whose second group holds 125. After one tick this shows as a time starting "2:0" (125 s
        // is 2 min 5 s), and the button reads Cooling down.
        ChooseSkill(skills, 7001);
        Assert.Equal("0", skills.money_lv_need.text);
        skills.SendMessage("OnSkillUpBtnPress");
        RunUntil(delegate() { return Client.SysCDGroup.GetWaterCup(SystemCD2.skill_lv_up).Forbid; });
        Assert.Contains("C2S_SKILL_UPDATE (100221) PBInt {\"int_value\":7001}", ServerLog());
        Assert.Equal(2, (int)Client.RoleSkills.GetFairyPassiveSkillData(7001).skill_level);
        Engine.Tick(0.02f);
        Assert.StartsWith("2:0", skills.remainML.text);
        Assert.Equal("Cooling down", skills.upgrade_btn.label.text);

        // A press during the cooldown offers to clear it for 3 coin instead of upgrading. The
        // unfreeze reply zeroes both groups, and the upgrade count stays at 1.
        skills.SendMessage("OnSkillUpBtnPress");
        Assert.Equal("Clear the cooldown for 3 coin?", ConfirmMessageBox());
        RunUntil(delegate() { return !Client.SysCDGroup.GetWaterCup(SystemCD2.skill_lv_up).Forbid; });
        Assert.Contains("C2S_UNFREEZE_SYSCD (", ServerLog());
        Assert.Equal(1, Count(ServerLog(), "C2S_SKILL_UPDATE ("));
    }

    [Fact]
    public void AFourFieldSystemCooldownCountsDownItsAmountAndEnds()
    {
        EnterHallScene();
        FairyPassiveSkillUI skills = BuildSkillPanel(BuildFairyScreen());
        ChooseSkill(skills, 7001);

        // Here the second group has four fields instead of three, and the countdown still starts
        // at "2:0". RunUntil, given 1 as its second argument, runs until the cooldown lifts, after
        // which the remainder label is empty.
        Client.SysCDGroup.Init("0,0,0;1387881129950,125,1,300");
        Engine.Tick(0.02f);
        Assert.StartsWith("2:0", skills.remainML.text);
        Assert.Equal("Cooling down", skills.upgrade_btn.label.text);
        RunUntil(delegate() { return !Client.SysCDGroup.GetWaterCup(SystemCD2.skill_lv_up).Forbid; }, 1f);
        Assert.Equal(string.Empty, skills.remainML.text);
    }

    [Fact]
    public void RollingAnActiveSlotCostsTenCoinAndFillsTheChosenSlot()
    {
        EnterHallScene();
        FairyPassiveSkillUI skills = BuildSkillPanel(BuildFairyScreen());
        // Clicking outer slot 2 selects it and brings up the call-up button.
        skills.OutSkills[2].SendMessage("OnClick");
        Assert.True(skills.callup_btn.gameObject.activeSelf);

        // After the 10-coin roll is confirmed, the collider stays shown until the reply arrives.
        // The request carries slot index 2, and the reply puts skill 7101 at the echoed position.
        skills.SendMessage("OnSkillCallUp");
        Assert.Equal("Roll a new skill for 10 coin?", ConfirmMessageBox());
        Assert.True(skills.FairyCollider.activeSelf);
        RunUntil(delegate() { return !skills.FairyCollider.activeSelf; });
        Assert.Contains("C2S_SPRITE_SKILL_GEN (100246) PBInt {\"int_value\":2}", ServerLog());
        Assert.Equal(7101, skills.OutSkills[2].SkillData.GetID());
    }

    [Fact]
    public void FourTotemsFromTheBagMergeAfterAConfirmation()
    {
        EnterHallScene();
        // Main bag cells 0 and 1 hold 801 (three of totem 32001) and 802 (one 32002).
        CItem shards = Client.Inventory.GetMainBag().LookItem(0);
        CItem sliver = Client.Inventory.GetMainBag().LookItem(1);
        FairyTotemMergeController merge = BuildTotemMerge();

        // Each use puts one of 801's three totems into the next slot, filling slots 0 to 2.
        // Merging with only three slots filled opens no box.
        for (int i = 0; i < 3; i++)
        {
            ItemOperator.UseOrder(shards, (int)ItemOperCode.E_IOC_TotemMerge);
        }
        merge.SendMessage("OnMergeSprite");
        Assert.Null(ConfirmMessageBox());
        // 802 fills slot 3. The confirmed merge lists 801 three times, once per slot, and the
        // reply's single 32003 shows as Totem Stone with count 1 while the slots are cleared.
        ItemOperator.UseOrder(sliver, (int)ItemOperCode.E_IOC_TotemMerge);
        Assert.Equal(802, merge.items[3].GetItem().m_lItemID);
        merge.SendMessage("OnMergeSprite");
        Assert.Equal("Merge these four totems?", ConfirmMessageBox());
        RunUntil(delegate() { return merge.m_itemName.text == "Totem Stone"; });

        Assert.Contains("C2S_SPRITE_TOTEM_MERGE (107063) C2SSpriteTotemMerge {\"item_ids\":[801,801,801,802]}", ServerLog());
        Assert.Equal("1", merge.m_UpdateStoneCount.text);
        Assert.Null(merge.items[0].GetItem());
        // The only tip is the fill-four one from the first merge attempt.
        Assert.Equal(new List<string> { "Fill all four slots to merge." }, m_Tips);
    }

    [Fact]
    public void TheTotemSlotsTakeOnlyTotemsTheBagHolds()
    {
        EnterHallScene();
        CItem shards = Client.Inventory.GetMainBag().LookItem(0);
        CItem draught = Client.Inventory.GetMainBag().LookItem(2);
        FairyTotemMergeController merge = BuildTotemMerge();

        // 801 holds three totems, so the fourth use gives the not-enough tip and leaves slot 3
        // empty.
        for (int i = 0; i < 4; i++)
        {
            ItemOperator.UseOrder(shards, (int)ItemOperCode.E_IOC_TotemMerge);
        }
        Assert.Equal(new List<string> { "You do not have enough of that totem." }, m_Tips);
        Assert.Null(merge.items[3].GetItem());

        // OnPutSpriteIn fills the free slot 3 with 32002 from 802. With all four slots filled, a
        // second call gives the full tip.
        merge.SendMessage("OnPutSpriteIn");
        RunUntil(delegate() { return merge.items[3].GetItem() != null; });
        Assert.Equal(32002, merge.items[3].GetItem().GetID());
        merge.SendMessage("OnPutSpriteIn");
        Assert.Equal("The totem slots are full.", m_Tips[1]);
        // Selling 803, which is not a totem, leaves the slots alone. Selling 801 clears every slot
        // holding it, 0 to 2, while slot 3 keeps 802. The sold reply echoes the request's item_id
        // as the deleted item.
        ItemOperator.UseOrder(draught, (int)ItemOperCode.E_IOC_Sale);
        RunUntil(delegate() { return Client.Inventory.GetMainBag().LookItem(2) == null; });
        Assert.NotNull(merge.items[0].GetItem());
        ItemOperator.UseOrder(shards, (int)ItemOperCode.E_IOC_Sale);
        RunUntil(delegate() { return merge.items[0].GetItem() == null; });
        Assert.Null(merge.items[2].GetItem());
        Assert.Equal(802, merge.items[3].GetItem().m_lItemID);
    }

    /// <summary>
    /// Builds one inventory entry: the bag item's own id and slot, plus item_data with the item
    /// type that GetID returns (such as 30001) and the count.
    /// </summary>
    private static string Item(long id, int slot, int itemIndex, int count)
    {
        return "{\"item_id\":" + id + ",\"item_slot\":" + slot + ",\"item_data\":{\"item_id\":" + itemIndex + ",\"item_num\":" + count + ",\"die_time\":0}}";
    }

    /// <summary>
    /// The screen is wired while inactive so the controllers start with every field set. The single
    /// tick lets them run a first frame before the test puts totems in.
    /// </summary>
    private FairyTotemMergeController BuildTotemMerge()
    {
        GameObject screen = NewObject("FairyTotemMergeUI");
        screen.SetActive(false);
        screen.AddComponent<FairyUIControl>();
        FairyTotemMergeController merge = screen.AddComponent<FairyTotemMergeController>();
        merge.items = new FairyTotemSpriteItemController[4];
        for (int i = 0; i < 4; i++)
        {
            merge.items[i] = Widget<FairyTotemSpriteItemController>(screen, "Slot" + i);
            merge.items[i].m_Icon = Widget<UITexture>(merge.items[i].gameObject, "Icon");
        }
        merge.MergeAnim = Prefab("MergeAnim");
        merge.m_PrefabParent = Widget<UISprite>(screen, "Effects").gameObject;
        merge.m_UpdateStoneLogo = Widget<UITexture>(screen, "StoneLogo");
        merge.m_UpdateStoneCount = Widget<UILabel>(screen, "StoneCount");
        merge.m_itemName = Widget<UILabel>(screen, "StoneName");
        screen.SetActive(true);
        Engine.Tick(0.02f);
        return merge;
    }

    /// <summary>
    /// Every fairy comes back at level 10 with the same stats and selected 1, so 4001 and 4002
    /// differ only in id. The evolve test relies on level 10 meeting 4001's need of 10 and falling
    /// short of 4002's 20.
    /// </summary>
    private static string Fairy(int id)
    {
        return "{\"sprite_id\":" + id + ",\"bag\":0,\"level\":10,\"exp\":0,\"experience\":40,\"selected\":1,\"advance_probability\":30,\"trainingValue\":{\"attr0\":1,\"attr1\":2,\"attr2\":3,\"grow\":1}}";
    }

    /// <summary>
    /// Presses choose on each inner slot that holds the skill; if none holds it, nothing is pressed
    /// and the previous choice stays.
    /// </summary>
    private static void ChooseSkill(FairyPassiveSkillUI skills, int id)
    {
        foreach (SkillIconController slot in skills.InSkills)
        {
            if (slot.SkillData != null && slot.SkillData.GetID() == id)
            {
                slot.SendMessage("OnChooseButton");
            }
        }
    }

    /// <summary>
    /// The fairy screen holds only FairyUIControl; the heart and skill panels are built beneath it
    /// as children by the helpers below.
    /// </summary>
    private GameObject BuildFairyScreen()
    {
        GameObject screen = NewObject("FairyUI");
        screen.AddComponent<FairyUIControl>();
        return screen;
    }

    /// <summary>
    /// Unlike the other builders, no tick follows activation, and the evolve test reads the labels
    /// right away.
    /// </summary>
    private FairyHeartUI BuildHeartPanel(GameObject screen)
    {
        GameObject panel = Widget<UISprite>(screen, "Heart").gameObject;
        panel.SetActive(false);
        FairyHeartUI heart = panel.AddComponent<FairyHeartUI>();
        heart.ItemCells = new FairyMaterialItemCellController[0];
        heart.PullulationLabel = Widget<UILabel>(panel, "Pullulation");
        heart.StrengthLabel = Widget<UILabel>(panel, "Strength");
        heart.IntellectLabel = Widget<UILabel>(panel, "Intellect");
        heart.StuntLabel = Widget<UILabel>(panel, "Stunt");
        heart.Heart_Sprite = Widget<UISprite>(panel, "HeartSprite");
        heart.EvolveLabel = Widget<UILabel>(panel, "Evolve");
        heart.NeedLevelLabel = Widget<UILabel>(panel, "NeedLevel");
        panel.SetActive(true);
        return heart;
    }

    /// <summary>
    /// There are four inner skill slots, each with a star, and three outer slots. Each outer slot
    /// gets a FairyOutActiveSkill that knows its index and this panel, which lets a click on
    /// OutSkills[2] choose slot 2. The upgrade button also gets a UIImageButton and the Label from
    /// which the cooldown text is read.
    /// </summary>
    private FairyPassiveSkillUI BuildSkillPanel(GameObject screen)
    {
        GameObject panel = Widget<UISprite>(screen, "FairyPassive").gameObject;
        panel.SetActive(false);
        FairyPassiveSkillUI skills = panel.AddComponent<FairyPassiveSkillUI>();
        skills.InSkills = new SkillIconController[4];
        skills.six_star = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            skills.InSkills[i] = Widget<SkillIconController>(panel, "In" + i);
            skills.InSkills[i].icon = Widget<UITexture>(skills.InSkills[i].gameObject, "Icon");
            skills.six_star[i] = Widget<UISprite>(panel, "Star" + i).gameObject;
        }
        skills.OutSkills = new SkillIconController[3];
        for (int i = 0; i < 3; i++)
        {
            skills.OutSkills[i] = Widget<SkillIconController>(panel, "Out" + i);
            skills.OutSkills[i].icon = Widget<UITexture>(skills.OutSkills[i].gameObject, "Icon");
            FairyOutActiveSkill slot = skills.OutSkills[i].gameObject.AddComponent<FairyOutActiveSkill>();
            slot.index = i;
            slot.SkillUI = skills;
        }
        skills.skill_name = Widget<UILabel>(panel, "Name");
        skills.skill_desc = Widget<UILabel>(panel, "Desc");
        skills.money_lv_need = Widget<UILabel>(panel, "Money");
        skills.money_lv_needC = Widget<UILabel>(panel, "MoneyC");
        skills.role_lv_need = Widget<UILabel>(panel, "Level");
        skills.role_lv_needC = Widget<UILabel>(panel, "LevelC");
        skills.hornor_need = Widget<UILabel>(panel, "Honor");
        skills.hornor_needC = Widget<UILabel>(panel, "HonorC");
        skills.curr_hornor_need = Widget<UILabel>(panel, "CurrentHonor");
        skills.curr_hornor_needC = Widget<UILabel>(panel, "CurrentHonorC");
        skills.mSelectIcon = Widget<UISprite>(panel, "Selected").gameObject;
        skills.remainML = Widget<UILabel>(panel, "Remain");
        skills.mSkillExpain = Widget<UILabel>(panel, "Explain");
        skills.upgrade_btn = Widget<UIButtonText>(panel, "Upgrade");
        skills.upgrade_btn.gameObject.AddComponent<UIImageButton>();
        skills.upgrade_btn.label = Widget<UILabel>(skills.upgrade_btn.gameObject, "Label");
        skills.callup_btn = Widget<UIButtonText>(panel, "CallUp");
        skills.FairyCollider = Widget<UISprite>(panel, "Collider").gameObject;
        skills.mStudyLabel = Widget<UILabel>(panel, "Study");
        panel.SetActive(true);
        Engine.Tick(0.02f);
        return skills;
    }

    /// <summary>
    /// Presses OK on the open message box and gives its text; null when no box is open.
    /// </summary>
    internal static string ConfirmMessageBox()
    {
        UIMessageBoxController box = MessageBoxShown();
        if (box == null)
        {
            return null;
        }
        // The text is read before OK is pressed; tests that expect no box check for the null
        // above.
        string text = box.Message;
        box.SendMessage("OnClickOK");
        return text;
    }

    protected override void OnLevelLoaded(string name)
    {
        // The base runs first; for the Angel level an AngelUIControl object is then added, and the
        // angel tests reach that level through OpenScene.
        base.OnLevelLoaded(name);
        if (name == "Angel")
        {
            NewObject("AngelUIControl").AddComponent<AngelUIControl>();
        }
    }

    private void OpenScene(string level, EClientState state)
    {
        // Starts the level load with the given client state, then ticks until that level is the
        // loaded one.
        Singleton<Client>.Instance.AsyncLoadLevel(level, state);
        RunUntil(delegate() { return Application.loadedLevelName == level; });
    }

    private void EnterHallScene()
    {
        EnterHall();
        // Main bag cell 2 holds 803, the last item of the inventory reply, so once it is there the
        // whole reply has been applied.
        RunUntil(delegate() { return Client.Inventory.GetMainBag().LookItem(2) != null; });
    }

    private static UILabel Label(AngelMainShenLiBtn slot)
    {
        // Returns the first label under the slot, counting inactive ones; that is its Name label,
        // since the Anim child carries only sprite components.
        return slot.GetComponentsInChildren<UILabel>(true)[0];
    }

    private AngelMergeUI BuildMergeScreen()
    {
        // Merge list cells are cloned from a prefab with a mark, a name and a description. The
        // three item cells show the two inputs and, in cell 2, the result.
        GameObject screen = NewObject("AngelMergeUI");
        screen.SetActive(false);
        AngelMergeUI merge = screen.AddComponent<AngelMergeUI>();
        merge.m_CellParent = Widget<UIGrid>(screen, "Grid").gameObject;
        merge.m_CellPrefab = Prefab("MergeCell");
        AngelMergeCellUI cell = merge.m_CellPrefab.AddComponent<AngelMergeCellUI>();
        merge.m_CellPrefab.AddComponent<UIDragObject>();
        cell.m_mark = Widget<UISprite>(merge.m_CellPrefab, "Mark").gameObject;
        cell.m_nameLabel = Widget<UILabel>(merge.m_CellPrefab, "Name");
        cell.m_descLabel = Widget<UILabel>(merge.m_CellPrefab, "Desc");
        merge.m_ItemCells = new AngelBlessItemCell[3];
        for (int i = 0; i < 3; i++)
        {
            merge.m_ItemCells[i] = Widget<AngelBlessItemCell>(screen, "Item" + i);
            merge.m_ItemCells[i].m_Icon = Widget<UITexture>(merge.m_ItemCells[i].gameObject, "Icon");
            merge.m_ItemCells[i].m_NameLabel = Widget<UILabel>(merge.m_ItemCells[i].gameObject, "Name");
        }
        merge.m_Expend = Widget<UILabel>(screen, "Expend");
        screen.SetActive(true);
        Engine.Tick(0.02f);
        return merge;
    }

    private AngelChipControl BuildChipScreen()
    {
        // Each exchange row is cloned from ChipItemPrefab and has a Cash button whose enable flag
        // the tests read.
        GameObject screen = NewObject("AngelChip");
        screen.SetActive(false);
        AngelChipControl chips = screen.AddComponent<AngelChipControl>();
        chips.Grid = Widget<UIGrid>(screen, "Grid").gameObject;
        chips.Count = Widget<UILabel>(screen, "Count");
        chips.ChipItemPrefab = Prefab("ChipItem");
        chips.ChipItemPrefab.AddComponent<UIDragObject>();
        AngelChipCashItem row = chips.ChipItemPrefab.AddComponent<AngelChipCashItem>();
        row.Name = Widget<UILabel>(chips.ChipItemPrefab, "Name");
        row.Explain = Widget<UILabel>(chips.ChipItemPrefab, "Explain");
        row.Value = Widget<UILabel>(chips.ChipItemPrefab, "Value");
        row.CashButton = Widget<UIImageButton>(chips.ChipItemPrefab, "Cash");
        row.m_btnLabel = Widget<UILabel>(row.CashButton.gameObject, "Label");
        screen.SetActive(true);
        Engine.Tick(0.02f);
        return chips;
    }

    private AngelMainUI BuildAngelScreen()
    {
        // Builds four angel buttons, each with a sprite, price, name and effect, and six power
        // slots, each with an animated sprite and the Name label that Label reads. PanelMove and
        // MoveToObject serve the flying power sprite, which comes from a prefab with Speed 600.
        // Another prefab makes the price label the sell test reads, and the call-up button gets
        // its free and pay texts.
        GameObject screen = NewObject("AngelUI");
        screen.SetActive(false);
        AngelMainUI angel = screen.AddComponent<AngelMainUI>();
        angel.Ctrl_Gold = Widget<Gold>(screen, "Gold");
        angel.Ctrl_Gold.Lbl_Gold = Widget<UILabel>(angel.Ctrl_Gold.gameObject, "Label");
        angel.Ctrl_Coin = Widget<Coin>(screen, "Coin");
        angel.Ctrl_Coin.Lbl_Coin = Widget<UILabel>(angel.Ctrl_Coin.gameObject, "Label");
        angel.Ctrl_redCoin = Widget<Coin>(screen, "RedCoin");
        angel.Ctrl_redCoin.Lbl_Coin = Widget<UILabel>(angel.Ctrl_redCoin.gameObject, "Label");
        angel.Ctrl_Chip = Widget<Chip>(screen, "Chip");
        angel.Ctrl_Chip.Lbl_Chip = Widget<UILabel>(angel.Ctrl_Chip.gameObject, "Label");
        angel.Btns = new AngelMainAngelBtn[4];
        for (int i = 0; i < 4; i++)
        {
            AngelMainAngelBtn btn = Widget<AngelMainAngelBtn>(screen, "Angel" + i);
            btn.mSprite = Widget<UISprite>(btn.gameObject, "Sprite");
            btn.mMoney = Widget<Gold>(btn.gameObject, "Money");
            btn.mMoney.Lbl_Gold = Widget<UILabel>(btn.mMoney.gameObject, "Label");
            btn.mLblName = Widget<UILabel>(btn.gameObject, "Name");
            btn.mEffectSprite = Widget<UISprite>(btn.gameObject, "Effect");
            angel.Btns[i] = btn;
        }
        angel.ShenLiBtn = new AngelMainShenLiBtn[6];
        for (int i = 0; i < 6; i++)
        {
            AngelMainShenLiBtn slot = Widget<AngelMainShenLiBtn>(screen, "Power" + i);
            Widget<UISpriteAnimation_Ex>(slot.gameObject, "Anim").gameObject.AddComponent<UISprite>();
            Widget<UILabel>(slot.gameObject, "Name");
            angel.ShenLiBtn[i] = slot;
        }
        angel.PanelMove = Widget<AngelBlessMovePanel>(screen, "Move");
        angel.MoveToObject = Widget<UISprite>(Widget<UISprite>(screen, "Bag").gameObject, "Target").gameObject;
        angel.GodChipTo = Widget<UISprite>(screen, "ChipTarget").transform;
        angel.PrefabSprSheni = Prefab("PowerSprite");
        angel.PrefabSprSheni.AddComponent<UISprite>();
        angel.PrefabSprSheni.AddComponent<UISpriteAnimation_Ex>();
        angel.PrefabSprSheni.AddComponent<AngelMainShenLiSpr>().Speed = 600;
        angel.PrefabLblSheni = Prefab("PowerPrice");
        angel.PrefabLblSheni.AddComponent<UILabel>();
        angel.PrefabLblSheni.AddComponent<AngelmainShenLiLbL>();
        AngelMainCallupBtn callUp = Widget<AngelMainCallupBtn>(screen, "CallUp");
        callUp.m_TextFree = Widget<UILabel>(callUp.gameObject, "Free").gameObject;
        callUp.m_TextPay = Widget<UILabel>(callUp.gameObject, "Pay").gameObject;
        angel.btnCallUp = callUp.gameObject;
        screen.SetActive(true);
        Engine.Tick(0.02f);
        return angel;
    }
}

/// <summary>
/// The totems as the enter reply holds them: the element counts and the opened stars of the totem star map.
/// </summary>
[Collection("Game singletons")]
public class FairyTotemTests : GameSession
{
    /// <summary>
    /// The only reply is the enter response itself. It gives level 12, elements 1:120, 2:25000 and
    /// 3:3, opened totems 1 and 2 and a rate of 40.
    /// </summary>
    public FairyTotemTests() : base(
        "C2S_ENTER:PBLong S2C_ENTER S2CEnterResp {\"result\":0,\"data\":{\"role_attr\":{\"role_id\":\"$request.long_value\",\"name\":\"Ayla\",\"level\":12,\"occupation\":1},\"battle_attr\":{\"life\":1200}," +
            "\"totem\":{\"elements\":[{\"type\":1,\"count\":120},{\"type\":2,\"count\":25000},{\"type\":3,\"count\":3}]},\"spriteTotem\":{\"totems\":[{\"totemId\":1},{\"totemId\":2}],\"pro\":40}}}\n")
    {
    }

    [Fact]
    public void TheTotemMapShowsTheElementsAndLightsTheStarsOpenedAtEnter()
    {
        EnterHall();
        FairyTotemLeftController map = BuildTotemMap();

        // Elements appear in reply order. The 25000 of type 2 is expected as "20k", and type 3
        // takes the totem_fire icon.
        FairyTotemElementController[] elements = map.m_ElementParent.GetComponentsInChildren<FairyTotemElementController>(true);
        Assert.Equal(3, elements.Length);
        Assert.Equal("120", elements[0].m_count.text);
        Assert.Equal("20k", elements[1].m_count.text);
        Assert.Equal("totem_fire", elements[2].m_icon.spriteName);
        Assert.Equal(2, map.m_pageController.pages.Length);
        Assert.True(map.m_pageController.pages[0].activeSelf);
        Assert.Equal("totem_dawn", map.m_pageController.pages[0].GetComponent<FairyTotemPageController>().logo.spriteName);

        // Each small star's first child is its Light, added before Effect in the prefab. Both
        // stars on page 0 are lit, matching opened totems 1 and 2, and the next star is 3.
        List<GameObject> lights = new List<GameObject>();
        foreach (Transform star in map.m_pageController.pages[0].transform)
        {
            if (star.name.StartsWith("SmallStar"))
            {
                lights.Add(star.GetChild(0).gameObject);
            }
        }
        Assert.Equal(2, lights.Count);
        Assert.True(lights[0].activeSelf);
        Assert.True(lights[1].activeSelf);
        Assert.Equal(40, Client.FairyTotemMgr.curPointRate);
        Assert.Equal(3, Client.FairyTotemMgr.GetNextStar().GetID());
    }

    private FairyTotemLeftController BuildTotemMap()
    {
        // The map builds its pages from the page, small-star, line and big-star prefabs given
        // here.
        GameObject screen = NewObject("FairyTotem");
        screen.SetActive(false);
        FairyTotemLeftController map = screen.AddComponent<FairyTotemLeftController>();
        map.m_pageController = Widget<UIPageController>(screen, "Pages");
        map.m_LeftArrow = Child(screen, "Left");
        map.m_RightArrow = Child(screen, "Right");
        map.m_ElementParent = Widget<UIGrid>(screen, "Elements").gameObject;
        map.m_ElementPrefab = Prefab("Element");
        FairyTotemElementController element = map.m_ElementPrefab.AddComponent<FairyTotemElementController>();
        element.m_icon = Widget<UISprite>(map.m_ElementPrefab, "Icon");
        element.m_count = Widget<UILabel>(map.m_ElementPrefab, "Count");
        map.m_PagePrefab = Prefab("Page");
        map.m_PagePrefab.AddComponent<FairyTotemPageController>().logo = Widget<UISprite>(map.m_PagePrefab, "Logo");
        map.PrefabSmaller = Prefab("SmallStar");
        Widget<UISprite>(map.PrefabSmaller, "Light");
        Widget<UISprite>(map.PrefabSmaller, "Effect");
        map.PrefabLine = Prefab("Line");
        map.PrefabLine.AddComponent<UISprite>();
        map.PrefabBigStar = Prefab("BigStar");
        screen.SetActive(true);
        Engine.Tick(0.02f);
        return map;
    }
}

/// <summary>
/// A totem element count that the server sends after an enter reply that held no totem elements.
/// </summary>
[Collection("Game singletons")]
public class FairyTotemElementTests : GameSession
{
    /// <summary>
    /// Records each update as "type:count" in arrival order.
    /// </summary>
    private List<string> m_Updates = new List<string>();

    /// <summary>
    /// The enter reply here is only the element message, so the enter response brings no totem
    /// elements.
    /// </summary>
    public FairyTotemElementTests() : base("C2S_ENTER:PBLong S2C_TOTEM_ELEMENT PBElementElite {\"type\":3,\"count\":5}\n")
    {
        Singleton<Client>.Instance.TotemElementUpdate += OnElementUpdate;
    }

    public override void Dispose()
    {
        // The Client is a singleton that later tests share, so the handler is removed before the
        // base cleanup; left in place, it would keep this instance alive and record their updates.
        Singleton<Client>.Instance.TotemElementUpdate -= OnElementUpdate;
        base.Dispose();
    }

    private void OnElementUpdate(int type, int count)
    {
        m_Updates.Add(type + ":" + count);
    }

    [Fact]
    public void AnElementCountReachesItsListenersWhenTheEnterReplyHeldNoElements()
    {
        EnterHall();
        // Waits for exactly one update; the reply's type 3 and count 5 arrive as "3:5".
        RunUntil(delegate() { return m_Updates.Count == 1; });
        Assert.Equal("3:5", m_Updates[0]);
    }
}
