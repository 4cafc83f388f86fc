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
        if (name == "GameHall")
        {
            new GameObject("GameHall").AddComponent<Disconnect>();
        }
    }

    protected void EnterGameHall()
    {
        EnterHall();
        RunUntil(delegate() { return Application.loadedLevelName == "GameHall"; });
        HandInMessageBoxPrefab();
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
        FieldInfo loaded = typeof(Resources).GetField("m_loaded", BindingFlags.NonPublic | BindingFlags.Static);
        ((Dictionary<string, Object>)loaded.GetValue(null))["Prefab/UI/MessageBox"] = box;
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

    public RuneGemTests() : base(
        "C2S_RUNE_EMBED      S2C_RUNE_EMMED             S2CRuneSlot           {\"equip_item_id\":\"$request.equip_id\",\"rune_slot\":{\"slot\":2,\"rune_id\":40101,\"rune_attrs\":[{\"attrId\":0,\"effect\":1,\"value\":30,\"locked\":1}]}}\n" +
        "C2S_RUNE_EMBED      S2C_RUNE_RESPONANCE_LEVEL  S2CRuneResonanceLevel {\"rune_resonance\":[{\"item_id\":\"$request.equip_id\",\"level\":1},{\"item_id\":9999,\"level\":2}]}\n" +
        "C2S_RUNE_UNLOAD     S2C_RUNE_UNLOAD            S2CRuneUnload         {\"equip_item_id\":\"$request.equip_id\",\"rune_slot\":\"$request.slot\"}\n" +
        "C2S_RUNE_INHERIT    S2C_RUNE_HERITAGE          S2CRuneInherit        {\"equip_item_id\":\"$request.item_id\",\"equip_rune_data\":{\"slot\":\"$request.slot\",\"rune_id\":40104,\"rune_attrs\":[{\"attrId\":0,\"effect\":2,\"value\":44,\"locked\":1}]},\"item_id\":\"$request.target_id\",\"rune_data\":{\"slot\":0,\"rune_id\":40101}}\n")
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
