using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using net_protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// A hall session for the character-growth screens: the items the server gave at entry are put in
/// the bags, and the confirmation box prefab is handed to Resources as the prefab file would be.
/// </summary>
[Collection("Game singletons")]
public class GrowthSession : GameSession
{
    public GrowthSession(string replies) : base(replies)
    {
    }

    protected override void OnLevelLoaded(string name)
    {
        base.OnLevelLoaded(name);
        if (name == "GameHall" || name == "MagicRing")
        {
            new GameObject(name).AddComponent<Disconnect>();
            HandInMessageBoxPrefab();
        }
    }

    protected void EnterGameHall()
    {
        EnterHall();
        RunUntil(delegate() { return Application.loadedLevelName == "GameHall"; });
    }

    protected static CItem Give(int bag, int slot, long itemId, int tableId, int quantity)
    {
        CItem item = new CItem();
        Assert.True(item.Init(tableId, quantity, 0, string.Empty));
        item.m_lItemID = itemId;
        item.m_nSlot = slot;
        CContainer container = Client.Inventory.GetContainerEx(bag);
        if (container.GetCapability() <= slot)
        {
            container.IncreaseCapability(slot + 1);
        }
        container.SetItem(slot, item);
        return item;
    }

    protected static PBRuneSlot RuneSlot(int slot, int runeId, params int[] lockedAttrs)
    {
        PBRuneSlot runeSlot = new PBRuneSlot();
        runeSlot.slot = slot;
        runeSlot.rune_id = runeId;
        for (int i = 0; i < lockedAttrs.Length; i++)
        {
            PBRuneAttr attr = new PBRuneAttr();
            attr.attrId = i;
            attr.effect = 1;
            attr.value = 10 + i;
            attr.locked = lockedAttrs[i];
            runeSlot.rune_attrs.Add(attr);
        }
        return runeSlot;
    }

    private void HandInMessageBoxPrefab()
    {
        GameObject holder = NewObject("Prefabs");
        holder.SetActive(false);
        GameObject box = new GameObject("MessageBox");
        box.transform.parent = holder.transform;
        UIMessageBoxController controller = box.AddComponent<UIMessageBoxController>();
        controller.m_LabelMessage = Widget<UILabel>(box, "Message");
        controller.m_LabelMessage.font = new UIFont();
        controller.m_OkBtn = Widget<UIImageButton>(box, "OK");
        controller.m_CancelBtn = Widget<UIImageButton>(box, "Cancel");
        controller.CheckBox = new GameObject("CheckBox");
        controller.CheckBox.transform.parent = box.transform;
        controller.OK_Sprite = Widget<UISprite>(controller.CheckBox, "Tick");
        controller.OK_Sprite.gameObject.SetActive(false);
        HandIn("Prefab/UI/MessageBox", box);
    }

    /// <summary>
    /// Resources.Load(path) answers prefab, as it would with the prefab file.
    /// </summary>
    protected static void HandIn(string path, GameObject prefab)
    {
        FieldInfo loaded = typeof(Resources).GetField("m_loaded", BindingFlags.NonPublic | BindingFlags.Static);
        ((Dictionary<string, Object>)loaded.GetValue(null))[path] = prefab;
    }

    /// <summary>
    /// The confirmation box open under parent, or null.
    /// </summary>
    protected static UIMessageBoxController MessageBoxUnder(GameObject parent)
    {
        UIMessageBoxController[] boxes = parent.GetComponentsInChildren<UIMessageBoxController>(true);
        return boxes.Length > 0 ? boxes[boxes.Length - 1] : null;
    }
}

/// <summary>
/// Runes (lay in, take out, heritage, suit and resonance) and the magic ring with its gems.
/// </summary>
[Collection("Game singletons")]
public class RuneGemTests : GrowthSession
{
    const long Weapon = 9001;
    const string Dawn = "{\"id\":1,\"level\":2,\"elemList\":[{\"id\":100,\"level\":2,\"pos\":1,\"curExp\":30},{\"id\":200,\"level\":0,\"pos\":2},{\"id\":300,\"level\":1,\"pos\":3}]}";
    const string DawnAfter = "{\"id\":1,\"level\":2,\"elemList\":[{\"id\":100,\"level\":2,\"pos\":1,\"curExp\":50},{\"id\":200,\"level\":0,\"pos\":2},{\"id\":300,\"level\":1,\"pos\":3}]}";

