/*
 * Runs the rune, heritage, magic ring and gem jobs of the character-growth screens against a
 * scripted game server. GrowthSession builds on GameSession: it adds the MagicRing level's root
 * script, writes inventory items in the server's JSON form, looks up held items and builds the gem
 * screen. RuneGemTests gives a reply script whose lines name a request, the reply's opcode and
 * type, and a JSON body that can refer to the request's fields with $request. Each test first
 * calls EnterWithBags, then drives ItemOperator.UseOrder and screen messages, waits with RunUntil
 * on client state, and checks ServerLog, m_Tips and message boxes.
 */
using System.Collections;
using System.Collections.Generic;
using net_protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// A hall session for the character-growth screens, whose bags the server fills on entering.
/// </summary>
[Collection("Game singletons")]
public class GrowthSession : GameSession
{
    /// <summary>
    /// The replies are appended to the login script by GameSession, so they hold only what these
    /// screens add on top of logging in.
    /// </summary>
    public GrowthSession(string replies) : base(replies)
    {
    }

    protected override void OnLevelLoaded(string name)
    {
        // The base records the name in m_Levels and adds the loading and hall root scripts, so
        // waits on loadedLevelName or m_Levels work for MagicRing too.
        base.OnLevelLoaded(name);
        if (name == "MagicRing")
        {
            // The MagicRing level gets the root script its scene would hold.
            new GameObject(name).AddComponent<Disconnect>();
        }
    }

    /// <summary>
    /// An item of the server's inventory messages, at slot of bag.
    /// </summary>
    protected static string Item(long id, int bag, int slot, int itemIndex, int count, string data)
    {
        // item_slot packs the bag into the high 16 bits and the slot into the low ones, so bag 2,
        // slot 3 gives (2 << 16) | 3 = 131075; a slot of 65536 or more would run into the bag
        // bits. The outer item_id is the instance id that Held looks up, and the inner one is the
        // item's table index. data goes inside a JSON string as it stands, so it must hold no
        // quotes.
        return "{\"item_id\":" + id + ",\"item_slot\":" + ((bag << 16) | slot) + ",\"item_data\":{\"item_id\":" + itemIndex + ",\"item_num\":" + count + ",\"die_time\":0,\"item_data\":\"" + data + "\"}}";
    }

    protected static CItem Held(long id)
    {
        CItem item;
        // The tests treat a null result as "not yet read in", which is why they wait with RunUntil
        // on Held(...) != null before using an item.
        Client.ItemCollector.FindItem(id, out item);
        return item;
    }

    /// <summary>
    /// The gem screen as its prefab holds it, with three sockets.
    /// </summary>
    protected GemStoneUI BuildGemScreen()
    {
        GameObject screen = NewObject("GemStoneUI");
        // The screen stays inactive while its fields are set, so its scripts see the finished
        // widgets only once it is activated and ticked.
        screen.SetActive(false);
        GemStoneUI gems = screen.AddComponent<GemStoneUI>();
        gems.LayInCell = Cell(screen, "LayIn");
        gems.ComposeCell1 = Cell(screen, "Compose1");
        gems.ComposeCell2 = Cell(screen, "Compose2");
        gems.EquipCell = Cell(screen, "Equip");
        // Three sockets match item 9401's gem data, which names sockets 0, 1 and 2.
        gems.SlotCells = new ItemCellProto[3];
        for (int i = 0; i < gems.SlotCells.Length; i++)
        {
            gems.SlotCells[i] = Widget<ItemCellProto>(screen, "Slot" + i);
            // Each socket shows its gem through a child texture; the gem test waits on
            // SlotCells[1].m_Icon.enabled to see a gem come out.
            gems.SlotCells[i].m_Icon = Widget<UITexture>(gems.SlotCells[i].gameObject, "Icon");
        }
        screen.SetActive(true);
        Engine.Tick(0.02f);
        return gems;
    }

    /// <summary>
    /// An item cell whose icon is a child texture, as the gem screen's single cells need.
    /// </summary>
    private static ItemCell Cell(GameObject parent, string name)
    {
        ItemCell cell = Widget<ItemCell>(parent, name);
        cell.m_Icon = Widget<UITexture>(cell.gameObject, "Icon");
        return cell;
    }
}

