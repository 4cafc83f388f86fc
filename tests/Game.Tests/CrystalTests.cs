/*
 * Tests for the crystal screens, run against a scripted server: shard crafting, the crystal bonus
 * and power infusion on worn equipment, and the tenfold hardening hammer. The constructor hands
 * the base session a reply script. EnterCrystalScene waits until the entry replies have filled in
 * the role and inventory, then loads the Crystal level. Each Build method then wires a screen by
 * hand on an inactive object and switches it on, so the screen reads that state when it starts.
 * The tests drive the screens with SendMessage and OnClick, step the engine with Advance or
 * RunUntil, and check the labels and the requests in the server log.
 */
using System;
using System.Collections.Generic;
using EasyMotion2D;
using UnityEngine;
using Xunit;

/// <summary>
/// The crystal screen: crafting crystals from shards, the crystal bonus on worn equipment, power
/// infusion and the hardening hammer.
/// </summary>
[Collection("Game singletons")]
public class CrystalTests : GameSession
{
    /// <summary>
    /// Each line names a client request, then the reply message, its type and its JSON body. The
    /// tests wait for those bodies to reach client state; for example, the craft reply's 10 becomes
    /// enchant_piece 10. The inventory slot packs the bag into the high 16 bits and the equip slot
    /// into the low bits. The necklace (item 901) carries crystal 33001 at level 3 with 120 exp,
    /// which the equip screen shows as "Crystal level 3: 120/500".
    /// </summary>
    public CrystalTests() : base(
        "C2S_ENTER:PBLong S2C_ENCHANT_PIECE PBInt {\"int_value\":30}\n" +
        "C2S_ENTER:PBLong S2C_VIP_LEVEL_UPDATE PBLong {\"long_value\":7}\n" +
        "C2S_ENTER:PBLong S2C_ENCHANT_POWER S2CEnchantAttr {\"process\":0,\"enchantPower\":1500,\"type\":1}\n" +
        "C2S_ENTER:PBLong S2C_INVENTORY S2CInventory {\"items\":[{\"item_id\":901,\"item_slot\":" + ((InventoryFormula.EquipBag << 16) | EquipSlot.NECKLACE) +
            ",\"item_data\":{\"item_id\":34001,\"item_num\":1,\"die_time\":0,\"item_data\":\"sid=33001#slv=3#sexp=120\"}}]}\n" +
        "C2S_ENCHANT_PIECE_CRAFT:PBInt S2C_ENCHANT_PIECE PBInt {\"int_value\":10}\n" +
        "C2S_ENCHANT_POWERINFUSION:PBLong S2C_ENCHANT_POWER_INFUSION PBInt {\"int_value\":1234}\n" +
        "C2S_ENCHANT_REFINE S2C_ENCHANT_REFINE S2CEnchantRefine {\"process\":1,\"isSuc\":1}\n" +
        "C2S_ENCHANT_REFINE_BATCH S2C_ENCHANT_REFINE_BATCH S2CEnchantRefine {\"process\":2,\"isSuc\":0}\n")
    {
    }

    /// <summary>
    /// Starts with 30 shards. The first cell costs 20, which is affordable and shown green. A
    /// dearer cell costs 50, which turns the cost red and disables the button. A craft then leaves
    /// 10 shards, too few for a second 20.
    /// </summary>
    [Fact]
    public void CraftingACrystalSpendsShardsAndIsRefusedWhenTheyAreShort()
    {
        EnterCrystalScene();
        CrystalMergeUI merge = BuildMergeScreen();
        Assert.Equal("[6fff20]20[-]", merge.m_Expend.text);
        Assert.True(merge.mergeBtn.enable);
        // The name label opens with a colour tag that ends in ']'. The 12 characters after it are
        // the crystal name.
        Assert.Equal("Ruby Crystal", merge.nameLbl.text.Substring(merge.nameLbl.text.IndexOf(']') + 1, 12));

        CrystalMergeCellUI[] cells = merge.m_CellParent.GetComponentsInChildren<CrystalMergeCellUI>(true);
        // Selecting cell 1 clears the mark on cell 0, so only one cell is marked at a time.
        cells[1].OnClick();
        Assert.Equal("[ff0000]50[-]", merge.m_Expend.text);
        Assert.False(merge.mergeBtn.enable);
        Assert.False(cells[0].m_mark.activeSelf);

        cells[0].OnClick();
        // OnMergeCrystal gets the button object as its argument and opens a confirmation. The
        // confirmation text is read through the helper shared with AngelFairyTests. The wait below
        // only ends if the craft request was accepted and its reply arrived.
        merge.gameObject.SendMessage("OnMergeCrystal", merge.mergeBtn.gameObject);
        Assert.Equal("Spend 20 shards on [" + CItemProto.QuanlityColorString[3] + "]Ruby Crystal[-]?", AngelFairyTests.ConfirmMessageBox());
        RunUntil(delegate() { return Client.ClientRole.enchant_piece == 10; });
        Assert.Contains("C2S_ENCHANT_PIECE_CRAFT (", ServerLog());
        // The request carries the selected crystal's id, the same 33001 that the necklace holds.
        Assert.Contains("PBInt {\"int_value\":33001}", ServerLog());
        // With 10 shards left, the 20-shard cost turns red and the button stays off.
        Assert.Equal("[ff0000]20[-]", merge.m_Expend.text);
        Assert.False(merge.mergeBtn.enable);
    }