    public RuneGemTests() : base(
        "C2S_RUNE_EMBED      S2C_RUNE_EMMED             S2CRuneSlot           {\"equip_item_id\":\"$request.equip_id\",\"rune_slot\":{\"slot\":2,\"rune_id\":40101,\"rune_attrs\":[{\"attrId\":0,\"effect\":1,\"value\":30,\"locked\":1}]}}\n" +
        "C2S_RUNE_EMBED      S2C_RUNE_RESPONANCE_LEVEL  S2CRuneResonanceLevel {\"rune_resonance\":[{\"item_id\":\"$request.equip_id\",\"level\":1},{\"item_id\":9999,\"level\":2}]}\n" +
        "C2S_RUNE_UNLOAD     S2C_RUNE_UNLOAD            S2CRuneUnload         {\"equip_item_id\":\"$request.equip_id\",\"rune_slot\":\"$request.slot\"}\n" +
        "C2S_RUNE_INHERIT    S2C_RUNE_HERITAGE          S2CRuneInherit        {\"equip_item_id\":\"$request.item_id\",\"equip_rune_data\":{\"slot\":\"$request.slot\",\"rune_id\":40104,\"rune_attrs\":[{\"attrId\":0,\"effect\":2,\"value\":44,\"locked\":1}]},\"item_id\":\"$request.target_id\",\"rune_data\":{\"slot\":0,\"rune_id\":40101}}\n" +
        "C2S_RING_INFO       S2C_RING_INFO              S2CRingInfo           {\"ringList\":[" + Dawn + ",{\"id\":2,\"level\":0,\"elemList\":[{\"id\":200,\"pos\":1},{\"id\":200,\"pos\":2},{\"id\":200,\"pos\":3}]}]}\n" +
        "C2S_RING_ELEMENT_UPGRADE:C2SRingElemUpgrade S2C_RING_UPDATE S2CRingUpdate         {\"ring\":" + DawnAfter + ",\"isCrazy\":false,\"addExp\":20}\n" +
        "C2S_GEM_UNLOAD:C2SItemSlot S2C_GEM_UNLOAD       S2CGemUnload          {\"equip_item_id\":\"$request.item_id\",\"gem_slot\":\"$request.slot\"}\n" +
        "C2S_RING_BREAK_GEM:PBLong S2C_RING_BREAK_GEM_SUC PBInt               {\"int_value\":8}\n")
    {
    }

    [Fact]
    public void RuneIsLaidIntoTheWeaponAndTakenOut()
    {
        EnterGameHall();
        Give(InventoryFormula.EquipBag, EquipSlot.WEAPON, Weapon, 30101, 1);
        CItem rune = Give(InventoryFormula.RuneBag, 0, 9101, 40101, 1);
        Client.RuneMgr.Init();
        int updates = 0;
        Singleton<Client>.Instance.RuneUpdate += delegate(int flag) { updates++; };

        Assert.True(ItemOperator.UseOrder(rune, (int)ItemOperCode.E_IOC_RuneEquipLayIn));
        RunUntil(delegate() { return Client.RuneMgr.ResonanceLevel != null; });
        Assert.Contains("C2S_RUNE_EMBED (" + NetOpcodes_C2SEnum.C2S_RUNE_EMBED + ") C2SRuneEmbed {\"equip_id\":9001,\"rune_id\":9101,\"slot\":-1}", ServerLog());
        PBRuneSlot laid = Client.RuneMgr.GetSlotInfo(Weapon, 2);
        Assert.Equal(40101, laid.rune_id);
        Assert.Equal(30, laid.rune_attrs[0].value);
        Assert.Equal(1, updates);
        Assert.Equal(1, Client.RuneMgr.GetEquipEffect(40101));

        CItem shown = new CItem();
        shown.Init(40101, 0, 0, string.Empty);
        shown.Rune_slots.Add(laid);
        Assert.True(ItemOperator.UseOrder(shown, (int)ItemOperCode.E_IOC_RuneUnLoad));
        RunUntil(delegate() { return Client.RuneMgr.GetSlotInfo(Weapon, 2) == null; });
        Assert.Contains("C2SRuneUnload {\"equip_id\":9001,\"slot\":2,\"bag_slot\":-1}", ServerLog());
        Assert.Equal(2, updates);
        Assert.Empty(m_Tips);
    }