/// <summary>
/// Runes (lay in, take out, heritage, suit and resonance) and the magic ring with its gems.
/// </summary>
[Collection("Game singletons")]
public class RuneGemTests : GrowthSession
{
    /// <summary>
    /// The instance id of the equipment sent in the weapon slot; the requests the tests check carry
    /// it as equip_id or item_id 9001.
    /// </summary>
    const long Weapon = 9001;
    const int Bag = InventoryFormula.RuneBag;
    /// <summary>
    /// Ring 1 at level 2, with elements at positions 1 to 3; element 100's curExp of 30 is what the
    /// screen shows as "30/120", a bar of 30 / 120 = 0.25.
    /// </summary>
    const string Dawn = "{\"id\":1,\"level\":2,\"elemList\":[{\"id\":100,\"level\":2,\"pos\":1,\"curExp\":30},{\"id\":200,\"level\":0,\"pos\":2},{\"id\":300,\"level\":1,\"pos\":3}]}";
    /// <summary>
    /// The same ring after an upgrade: only element 100's curExp changes, 30 + the reply's addExp
    /// of 20 = 50.
    /// </summary>
    const string DawnAfter = "{\"id\":1,\"level\":2,\"elemList\":[{\"id\":100,\"level\":2,\"pos\":1,\"curExp\":50},{\"id\":200,\"level\":0,\"pos\":2},{\"id\":300,\"level\":1,\"pos\":3}]}";

    /// <summary>
    /// On entering, the server sends the rune bag size, then the inventory: the weapon, equipment
    /// 9401, four runes in rune bag slots 0 to 3, two stacks of item 50101 (2 + 3 = 5, the shard
    /// count the ring screen shows) and two gems. Then come the weapon's rune slots 0 to 3, the bag
    /// runes' slots and a lock on weapon slot 1. The embed request gets two replies: slot 2's new
    /// rune and a resonance list naming the weapon at level 1 and item 9999 at level 2. The upgrade
    /// reply echoes ringId so that it updates the ring that was asked about.
    /// </summary>
    public RuneGemTests() : base(
        "C2S_ENTER:PBLong    S2C_RUNE_INCREASE_BAG      PBInt                 {\"int_value\":8}\n" +
        "C2S_ENTER:PBLong    S2C_INVENTORY              S2CInventory          {\"items\":[" +
            Item(Weapon, InventoryFormula.EquipBag, EquipSlot.WEAPON, 30101, 1, "") + "," + Item(9401, InventoryFormula.EquipBag, 1, 30201, 1, "gem=0:1:50202,1:1:50201,2:0:0") + "," +
            Item(9102, Bag, 0, 40102, 1, "") + "," + Item(9103, Bag, 1, 40103, 1, "") + "," + Item(9104, Bag, 2, 40104, 1, "") + "," + Item(9101, Bag, 3, 40101, 1, "") + "," +
            Item(9201, InventoryFormula.MainBag, 0, 50101, 2, "") + "," + Item(9202, InventoryFormula.MainBag, 1, 50101, 3, "") + "," +
            Item(9301, InventoryFormula.GemBag, 0, 50201, 1, "") + "," + Item(9302, InventoryFormula.GemBag, 1, 50202, 2, "") + "]}\n" +
        RuneSlot(Weapon, 0, 40101) + RuneSlot(Weapon, 1, 40103) + RuneSlot(Weapon, 2, 40101, 1, 0) + RuneSlot(Weapon, 3, 40102) +
        RuneSlot(9102, 0, 40102, 1) + RuneSlot(9103, 0, 40103, 1, 1) + RuneSlot(9104, 0, 40104, 0, 1) +
        "C2S_ENTER:PBLong    S2C_RUNE_LOCK              S2CRuneSlot           {\"equip_item_id\":" + Weapon + ",\"rune_slot\":{\"slot\":1,\"isLock\":true}}\n" +
        "C2S_RUNE_EMBED      S2C_RUNE_EMMED             S2CRuneSlot           {\"equip_item_id\":\"$request.equip_id\",\"rune_slot\":{\"slot\":2,\"rune_id\":40101,\"rune_attrs\":[{\"attrId\":0,\"effect\":1,\"value\":30,\"locked\":1}]}}\n" +
        "C2S_RUNE_EMBED      S2C_RUNE_RESPONANCE_LEVEL  S2CRuneResonanceLevel {\"rune_resonance\":[{\"item_id\":\"$request.equip_id\",\"level\":1},{\"item_id\":9999,\"level\":2}]}\n" +
        "C2S_RUNE_UNLOAD     S2C_RUNE_UNLOAD            S2CRuneUnload         {\"equip_item_id\":\"$request.equip_id\",\"rune_slot\":\"$request.slot\"}\n" +
        "C2S_RUNE_INHERIT    S2C_RUNE_HERITAGE          S2CRuneInherit        {\"equip_item_id\":\"$request.item_id\",\"equip_rune_data\":{\"slot\":\"$request.slot\",\"rune_id\":40104,\"rune_attrs\":[{\"attrId\":0,\"effect\":2,\"value\":44,\"locked\":1}]},\"item_id\":\"$request.target_id\",\"rune_data\":{\"slot\":0,\"rune_id\":40101}}\n" +
        "C2S_RING_INFO       S2C_RING_INFO              S2CRingInfo           {\"ringList\":[" + Dawn + ",{\"id\":2,\"level\":0,\"elemList\":[{\"id\":200,\"pos\":1},{\"id\":200,\"pos\":2},{\"id\":200,\"pos\":3}]}]}\n" +
        "C2S_RING_ELEMENT_UPGRADE:C2SRingElemUpgrade S2C_RING_UPDATE S2CRingUpdate         {\"ring\":" + DawnAfter.Replace("\"id\":1,", "\"id\":\"$request.ringId\",") + ",\"isCrazy\":false,\"addExp\":20}\n" +
        "C2S_GEM_UNLOAD:C2SItemSlot S2C_GEM_UNLOAD       S2CGemUnload          {\"equip_item_id\":\"$request.item_id\",\"gem_slot\":\"$request.slot\"}\n" +
        "C2S_RING_BREAK_GEM:PBLong S2C_RING_BREAK_GEM_SUC PBInt               {\"int_value\":8}\n")
    {
    }