    /// <summary>
    /// The screen opens on the necklace, the only worn item in the script. It shows the crystal
    /// bonus and the crystal's level and exp. Choosing the empty weapon slot clears the crystal
    /// line.
    /// </summary>
    [Fact]
    public void TheCrystalBonusOnAWornStatIsRoundedUpAndInfusionShowsThePower()
    {
        EnterCrystalScene();
        CrystalEquipController equip = BuildEquipScreen();

        Assert.Equal("+7%", equip.CrystalLabelNum.text);
        Assert.Equal("Attack +120", equip.equipAttr_1.text);
        Assert.Equal("+9", equip.equipAttr_3.text);
        Assert.Equal("Crystal level 3: 120/500", equip.expLable.text);

        // No item sits in the weapon slot, so the crystal attribute is blanked and attr 5 explains
        // why.
        equip.SendMessage("OnChoosedEquipWeapon");
        Assert.Equal(string.Empty, equip.equipAttr_3.text);
        Assert.Equal("Nothing is worn there.", equip.equipAttr_5.text);

        CrystalUI crystal = equip.GetComponent<CrystalUI>();
        // 1500 comes from the S2C_ENCHANT_POWER entry reply.
        Assert.Equal("1500", crystal.enchantPowerNum.text);
        // The necklace is chosen again so that the infusion request names item 901 (see the PBLong
        // check below). The infusion reply's 1234 then replaces the power label.
        equip.SendMessage("OnChoosedEquipNecklace");
        equip.SendMessage("OnPowerInfusion");
        RunUntil(delegate() { return crystal.enchantPowerNum.text == "1234"; });
        Assert.Contains("C2S_ENCHANT_POWERINFUSION (", ServerLog());
        Assert.Contains("PBLong {\"long_value\":901}", ServerLog());
    }

    /// <summary>
    /// Tenfold mode runs each swing's animation before sending that swing's request. It sends BATCH
    /// requests only, spaced out so that no two come within half a second. It stops after ten.
    /// After that, a plain OnHardening sends a single REFINE again.
    /// </summary>
    [Fact]
    public void TheTenfoldHardeningSwingsTenTimesAndSendsOneRequestPerSwing()
    {
        EnterCrystalScene();
        HardeningUIControl hardening = BuildHardeningScreen();
        Assert.True(hardening.CallUpButton.activeSelf);
        Assert.Equal("1000", hardening.goldCost.text);

        // OnHardening10 only selects tenfold mode; OnHardening starts the run.
        hardening.SendMessage("OnHardening10");
        hardening.SendMessage("OnHardening");
        Advance(1.2f);
        // Without the trailing " (", this count matches both REFINE and REFINE_BATCH. So no
        // request of either kind has gone out in the first 1.2 s.
        Assert.Equal(0, Count(ServerLog(), "C2S_ENCHANT_REFINE"));
        Advance(0.2f);
        // The first batch request goes out between 1.2 s and 1.4 s after the start.
        RunUntil(delegate() { return Count(ServerLog(), "C2S_ENCHANT_REFINE_BATCH (") == 1; });
        // The batch reply (process 2) raises the gold cost to 3000. It lights process sprite 1 but
        // not sprite 2.
        RunUntil(delegate() { return hardening.goldCost.text == "3000"; });
        Assert.True(hardening.m_processSprite[1].activeSelf);
        Assert.False(hardening.m_processSprite[2].activeSelf);
        // Half a second later there is still only one request, so the next swing waits for its own
        // animation.
        Advance(0.5f);
        Assert.Equal(1, Count(ServerLog(), "C2S_ENCHANT_REFINE_BATCH ("));

        RunUntil(delegate() { return Count(ServerLog(), "C2S_ENCHANT_REFINE_BATCH (") == 10; });
        // Five more seconds bring no eleventh request: the run stops at ten.
        Advance(5f);
        Assert.Equal(10, Count(ServerLog(), "C2S_ENCHANT_REFINE_BATCH ("));
        Assert.Equal(0, Count(ServerLog(), "C2S_ENCHANT_REFINE ("));
        // Tenfold mode has ended, so this press sends the single-refine request.
        hardening.SendMessage("OnHardening");
        RunUntil(delegate() { return Count(ServerLog(), "C2S_ENCHANT_REFINE (") == 1; });
    }