    [Fact]
    public void HeritageNeedsCoinNoBetterSourceAndEqualLocksThenAsks()
    {
        EnterGameHall();
        CItem weapon = Give(InventoryFormula.EquipBag, EquipSlot.WEAPON, Weapon, 30101, 1);
        weapon.Rune_slots.Add(RuneSlot(2, 40101, 1, 0));
        Give(InventoryFormula.RuneBag, 0, 9102, 40102, 1).Rune_slots.Add(RuneSlot(0, 40102, 1));
        Give(InventoryFormula.RuneBag, 1, 9103, 40103, 1).Rune_slots.Add(RuneSlot(0, 40103, 1, 1));
        Give(InventoryFormula.RuneBag, 2, 9104, 40104, 1).Rune_slots.Add(RuneSlot(0, 40104, 0, 1));
        Client.RuneMgr.Init();
        Client.RuneMgr.InitCurHeritage(Weapon, 2);

        GameObject scene = NewObject("RuneScene");
        scene.SetActive(false);
        HeritageUI heritage = Widget<HeritageUI>(scene, "HeritageUI");
        heritage.LeftCell = Widget<RuneLayInItemCell>(heritage.gameObject, "LeftCell");
        heritage.lblItemName = Widget<UILabel>(heritage.gameObject, "ItemName");
        heritage.ComposeLblObj = LabelObjects(heritage.gameObject, 3);
        HeritageBtn button = Widget<HeritageBtn>(heritage.gameObject, "HeritageBtn");
        RuneHeriBagController bag = Widget<RuneHeriBagController>(scene, "HeritageBag");
        bag.SelectLbl = Widget<UILabel>(bag.gameObject, "Select");
        bag.ComposeLblObj = LabelObjects(bag.gameObject, 3);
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

        Client.ClientRole.coin = 99;
        button.SendMessage("OnClick");
        Client.ClientRole.coin = 100;
        button.SendMessage("OnClick");
        bag.gameObject.SendMessage("OnTurnPage", 1);
        Assert.Equal("Rune of Storm", bag.SelectLbl.text);
        button.SendMessage("OnClick");
        Assert.Equal(new List<string> { CDataMgr.GetText(5205), CDataMgr.GetText(10008), CDataMgr.GetText(8019) }, m_Tips);
        Assert.Null(MessageBoxUnder(heritage.gameObject));

        bag.gameObject.SendMessage("OnTurnPage", 1);
        Assert.Equal(9104, Client.RuneMgr.HeritageRightItemID);
        button.SendMessage("OnClick");
        UIMessageBoxController box = MessageBoxUnder(heritage.gameObject);
        Assert.Equal("Pass the locked bonuses on for 100 coin?", box.Message);
        Assert.DoesNotContain("C2S_RUNE_INHERIT", ServerLog());
        box.SendMessage("OnClickOK");
        RunUntil(delegate() { return Client.RuneMgr.GetSlotInfo(Weapon, 2).rune_id == 40104; });
        Assert.Contains("C2SRuneInherit {\"item_id\":9001,\"slot\":2,\"target_id\":9104}", ServerLog());
        Assert.Equal("Rune of Stone", heritage.lblItemName.text);
        Assert.Equal("Defence +44", heritage.ComposeLblObj[0].GetComponentsInChildren<UILabel>(true)[0].text);
        Assert.Equal(3, m_Tips.Count);
    }