    /// <summary>
    /// A reply to entering: the rune data of a slot of an equipment, or of a rune in the bag (slot 0).
    /// </summary>
    static string RuneSlot(long itemId, int slot, int runeId, params int[] locked)
    {
        // One attribute per locked argument: attrId i, effect 1, value 10 + i and that lock flag.
        // RuneSlot(Weapon, 2, 40101, 1, 0) gives {attrId 0, value 10, locked 1} and {attrId 1,
        // value 11, locked 0}; with no locked arguments rune_attrs is empty.
        string attrs = string.Empty;
        for (int i = 0; i < locked.Length; i++)
        {
            attrs += (i > 0 ? "," : string.Empty) + "{\"attrId\":" + i + ",\"effect\":1,\"value\":" + (10 + i) + ",\"locked\":" + locked[i] + "}";
        }
        // Keyed on C2S_ENTER, so every such line is sent when the role enters the hall.
        return "C2S_ENTER:PBLong S2C_RUNE_SLOT_UPDATE S2CRuneSlot {\"equip_item_id\":" + itemId + ",\"rune_slot\":{\"slot\":" + slot + ",\"rune_id\":" + runeId + ",\"rune_attrs\":[" + attrs + "]}}\n";
    }

    private void EnterWithBags()
    {
        EnterHall();
        // 9104's slot update comes after the inventory and the weapon's slots in the script, so
        // once it has been applied the bags and rune data the tests use are in place.
        RunUntil(delegate() { return Held(9104) != null && Held(9104).Rune_slots.Count == 1; });
    }

    [Fact]
    public void RuneIsLaidIntoTheWeaponAndTakenOut()
    {
        EnterWithBags();
        CItem rune = Held(9101);
        int updates = 0;
        Singleton<Client>.Instance.RuneUpdate += delegate(int flag) { updates++; };

        // The lay-in request names no slot (slot -1); the server's reply picks slot 2.
        Assert.True(ItemOperator.UseOrder(rune, (int)ItemOperCode.E_IOC_RuneEquipLayIn));
        // Only the second embed reply sets ResonanceLevel, so this wait ensures both replies have
        // been handled.
        RunUntil(delegate() { return Client.RuneMgr.ResonanceLevel != null; });
        Assert.Contains("C2S_RUNE_EMBED (" + NetOpcodes_C2SEnum.C2S_RUNE_EMBED + ") C2SRuneEmbed {\"equip_id\":9001,\"rune_id\":9101,\"slot\":-1}", ServerLog());
        PBRuneSlot laid = Client.RuneMgr.GetSlotInfo(Weapon, 2);
        Assert.Equal(40101, laid.rune_id);
        // The reply's value of 30 replaces the value of 10 that entering gave slot 2.
        Assert.Equal(30, laid.rune_attrs[0].value);
        Assert.Equal(1, updates);

        // A bare item carrying the laid slot plays the rune shown in that slot; unloading it sends
        // the weapon and slot 2 taken from that slot.
        CItem shown = new CItem();
        shown.Init(40101, 0, 0, string.Empty);
        shown.Rune_slots.Add(laid);
        Assert.True(ItemOperator.UseOrder(shown, (int)ItemOperCode.E_IOC_RuneUnLoad));
        // The unload reply echoes equip_id and slot, which clears slot 2 on the client.
        RunUntil(delegate() { return Client.RuneMgr.GetSlotInfo(Weapon, 2) == null; });
        Assert.Contains("C2SRuneUnload {\"equip_id\":9001,\"slot\":2,\"bag_slot\":-1}", ServerLog());
        Assert.Equal(2, updates);
        // No tips, so neither step was refused on the client.
        Assert.Empty(m_Tips);
    }