    /// <summary>
    /// The base handling runs first. The Crystal level then also gets a Disconnect component.
    /// </summary>
    protected override void OnLevelLoaded(string name)
    {
        base.OnLevelLoaded(name);
        if (name == "Crystal")
        {
            NewObject("Disconnect").AddComponent<Disconnect>();
        }
    }

    /// <summary>
    /// Waits for the entry replies (30 shards and a necklace in the equip bag) before loading the
    /// level. A screen built after this therefore starts with that role and inventory.
    /// </summary>
    private void EnterCrystalScene()
    {
        EnterHall();
        RunUntil(delegate() { return Client.ClientRole.enchant_piece == 30 && Client.Inventory.GetEquipBag().LookItem(EquipSlot.NECKLACE) != null; });
        Singleton<Client>.Instance.AsyncLoadLevel("Crystal", EClientState.E_CS_Crystal);
        RunUntil(delegate() { return Application.loadedLevelName == "Crystal"; });
    }

    /// <summary>
    /// Ticks the engine in 20 ms frames and sleeps 1 ms per frame. For example, 1.2 s gives about
    /// 60 ticks. Because t is a float sum, the count can be off by one from seconds / 0.02.
    /// </summary>
    private static void Advance(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.02f)
        {
            Engine.Tick(0.02f);
            System.Threading.Thread.Sleep(1);
        }
    }

    /// <summary>
    /// The object stays inactive while fields are assigned. Unity delays Awake and OnEnable on an
    /// inactive object until it is activated, so the components start with their widgets set. The
    /// single tick lets them fill their labels.
    /// </summary>
    private CrystalMergeUI BuildMergeScreen()
    {
        GameObject screen = NewObject("CrystalMergeUI");
        screen.SetActive(false);
        CrystalMergeUI merge = screen.AddComponent<CrystalMergeUI>();
        merge.m_CellParent = Widget<UIGrid>(screen, "Grid").gameObject;
        merge.m_CellPrefab = Prefab("CrystalCell");
        merge.m_CellPrefab.AddComponent<UIDragObject>();
        // The cell component lives on the prefab, so each cell the screen instantiates carries it
        // and its labels.
        CrystalMergeCellUI cell = merge.m_CellPrefab.AddComponent<CrystalMergeCellUI>();
        cell.m_mark = Widget<UISprite>(merge.m_CellPrefab, "Mark").gameObject;
        cell.m_nameLabel = Widget<UILabel>(merge.m_CellPrefab, "Name");
        cell.m_descLabel = Widget<UILabel>(merge.m_CellPrefab, "Desc");
        cell.m_costLabel = Widget<UILabel>(merge.m_CellPrefab, "Cost");
        merge.m_Expend = Widget<UILabel>(screen, "Expend");
        merge.ic = Widget<ItemCell>(screen, "Crystal");
        merge.ic.m_Icon = Widget<UITexture>(merge.ic.gameObject, "Icon");
        merge.nameLbl = Widget<UILabel>(screen, "Name");
        merge.equipLbl = Widget<UILabel>(screen, "Equip");
        merge.attrAddLbl = Widget<UILabel>(screen, "AttrAdd");
        merge.deComposeLbl = Widget<UILabel>(screen, "DeCompose");
        merge.gradeLbl = Widget<UILabel>(screen, "Grade");
        merge.mergeBtn = Widget<UIImageButton>(screen, "Merge");
        screen.SetActive(true);
        Engine.Tick(0.02f);
        return merge;
    }

    /// <summary>
    /// CrystalUI and the controller share one object; the power test reaches CrystalUI through
    /// GetComponent on the controller. The role name label gets a font object before activation.
    /// One part cell with an icon is made for each equip slot from 0 to EquipSlot.MAX - 1.
    /// </summary>
    private CrystalEquipController BuildEquipScreen()
    {
        GameObject screen = NewObject("CrystalUI");
        screen.SetActive(false);
        CrystalUI crystal = screen.AddComponent<CrystalUI>();
        crystal.enchantPowerNum = Widget<UILabel>(screen, "Power");
        crystal.enchantPowerNum2 = Widget<UILabel>(screen, "Power2");
        CrystalEquipController equip = screen.AddComponent<CrystalEquipController>();
        equip.roleNameLabel = Widget<UILabel>(screen, "RoleName");
        equip.roleNameLabel.font = new UIFont();
        equip.expBar = Widget<UISlider>(screen, "ExpBar");
        equip.expLable = Widget<UILabel>(screen, "Exp");
        equip.equipNameLabel = Widget<UILabel>(screen, "EquipName");
        equip.CrystalLabel = Widget<UILabel>(screen, "Crystal");
        equip.CrystalLabelNum = Widget<UILabel>(screen, "CrystalNum");
        equip.equipAttr_1 = Widget<UILabel>(screen, "Attr1");
        equip.equipAttr_2 = Widget<UILabel>(screen, "Attr2");
        equip.equipAttr_3 = Widget<UILabel>(screen, "Attr3");
        equip.equipAttr_4 = Widget<UILabel>(screen, "Attr4");
        equip.equipAttr_5 = Widget<UILabel>(screen, "Attr5");
        for (int i = 0; i < EquipSlot.MAX; i++)
        {
            Widget<CrystalEquipItemCell>(screen, "Part" + i).m_Icon = Widget<UITexture>(screen, "PartIcon" + i);
        }
        screen.SetActive(true);
        Engine.Tick(0.02f);
        return equip;
    }

    /// <summary>
    /// Both hammer clips are put into the bundle cache under their asset paths, each 0.8 s long.
    /// The hardening animation can then load them with no asset files. The screen gets five process
    /// sprites, a call-up button and the floating label prefab before it is switched on.
    /// </summary>
    private HardeningUIControl BuildHardeningScreen()
    {
        string[] clips = new string[] { "ui_chuizi", "ui_chuizi_02" };
        foreach (string name in clips)
        {
            SpriteAnimationClip clip = new SpriteAnimationClip();
            clip.name = name;
            clip.length = 0.8f;
            Singleton<Client>.Instance.BundleManager.m_mCacheBundle["Assets/Resources/Effects/UI/" + name + ".asset"] = clip;
        }
        GameObject screen = NewObject("Hardening");
        screen.SetActive(false);
        HardeningUIControl hardening = screen.AddComponent<HardeningUIControl>();
        hardening.HardeningAvatar = Widget<UISprite>(screen, "Avatar").gameObject;
        hardening.anim = hardening.HardeningAvatar.AddComponent<SpriteAnimation>();
        hardening.CallUpButton = Widget<UISprite>(screen, "CallUp").gameObject;
        hardening.CallUpBtn = hardening.CallUpButton.AddComponent<UIImageButton>();
        hardening.m_processSprite = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            hardening.m_processSprite[i] = Widget<UISprite>(screen, "Process" + i).gameObject;
        }
        hardening.goldCost = Widget<UILabel>(screen, "Gold");
        hardening.starCost = Widget<UILabel>(screen, "Star");
        hardening.PrefabLblHardening = Prefab("HardeningLabel");
        hardening.PrefabLblHardening.AddComponent<UILabel>();
        hardening.PrefabLblHardening.AddComponent<Crystallbl>();
        screen.SetActive(true);
        Engine.Tick(0.02f);
        return hardening;
    }
}