    [Fact]
    public void SuitCountsDistinctRunesOfTheWeaponAndResonanceAddsItsShare()
    {
        EnterGameHall();
        CItem weapon = Give(InventoryFormula.EquipBag, EquipSlot.WEAPON, Weapon, 30101, 1);
        weapon.Rune_slots.Add(RuneSlot(0, 40101));
        weapon.Rune_slots.Add(RuneSlot(1, 40103));
        weapon.Rune_slots.Add(RuneSlot(3, 40102));
        CItem rune = Give(InventoryFormula.RuneBag, 0, 9101, 40101, 1);
        Client.RuneMgr.Init();
        ItemOperator.UseOrder(rune, (int)ItemOperCode.E_IOC_RuneEquipLayIn);
        RunUntil(delegate() { return Client.RuneMgr.ResonanceLevel != null; });

        Assert.Equal(4, weapon.Rune_slots.Count);
        Assert.Equal(2, Client.RuneMgr.GetEquipEffect(40104));
        Assert.False(Client.RuneMgr.HaveEquipEffect(40102));
        ArrayList suit = Client.RuneMgr.GetSuitString(40104, true);
        Assert.Single(suit);
        Assert.Equal("   [00ff00]Rune of Fire[-]   [00ff00]Rune of Storm[-]", suit[0]);
        Assert.Equal("   Rune of Fire   [00ff00]Rune of Storm[-]", Client.RuneMgr.GetSuitString(40103, false)[0]);
        Assert.Equal(11, Client.RuneMgr.GetResonacelValue(99));
        Client.RuneMgr.InitEqip(9999);
        Assert.Equal(19, Client.RuneMgr.GetResonacelValue(99));
    }

    [Fact]
    public void RingShardOpensTheRingsAndAnElementIsUpgradedWithShards()
    {
        EnterGameHall();
        CItem shard = Give(InventoryFormula.MainBag, 0, 9201, 50101, 2);
        Give(InventoryFormula.MainBag, 1, 9202, 50101, 3);
        Assert.True(ItemOperator.UseOrder(shard, (int)ItemOperCode.E_IOC_Use));
        RunUntil(delegate() { return Application.loadedLevelName == "MagicRing" && Client.MagicRingMgr.RingList.Count == 2; });
        Assert.Contains("C2S_RING_INFO (", ServerLog());
        Assert.Contains("C2SUseItem {\"item_id\":9201,\"target_id\":-1}", ServerLog());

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
        Assert.Equal("30/120", ring.expLbl.text);
        Assert.Equal(0.25f, ring.expBar.sliderValue);
        Assert.Equal("Ring Shard: [6fff20]5[-]/3", ring.FragmentInfo.text);

        Collider button = ring.UpdateBtn.transform.parent.gameObject.collider;
        ring.SendMessage("OnUpdate");
        Assert.False(button.enabled);
        RunUntil(delegate() { return ring.expLbl.text == "50/120"; });
        Assert.Contains("C2SRingElemUpgrade {\"ringId\":1,\"ringElemId\":100,\"useDiamond\":false}", ServerLog());
        Assert.Equal("+20 exp", ring.expBar.transform.parent.GetComponentsInChildren<Crystallbl>(true)[0].GetComponent<UILabel>().text);
        RunUntil(delegate() { return button.enabled; });
        Assert.Empty(m_Tips);
    }

    [Fact]
    public void PaidUpgradeNamesTheDiamondShortfallUntilTheBoxIsTickedThenLocksTheButton()
    {
        EnterGameHall();
        CItem shard = Give(InventoryFormula.MainBag, 0, 9201, 50101, 1);
        ItemOperator.UseOrder(shard, (int)ItemOperCode.E_IOC_Use);
        RunUntil(delegate() { return Application.loadedLevelName == "MagicRing" && Client.MagicRingMgr.RingList.Count == 2; });
        MagicRingUI ring = BuildMagicRing();
        ring.SmallRingList.GetComponentsInChildren<SmallRingCell>(true)[0].SendMessage("OnClick");
        RunUntil(delegate() { return ring.SmallRingLeft.activeSelf; });
        Assert.Equal("Ring Shard: [ff0000]1[-]/3", ring.FragmentInfo.text);

        List<string> messages = new List<string>();
        int[] diamonds = new int[] { 80, 50, 20, 0 };
        for (int i = 0; i < diamonds.Length; i++)
        {
            Client.BlueDiamond = diamonds[i];
            ring.SendMessage("OnAdUpdate");
            UIMessageBoxController box = MessageBoxUnder(ring.gameObject);
            messages.Add(box.Message);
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
            "Spend 50 diamonds on the upgrade?", "Spend 50 diamonds on the upgrade?",
            "You have 20 diamonds, 30 short. Buy more?", "You have no diamonds; the upgrade costs 50. Buy some?"
        }, messages);
        Assert.False(Client.MagicRingMgr.OpenMessageBox);