    [Fact]
    public void HeritageNeedsCoinNoBetterSourceAndEqualLocksThenAsks()
    {
        EnterWithBags();
        CItem laid = new CItem();
        laid.Init(40101, 0, 0, string.Empty);
        // The heritage source is the rune in weapon slot 2, the one entering put there with one
        // locked bonus.
        laid.Rune_slots.Add(Client.RuneMgr.GetSlotInfo(Weapon, 2));
        Assert.True(ItemOperator.UseOrder(laid, (int)ItemOperCode.E_IOC_RuneHeritage));

        GameObject scene = NewObject("RuneScene");
        // Built inactive so HeritageUI, its button and the bag are all wired before their scripts
        // run on activation.
        scene.SetActive(false);
        HeritageUI heritage = Widget<HeritageUI>(scene, "HeritageUI");
        heritage.LeftCell = Widget<RuneLayInItemCell>(heritage.gameObject, "LeftCell");
        heritage.lblItemName = Widget<UILabel>(heritage.gameObject, "ItemName");
        heritage.ComposeLblObj = LabelObjects(heritage.gameObject, 3);
        HeritageBtn button = Widget<HeritageBtn>(heritage.gameObject, "HeritageBtn");
        RuneHeriBagController bag = Widget<RuneHeriBagController>(scene, "HeritageBag");
        bag.SelectLbl = Widget<UILabel>(bag.gameObject, "Select");
        bag.ComposeLblObj = LabelObjects(bag.gameObject, 3);
        // Five bag cells, each with the Icon and Back children the cell expects.
        bag.ItemCells = new RuneItemCell[5];
        for (int i = 0; i < bag.ItemCells.Length; i++)
        {
            bag.ItemCells[i] = Widget<RuneItemCell>(bag.gameObject, "Cell" + i);
            Widget<UITexture>(bag.ItemCells[i].gameObject, "Icon");
            Widget<UISlicedSprite>(bag.ItemCells[i].gameObject, "Back");
        }
        scene.SetActive(true);
        Assert.Equal("Rune of Fire", heritage.lblItemName.text);
        Assert.Equal("Rune of Frost", bag.SelectLbl.text);

        // Three refused clicks: one at 99 coin, then two at 100 coin with different bag runes
        // chosen. Each adds one tip, in the order checked below, and none opens a message box.
        Client.ClientRole.coin = 99;
        button.SendMessage("OnClick");
        Client.ClientRole.coin = 100;
        button.SendMessage("OnClick");
        bag.gameObject.SendMessage("OnTurnPage", 1);
        Assert.Equal("Rune of Storm", bag.SelectLbl.text);
        button.SendMessage("OnClick");
        Assert.Equal(new List<string> { CDataMgr.GetText(5205), CDataMgr.GetText(10008), CDataMgr.GetText(8019) }, m_Tips);
        Assert.Null(MessageBoxShown());

        bag.gameObject.SendMessage("OnTurnPage", 1);
        // The second page turn chooses 9104. By its RuneSlot arguments (0, 1) it locks one bonus,
        // as slot 2's arguments (1, 0) do.
        Assert.Equal(9104, Client.RuneMgr.HeritageRightItemID);
        button.SendMessage("OnClick");
        UIMessageBoxController box = MessageBoxShown();
        Assert.Equal("Pass the locked bonuses on for 100 coin?", box.Message);
        // Nothing is sent until the box is confirmed.
        Assert.DoesNotContain("C2S_RUNE_INHERIT", ServerLog());
        box.SendMessage("OnClickOK");
        // The heritage reply puts rune 40104 into the slot the request named.
        RunUntil(delegate() { return Client.RuneMgr.GetSlotInfo(Weapon, 2).rune_id == 40104; });
        Assert.Contains("C2SRuneInherit {\"item_id\":9001,\"slot\":2,\"target_id\":9104}", ServerLog());
        Assert.Equal("Rune of Stone", heritage.lblItemName.text);
        // "+44" is the value in the heritage reply's attribute.
        Assert.Equal("Defence +44", heritage.ComposeLblObj[0].GetComponentsInChildren<UILabel>(true)[0].text);
        // Still three tips, so the completed heritage added none.
        Assert.Equal(3, m_Tips.Count);
    }

    [Fact]
    public void ALockFromTheServerLocksTheRuneSlotItNames()
    {
        EnterWithBags();
        // The lock reply named slot 1; slot 0 got no lock.
        Assert.True(Client.RuneMgr.GetSlotInfo(Weapon, 1).isLock);
        Assert.False(Client.RuneMgr.GetSlotInfo(Weapon, 0).isLock);
    }

    [Fact]
    public void SuitCountsDistinctRunesOfTheWeaponAndResonanceAddsItsShare()
    {
        EnterWithBags();
        CItem weapon = Held(Weapon);
        ItemOperator.UseOrder(Held(9101), (int)ItemOperCode.E_IOC_RuneEquipLayIn);
        RunUntil(delegate() { return Client.RuneMgr.ResonanceLevel != null; });

        // Slots 0 to 3 from entering; laying into slot 2 replaced a slot rather than adding one.
        Assert.Equal(4, weapon.Rune_slots.Count);
        Assert.Equal(2, Client.RuneMgr.GetEquipEffect(40104));
        Assert.False(Client.RuneMgr.HaveEquipEffect(40102));
        ArrayList suit = Client.RuneMgr.GetSuitString(40104, true);
        Assert.Single(suit);
        Assert.Equal("   [00ff00]Rune of Fire[-]   [00ff00]Rune of Storm[-]", suit[0]);
        Assert.Equal("   Rune of Fire   [00ff00]Rune of Storm[-]", Client.RuneMgr.GetSuitString(40103, false)[0]);
        // The resonance value follows the equipment chosen: the weapon is at level 1 in the embed
        // reply, and 9999 at level 2, so choosing 9999 changes the value from 11 to 19.
        Assert.Equal(11, Client.RuneMgr.GetResonacelValue(99));
        Client.RuneMgr.InitEqip(9999);
        Assert.Equal(19, Client.RuneMgr.GetResonacelValue(99));
    }

    [Fact]
    public void RingShardOpensTheRingsAndAnElementIsUpgradedWithShards()
    {
        EnterWithBags();
        // Using a ring shard opens the MagicRing level, and C2S_RING_INFO sends the two rings the
        // wait counts.
        Assert.True(ItemOperator.UseOrder(Held(9201), (int)ItemOperCode.E_IOC_Use));
        RunUntil(delegate() { return Application.loadedLevelName == "MagicRing" && Client.MagicRingMgr.RingList.Count == 2; });
        // The use request names the item and no target (-1).
        RunUntil(delegate() { return ServerLog().Contains("C2SUseItem {\"item_id\":9201,\"target_id\":-1}"); });

        MagicRingUI ring = BuildMagicRing();
        SmallRingCell[] cells = ring.SmallRingList.GetComponentsInChildren<SmallRingCell>(true);
        Assert.Equal(9, cells.Length);
        Assert.Equal("Ring of Dawn[6fff20] +2[-]", cells[0].explain.text);
        Assert.Equal("[fff8e7]Ring of Dusk[-]", cells[1].explain.text);
        Assert.Equal("Raise every ring to level 1 for Harmony I", ring.Explain.text);
        Assert.Equal("[686868]Attack +5[-]", ring.Attrs[0].text);
        Assert.Equal(string.Empty, ring.Attrs[1].text);

        cells[0].SendMessage("OnClick");
        RunUntil(delegate() { return ring.SmallRingLeft.activeSelf; });
        Assert.False(ring.MainRingLeft.activeSelf);
        Assert.Equal("Ring of Dawn", ring.SmallRingName.text);
        Assert.Equal(new string[] { "Lv.2", "Locked", "Lv.1" }, new string[] { ring.ElemLevels[0].text, ring.ElemLevels[1].text, ring.ElemLevels[2].text });
        Assert.Equal("Attack[6fff20] +9[-]", ring.ElemAttrs[0].text);
        Assert.Equal("Upgrade for 50 diamonds", ring.AdUpdateBtn.text);
        // Element 100's 30 exp out of 120, so the bar reads 30 / 120 = 0.25.
        Assert.Equal("30/120", ring.expLbl.text);
        Assert.Equal(0.25f, ring.expBar.sliderValue);
        // 5 is the sum of the two shard stacks (2 + 3), against the 3 this element needs.
        Assert.Equal("Ring Shard: [6fff20]5[-]/3", ring.FragmentInfo.text);

        Collider button = ring.UpdateBtn.transform.parent.gameObject.collider;
        // The button's collider is off while the upgrade request waits for its reply.
        ring.SendMessage("OnUpdate");
        Assert.False(button.enabled);
        // The reply carries curExp 50, which replaces 30.
        RunUntil(delegate() { return ring.expLbl.text == "50/120"; });
        Assert.Contains("C2SRingElemUpgrade {\"ringId\":1,\"ringElemId\":100,\"useDiamond\":false}", ServerLog());
        // The floating label shows the reply's addExp of 20.
        Assert.Equal("+20 exp", ring.expBar.transform.parent.GetComponentsInChildren<Crystallbl>(true)[0].GetComponent<UILabel>().text);
        RunUntil(delegate() { return button.enabled; });
        Assert.Empty(m_Tips);
    }