        Collider button = ring.AdUpdateBtn.transform.parent.gameObject.collider;
        ring.SendMessage("OnAdUpdate");
        Assert.Null(MessageBoxUnder(ring.gameObject));
        Assert.False(button.enabled);
        RunUntil(delegate() { return Count(ServerLog(), "\"useDiamond\":true") == 2 && button.enabled; });
        Assert.Equal(0, Count(ServerLog(), "\"useDiamond\":false"));
    }

    [Fact]
    public void LevelOneGemsAreNotConvertedAndGemsComeOutOfTheSocketOrSplitIntoShards()
    {
        EnterGameHall();
        List<string> nodes = new List<string>();
        Singleton<Client>.Instance.UINodeShow += delegate(string node, bool open) { nodes.Add(node); };
        CItem chip = Give(InventoryFormula.GemBag, 0, 9301, 50201, 1);
        CItem ruby = Give(InventoryFormula.GemBag, 1, 9302, 50202, 2);
        ItemOperator.UseOrder(chip, (int)ItemOperCode.E_IOC_GemChange);
        Assert.Equal(new List<string> { CDataMgr.GetText(10661) }, m_Tips);
        Assert.Empty(nodes);
        ItemOperator.UseOrder(ruby, (int)ItemOperCode.E_IOC_GemChange);
        Assert.Equal(new List<string> { "GemChangeList" }, nodes);
        Assert.Equal(50202, Client.GemStoneMgr.ChangeID);

        CItem helm = Give(InventoryFormula.EquipBag, 1, 9401, 30201, 1);
        helm.UpdateData("gem=0:1:50202,1:1:50201,2:0:0");
        ItemOperator.UseOrder(helm, (int)ItemOperCode.E_IOC_EquipLayIn);
        Client.GemStoneMgr.LayinIndex = 1;
        ItemOperator.UseOrder(chip, (int)ItemOperCode.E_IOC_GemUnLoad);
        RunUntil(delegate() { return Client.GemStoneMgr.GetEquipItem(9401, 1) == 0; });
        Assert.Contains("C2S_GEM_UNLOAD (" + NetOpcodes_C2SEnum.C2S_GEM_UNLOAD + ") C2SItemSlot {\"item_id\":9401,\"slot\":1}", ServerLog());
        Assert.Equal(50202, Client.GemStoneMgr.GetEquipItem(9401, 0));
        Assert.Equal(2, Client.GemStoneMgr.GetOpenSlotNum(9401));

        GameObject split = NewObject("GemSplitUI");
        split.SetActive(false);
        GemSplitUI splitUI = split.AddComponent<GemSplitUI>();
        splitUI.ItemCellFrom = Widget<ItemCellImageData>(split, "From");
        splitUI.ItemCellTo = Widget<ItemCellImageData>(split, "To");
        splitUI.ItemCellFrom.m_Texture = Widget<UITexture>(split, "FromIcon");
        splitUI.ItemCellTo.m_Texture = Widget<UITexture>(split, "ToIcon");
        splitUI.ItemCellToCount = Widget<UILabel>(split, "ToCount");
        splitUI.Explain = Widget<UILabel>(split, "Explain");
        split.SetActive(true);
        split.SendMessage("OnSplit");
        Assert.Equal(CDataMgr.GetText(14015), m_Tips[1]);
        MagicRingManager.SetItemID();
        ItemOperator.UseOrder(ruby, (int)ItemOperCode.E_IOC_GemSplit);
        Assert.Equal("8", splitUI.ItemCellToCount.text);
        split.SendMessage("OnSplit");
        UIMessageBoxController box = MessageBoxUnder(split);
        Assert.Equal("Split Ruby into 8 Ring Shard?", box.Message);
        box.SendMessage("OnClickOK");
        RunUntil(delegate() { return m_Tips.Count == 3; });
        Assert.Contains("C2S_RING_BREAK_GEM (" + NetOpcodes_C2SEnum.C2S_RING_BREAK_GEM + ") PBLong {\"long_value\":9302}", ServerLog());
        Assert.Equal("You got 8 Ring Shard.", m_Tips[2]);
        Assert.Equal("8", splitUI.ItemCellToCount.text);
    }

    private MagicRingUI BuildMagicRing()
    {
        GameObject prefabs = NewObject("RingPrefabs");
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
        ring.SmallRingLeft.SetActive(false);
        ring.SmallRingRight.SetActive(false);
        ring.RingTex = Widget<UITexture>(screen, "RingTex");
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