    [Fact]
    public void PaidUpgradeNamesTheDiamondShortfallUntilTheBoxIsTickedThenLocksTheButton()
    {
        EnterWithBags();
        ItemOperator.UseOrder(Held(9202), (int)ItemOperCode.E_IOC_Use);
        RunUntil(delegate() { return Application.loadedLevelName == "MagicRing" && Client.MagicRingMgr.RingList.Count == 2; });
        MagicRingUI ring = BuildMagicRing();
        ring.SmallRingList.GetComponentsInChildren<SmallRingCell>(true)[1].SendMessage("OnClick");
        RunUntil(delegate() { return ring.SmallRingLeft.activeSelf; });
        // Ring 2 needs 9 shards, so the 5 held are shown in red.
        Assert.Equal("Ring Shard: [ff0000]5[-]/9", ring.FragmentInfo.text);

        List<string> messages = new List<string>();
        // Against the cost of 30: 80 and 30 are enough, 20 is 30 - 20 = 10 short, and 0 is none.
        int[] diamonds = new int[] { 80, 30, 20, 0 };
        for (int i = 0; i < diamonds.Length; i++)
        {
            Client.BlueDiamond = diamonds[i];
            ring.SendMessage("OnAdUpdate");
            UIMessageBoxController box = MessageBoxShown();
            messages.Add(box.Message);
            // The first three boxes are cancelled; the last has its tick sprite shown before OK,
            // which the checks below show stops later paid upgrades from asking.
            if (i < diamonds.Length - 1)
            {
                box.SendMessage("OnClickCancel");
            }
            else
            {
                box.OK_Sprite.gameObject.SetActive(true);
                box.SendMessage("OnClickOK");
            }
        }
        Assert.Equal(new List<string>
        {
            "Spend 30 diamonds on the upgrade?", "Spend 30 diamonds on the upgrade?",
            "You have 20 diamonds, 10 short. Buy more?", "You have no diamonds; the upgrade costs 30. Buy some?"
        }, messages);
        Assert.False(Client.MagicRingMgr.OpenMessageBox);

        Collider button = ring.AdUpdateBtn.transform.parent.gameObject.collider;
        // With the box ticked, a paid upgrade asks nothing and disables its button until the
        // reply.
        ring.SendMessage("OnAdUpdate");
        Assert.Null(MessageBoxShown());
        Assert.False(button.enabled);
        // The log must end up holding two paid upgrade requests and no free one.
        RunUntil(delegate() { return Count(ServerLog(), "\"useDiamond\":true") == 2 && button.enabled; });
        Assert.Equal(0, Count(ServerLog(), "\"useDiamond\":false"));
    }

    [Fact]
    public void LevelOneGemsAreNotConvertedAndGemsComeOutOfTheSocketOrSplitIntoShards()
    {
        EnterWithBags();
        List<string> nodes = new List<string>();
        // Records every UI node the client asks to open, so refused conversions can be told apart
        // from accepted ones.
        Singleton<Client>.Instance.UINodeShow += delegate(string node, bool open) { nodes.Add(node); };
        CItem chip = Held(9301);
        CItem ruby = Held(9302);
        // Item 9301 is refused with tip 10661 and opens no node; the ruby, 9302, opens
        // GemChangeList with its own table index as ChangeID.
        ItemOperator.UseOrder(chip, (int)ItemOperCode.E_IOC_GemChange);
        Assert.Equal(new List<string> { CDataMgr.GetText(10661) }, m_Tips);
        Assert.Empty(nodes);
        ItemOperator.UseOrder(ruby, (int)ItemOperCode.E_IOC_GemChange);
        Assert.Equal(new List<string> { "GemChangeList" }, nodes);
        Assert.Equal(50202, Client.GemStoneMgr.ChangeID);

        GemStoneUI gems = BuildGemScreen();
        // Putting 9401 on the gem screen and choosing socket 1 sets which socket the unload names.
        ItemOperator.UseOrder(Held(9401), (int)ItemOperCode.E_IOC_EquipLayIn);
        gems.SlotCells[1].SendMessage("OnClick");
        ItemOperator.UseOrder(chip, (int)ItemOperCode.E_IOC_GemUnLoad);
        RunUntil(delegate() { return !gems.SlotCells[1].m_Icon.enabled; });
        Assert.Contains("C2S_GEM_UNLOAD (" + NetOpcodes_C2SEnum.C2S_GEM_UNLOAD + ") C2SItemSlot {\"item_id\":9401,\"slot\":1}", ServerLog());
        // Socket 0 keeps gem 50202 from 9401's item data; only socket 1 was emptied.
        Assert.Equal(50202, Client.GemStoneMgr.GetEquipItem(9401, 0));
        Assert.Equal(2, Client.GemStoneMgr.GetOpenSlotNum(9401));

        GameObject split = NewObject("GemSplitUI");
        // Built inactive so GemSplitUI's cells, icons and labels are set before it runs.
        split.SetActive(false);
        GemSplitUI splitUI = split.AddComponent<GemSplitUI>();
        splitUI.ItemCellFrom = Widget<ItemCellImageData>(split, "From");
        splitUI.ItemCellTo = Widget<ItemCellImageData>(split, "To");
        splitUI.ItemCellFrom.m_Texture = Widget<UITexture>(split, "FromIcon");
        splitUI.ItemCellTo.m_Texture = Widget<UITexture>(split, "ToIcon");
        splitUI.ItemCellToCount = Widget<UILabel>(split, "ToCount");
        splitUI.Explain = Widget<UILabel>(split, "Explain");
        split.SetActive(true);
        // Splitting with no gem chosen gives tip 14015, the second tip of the test.
        split.SendMessage("OnSplit");
        Assert.Equal(CDataMgr.GetText(14015), m_Tips[1]);
        MagicRingManager.SetItemID();
        ItemOperator.UseOrder(ruby, (int)ItemOperCode.E_IOC_GemSplit);
        // The ruby splits into 8 shards, shown before anything is sent.
        Assert.Equal("8", splitUI.ItemCellToCount.text);
        split.SendMessage("OnSplit");
        UIMessageBoxController box = MessageBoxShown();
        Assert.Equal("Split Ruby into 8 Ring Shard?", box.Message);
        // Confirming sends the break request; the reply's int_value of 8 gives the third tip, "You
        // got 8 Ring Shard.".
        box.SendMessage("OnClickOK");
        RunUntil(delegate() { return m_Tips.Count == 3; });
        Assert.Contains("C2S_RING_BREAK_GEM (" + NetOpcodes_C2SEnum.C2S_RING_BREAK_GEM + ") PBLong {\"long_value\":9302}", ServerLog());
        Assert.Equal("You got 8 Ring Shard.", m_Tips[2]);
        Assert.Equal("8", splitUI.ItemCellToCount.text);
    }

    private MagicRingUI BuildMagicRing()
    {
        GameObject prefabs = NewObject("RingPrefabs");
        // The holder is inactive, so the small ring, element and update label objects serve only
        // as prefabs for MagicRingUI and run nothing themselves.
        prefabs.SetActive(false);
        GameObject small = Widget<UITexture>(prefabs, "SmallRing").gameObject;
        SmallRingCell smallCell = small.AddComponent<SmallRingCell>();
        smallCell.tex = small.GetComponent<UITexture>();
        smallCell.explain = Widget<UILabel>(small, "Explain");
        GameObject element = Widget<UITexture>(prefabs, "Element").gameObject;
        SmallRingElementCell elementCell = element.AddComponent<SmallRingElementCell>();
        elementCell.tex = element.GetComponent<UITexture>();
        elementCell.ElementName = Widget<UILabel>(element, "Name");
        elementCell.ElementAttr = Widget<UILabel>(element, "Attr");
        element.AddComponent<Animation>();
        GameObject label = Widget<UILabel>(prefabs, "LblUpdate").gameObject;
        label.AddComponent<Crystallbl>();

        GameObject screen = NewObject("MagicRingUI");
        screen.SetActive(false);
        MagicRingUI ring = screen.AddComponent<MagicRingUI>();
        ring.PrefabSmallRing = small;
        ring.PrefabElement = element;
        ring.PrefabLblUpdate = label;
        ring.SmallRingList = Widget<UISprite>(screen, "SmallRingList").gameObject;
        ring.ElementList = Widget<UISprite>(screen, "ElementList").gameObject;
        ring.GemSplitUI = Widget<UISprite>(screen, "GemSplitUI").gameObject;
        ring.MainRingLeft = Widget<UISprite>(screen, "MainRingLeft").gameObject;
        ring.MainRingRight = Widget<UISprite>(screen, "MainRingRight").gameObject;
        ring.SmallRingLeft = Widget<UISprite>(screen, "SmallRingLeft").gameObject;
        ring.SmallRingRight = Widget<UISprite>(screen, "SmallRingRight").gameObject;
        // Both small ring panels start hidden; clicking a ring cell shows SmallRingLeft, which the
        // tests wait for.
        ring.SmallRingLeft.SetActive(false);
        ring.SmallRingRight.SetActive(false);
        ring.RingTex = Widget<UITexture>(screen, "RingTex");
        // Each button's label sits under an object with a BoxCollider; the tests reach that
        // collider through the label's transform.parent to see whether the button is enabled.
        ring.AdUpdateBtn = Widget<UILabel>(Widget<BoxCollider>(ring.SmallRingRight, "AdUpdateBtn").gameObject, "Label");
        ring.UpdateBtn = Widget<UILabel>(Widget<BoxCollider>(ring.SmallRingRight, "UpdateBtn").gameObject, "Label");
        ring.Radius_Big = 200f;
        ring.Radius_Small = 120f;
        ring.BrightCircle = Widget<UISprite>(screen, "BrightCircle");
        ring.Explain = Widget<UILabel>(ring.MainRingRight, "Explain");
        ring.Attrs = new UILabel[] { Widget<UILabel>(ring.MainRingRight, "Attr0"), Widget<UILabel>(ring.MainRingRight, "Attr1") };
        ring.expBar = Widget<UISlider>(ring.SmallRingRight, "ExpBar");
        ring.expLbl = Widget<UILabel>(ring.SmallRingRight, "ExpLbl");
        ring.SmallRingName = Widget<UILabel>(ring.SmallRingLeft, "Name");
        ring.SmallRingLevel = Widget<UILabel>(ring.SmallRingLeft, "Level");
        ring.ElemNames = new UILabel[3];
        ring.ElemLevels = new UILabel[3];
        ring.ElemAttrs = new UILabel[3];
        for (int i = 0; i < 3; i++)
        {
            ring.ElemNames[i] = Widget<UILabel>(ring.SmallRingRight, "ElemName" + i);
            ring.ElemLevels[i] = Widget<UILabel>(ring.SmallRingRight, "ElemLevel" + i);
            ring.ElemAttrs[i] = Widget<UILabel>(ring.SmallRingRight, "ElemAttr" + i);
        }
        ring.FragmentInfo = Widget<UILabel>(ring.SmallRingRight, "FragmentInfo");
        screen.SetActive(true);
        return ring;
    }

    /// <summary>
    /// Gives count objects, each with a child "Label"; the heritage test reads the first such
    /// label's text after the heritage reply.
    /// </summary>
    private static GameObject[] LabelObjects(GameObject parent, int count)
    {
        GameObject[] objects = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            objects[i] = Widget<UISprite>(parent, "Compose" + i).gameObject;
            Widget<UILabel>(objects[i], "Label");
        }
        return objects;
    }
}
