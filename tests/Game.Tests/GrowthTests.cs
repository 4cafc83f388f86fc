using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The growth screens: the soul companion and its taming, the constellation stars, the magic box,
/// the goddess prayer and the occupation challenges, each driven through its screen script.
/// </summary>
[Collection("Game singletons")]
public class GrowthTests : GameSession
{
    public GrowthTests() : base(string.Join("\n", new string[]
    {
        "C2S_ENTER:PBLong S2C_INVENTORY S2CInventory {\"items\":[" + Item(9001, 0, 52006, 1, "soul=301#lvl=3#q=25") + "," + Item(9002, 1, 52005, 1, "") + "," + Item(9003, 2, 52007, 4, "") + "]}",
        "C2S_ENTER:PBLong S2C_SOUL_EQUIP PBLong {\"long_value\":9001}",
        "C2S_ENTER:PBLong S2C_VIP_LEVEL_UPDATE PBLong {\"long_value\":1}",
        "C2S_ENTER:PBLong S2C_CONSTELLATION S2CConstellation {\"constellation\":[{\"type\":1,\"open_star\":[1,2]}]}",
        "C2S_ENTER:PBLong S2C_OPEN_PRO PBStar {\"star_id\":1,\"level\":3,\"up_pro\":500}",
        "C2S_ENTER:PBLong S2C_OPEN_PRO PBStar {\"star_id\":2,\"level\":1}",
        "C2S_ENTER:PBLong S2C_STAR_STONE PBLong {\"long_value\":120}",
        "C2S_SOUL_DISPLAY:PBInt S2C_SOUL_DISPLAY PBInt {\"int_value\":\"$request.int_value\"}",
        "C2S_SOUL_TAME:PBInt S2C_INVENTORY_DEL_ITEM S2CInventoryDelItem {\"item_id\":9002,\"hide_msg\":true,\"destroy\":true}",
        "C2S_SOUL_TAME:PBInt S2C_INVENTORY_ADD_ITEM S2CInventoryAddItem " + Item(9001, 0, 52006, 1, "soul=301#lvl=3#q=35"),
        "C2S_DELETE_ITEM:PBLong S2C_INVENTORY_DEL_ITEM S2CInventoryDelItem {\"item_id\":\"$request.long_value\",\"hide_msg\":false,\"destroy\":true}",
        "C2S_CONSTELLATION_STAR_LEVELUP:PBInt S2C_CONSTELLATION_STAR_LEVELUP PBStar {\"star_id\":\"$request.int_value\",\"level\":4}",
        "C2S_CONSTELLATION_STAR_LEVELUP:PBInt S2C_OPEN_PRO PBStar {\"star_id\":\"$request.int_value\",\"level\":4}",
        "C2S_PANDORABOX_OPEN S2C_PANDORABOX_OPEN PBPandoraBoxSmelt {\"items\":[" + Cell(0, 52008, 1) + "," + Cell(1, 0, 0) + "," + Cell(2, 0, 0) + "," + Cell(3, 0, 0) + "],\"add_diamond_count\":0,\"diamond\":0,\"totalValue\":25,\"standardValue\":100}",
        "C2S_PANDORABOX_CHANGE:C2SPandoraBoxAddItem S2C_PANDORABOX_CHANGE PBPandoraBoxSmelt {\"items\":[" + Cell(0, 52008, 1) + "," + Cell(1, 0, 0) + ",{\"pos\":\"$request.pos\",\"item_id\":\"$request.item_id\",\"item_num\":1}," + Cell(3, 0, 0) + "],\"add_diamond_count\":0,\"diamond\":0,\"totalValue\":35,\"standardValue\":100}",
        "C2S_PANDORABOX_SMELT S2C_PANDORABOX_SMELT PBPandoraBoxSmelt {\"items\":[" + Cell(0, 0, 0) + "," + Cell(1, 0, 0) + "," + Cell(2, 0, 0) + "," + Cell(3, 52008, 2) + "],\"add_diamond_count\":0,\"diamond\":0,\"totalValue\":0,\"standardValue\":100}",
        "C2S_LAKESS_GET_PRICE S2C_GODDESS_PRICE S2CLakessPrice {\"duration\":3725,\"lakessId\":[1,2,3],\"price\":[10,20,30],\"prayed\":2}",
        "C2S_LAKESS_GET_AWARD S2C_GODDESS_AWARD S2CLakessAwards {\"awards\":[{\"lakessId\":2,\"day\":1,\"available\":1}]}",
        "C2S_NEW_OCCUPATION_TASK_SUBMIT:PBInt S2C_NEW_OCCUPATION_TASK_SUBMIT PBInt {\"int_value\":\"$request.int_value\"}"
    }))
    {
    }

    internal static string Item(long id, int slot, int itemIndex, int count, string data)
    {
        return "{\"item_id\":" + id + ",\"item_slot\":" + slot + ",\"item_data\":{\"item_id\":" + itemIndex + ",\"item_num\":" + count + ",\"die_time\":0,\"item_data\":\"" + data + "\"}}";
    }

    internal static string Cell(int pos, int itemIndex, int count)
    {
        return "{\"pos\":" + pos + ",\"item_id\":" + itemIndex + ",\"item_num\":" + count + "}";
    }

    static CItem Held(long id)
    {
        CItem item;
        Client.ItemCollector.FindItem(id, out item);
        return item;
    }

    static UILabel Label(GameObject parent, string name)
    {
        return Widget<UILabel>(parent, name);
    }

    #region soul companion
    GhostUI BuildGhostScreen()
    {
        GameObject screen = NewObject("GhostUI");
        screen.SetActive(false);
        GhostUI ghost = screen.AddComponent<GhostUI>();
        ghost.info = Child(screen, "Info");
        ghost.info.SetActive(false);
        GhostInfoUI info = ghost.info.AddComponent<GhostInfoUI>();
        info.m_Title = Label(ghost.info, "Title");
        info.m_GhostName = Label(ghost.info, "Name");
        info.m_GhostLevel = Label(ghost.info, "Level");
        info.m_GhostQuality = Label(ghost.info, "Quality");
        ghost.m_GhostName = Label(screen, "GhostName");
        ghost.m_GhostLevelLabel = Child(screen, "LevelTitle");
        ghost.m_GhostQualityLabel = Child(screen, "QualityTitle");
        ghost.m_GhostLevel = Label(screen, "GhostLevel");
        ghost.m_GhostQuality = Label(screen, "GhostQuality");
        ghost.m_AvatarParent = Child(screen, "Avatar");
        ghost.m_BackGround_1 = Widget<UISprite>(screen, "Back1");
        ghost.m_BackGround_2 = Widget<UISprite>(screen, "Back2");
        ghost.m_texture = Widget<UITexture>(screen, "Model");
        ghost.DisplaySoul = Child(screen, "DisplaySoul");
        Label(ghost.DisplaySoul, "Text");
        Widget<UISlicedSprite>(ghost.DisplaySoul, "Sprite");
        GhostUIButtonDisable tameButton = Child(screen, "TameButton").AddComponent<GhostUIButtonDisable>();
        tameButton.gameObject.AddComponent<BoxCollider>();
        tameButton.m_BackGround = Widget<UISprite>(tameButton.gameObject, "Back");
        tameButton.m_BackGround.spriteName = "button_disable";
        tameButton.m_NormalName = "button_normal";
        tameButton.m_DisableName = "button_disable";
        screen.SetActive(true);
        Engine.Tick(0.02f);
        return ghost;
    }

    /// <summary>
    /// The tame screen as its prefab lies in the info window once GhostUI has opened it.
    /// </summary>
    GhostTameUIController BuildTameScreen(GhostUI ghost)
    {
        GameObject go = Child(ghost.info, "GhostTameUI");
        go.SetActive(false);
        GhostTameUIController tame = go.AddComponent<GhostTameUIController>();
        tame.TameCell = Child(go, "TameCell").AddComponent<ItemCell>();
        tame.TameCell.m_Count = Label(tame.TameCell.gameObject, "Count");
        tame.RuleContro = Child(go, "Rule").AddComponent<GhostTameRuleController>();
        tame.Lbl_UpQuatailityNum = Label(go, "UpNum");
        tame.Lbl_SkillName = Label(go, "SkillName");
        tame.Lbl_SkillEffect = Label(go, "SkillEffect");
        tame.Lbl_AddQualiry = Label(go, "AddQuality");
        tame.Lbl_UpQuataility = Label(go, "UpQuality");
        tame.TameBtn = Child(go, "TameBtn").AddComponent<UIImageButton>();
        tame.FastTameBtn = Child(go, "FastTameBtn").AddComponent<UIImageButton>();
        tame.TameUp = Child(go, "TameUp");
        tame.Lbl_UpTame = Label(tame.TameUp, "Cost");
        tame.Lbl_lb = Label(go, "Hint");
        tame.Lbl_Red = Label(go, "Red");
        go.SetActive(true);
        Engine.Tick(0.02f);
        return tame;
    }

    [Fact]
    public void TheEquippedSoulIsShownAndTamedWithMaterialThenOfferedForDiamonds()
    {
        EnterHall();
        RunUntil(delegate() { return Client.GhostMar.GetEquipGhostItem() != null && Client.VipMgr.Vip.Level == 1; });
        GhostUI ghost = BuildGhostScreen();
        Assert.Equal("Ashen Wisp", ghost.m_GhostName.text);
        Assert.Equal("3", ghost.m_GhostLevel.text);
        Assert.Equal("button_normal", ghost.GetComponentInChildren<GhostUIButtonDisable>().m_BackGround.spriteName);

        ghost.SendMessage("OnGhostDisPlay");
        RunUntil(delegate() { return Client.GhostMar.DisplaySoul == 1; });
        Assert.Contains("C2S_SOUL_DISPLAY (100270) PBInt {\"int_value\":1}", ServerLog());
        Assert.Equal("Hide", ghost.DisplaySoul.GetComponentInChildren<UILabel>().text);

        ghost.SendMessage("OpenGhostTameUI");
        Assert.True(ghost.info.activeSelf);
        GhostInfoUI info = ghost.info.GetComponent<GhostInfoUI>();
        Assert.Equal("Ashen Wisp", info.m_GhostName.text);
        Assert.Equal("3", info.m_GhostLevel.text);
        Assert.Equal("2.5", info.m_GhostQuality.text);

        GhostTameUIController tame = BuildTameScreen(ghost);
        Assert.Equal("Tame", info.m_Title.text);
        Assert.Equal("25%", tame.Lbl_UpQuatailityNum.text);
        Assert.Equal("1", tame.TameCell.m_Count.text);
        Assert.False(tame.TameUp.activeSelf);

        tame.SendMessage("OnTameBtnClick");
        Assert.False(tame.TameBtn.enable);
        RunUntil(delegate() { return info.m_GhostQuality.text == "3.5"; });
        Assert.Contains("C2S_SOUL_TAME (100239) PBInt {\"int_value\":0}", ServerLog());
        Assert.Null(Held(9002));
        Assert.True(tame.TameBtn.enable);
        Assert.True(tame.TameUp.activeSelf);
        Assert.Equal("50", tame.Lbl_UpTame.text);

        tame.SendMessage("OnTameBtnClick");
        Engine.Tick(0.02f);
        Assert.Equal(1, Count(ServerLog(), "C2S_SOUL_TAME"));
        Assert.Empty(m_Tips);
    }

    [Fact]
    public void PremiumTameNeedsTheVipLevelAndSubScreensNeedAnEquippedSoul()
    {
        EnterHall();
        RunUntil(delegate() { return Client.GhostMar.GetEquipGhostItem() != null && Client.VipMgr.Vip.Level == 1; });
        GhostUI ghost = BuildGhostScreen();

        Assert.True(ItemOperator.DeleteItem(Held(9002)));
        RunUntil(delegate() { return Held(9002) == null; });
        ghost.SendMessage("OpenGhostTameUI");
        GhostTameUIController tame = BuildTameScreen(ghost);
        Assert.False(tame.TameUp.activeSelf);
        tame.SendMessage("OnTameBtnClick");
        Assert.Equal(new List<string> { "Your VIP level is too low for a premium tame : Faint" }, m_Tips);

        Assert.True(ItemOperator.DeleteItem(Client.GhostMar.GetEquipGhostItem()));
        RunUntil(delegate() { return Client.GhostMar.GetEquipGhostItem() == null; });
        ghost.info.SetActive(false);
        ghost.SendMessage("OpenGhostTameUI");
        ghost.SendMessage("OpenGhostMergeUI");
        Assert.False(ghost.info.activeSelf);
        ghost.SendMessage("OpenGhostDetailUI");
        Assert.True(ghost.info.activeSelf);
        Assert.Equal(string.Empty, ghost.info.GetComponent<GhostInfoUI>().m_GhostName.text);
        Assert.DoesNotContain("C2S_SOUL_TAME", ServerLog());
    }
    #endregion

    #region constellation
    StarUpgradeUIController BuildStarScreen()
    {
        GameObject screen = NewObject("Star");
        screen.SetActive(false);
        StarUI map = screen.AddComponent<StarUI>();
        map.m_FullUpgradeEffect = Child(screen, "FullEffect");
        map.m_FullUpgradeEffect.SetActive(false);
        GameObject panel = Child(screen, "StarUpgrade");
        StarUpgradeUIController upgrade = panel.AddComponent<StarUpgradeUIController>();
        upgrade.UI = map;
        map.m_UpgradeUI = upgrade;
        upgrade.normalLbl = new UILabel[16];
        for (int i = 0; i < upgrade.normalLbl.Length; i++)
        {
            upgrade.normalLbl[i] = Label(panel, "Normal" + i);
        }
        upgrade.UpgradeLbl = new UILabel[5];
        for (int i = 0; i < upgrade.UpgradeLbl.Length; i++)
        {
            upgrade.UpgradeLbl[i] = Label(panel, "Upgrade" + i);
        }
        upgrade.UpZTishiLbl = Label(panel, "Tip");
        upgrade.UpgradeBtn = Child(panel, "UpgradeBtn").AddComponent<UIImageButton>();
        upgrade.UpNextBtn = Child(panel, "NextBtn").AddComponent<UIImageButton>();
        screen.SetActive(true);
        Engine.Tick(0.02f);
        return upgrade;
    }

    [Fact]
    public void AStarShowsItsLevelAndBonusesAndRisesOnLevelUp()
    {
        EnterHall();
        RunUntil(delegate() { return Client.StarMgr.GetStone() == 120; });
        StarUpgradeUIController upgrade = BuildStarScreen();

        Assert.Equal(1, upgrade.UI.CurAnimpoint);
        Assert.Equal("120", upgrade.normalLbl[15].text);
        Assert.Equal("Attack+30", upgrade.normalLbl[10].text);
        Assert.Equal("Attack+19", upgrade.normalLbl[7].text);
        Assert.Equal("Defence+9", upgrade.normalLbl[8].text);
        Assert.Equal("[00ff00]3[-]/5", upgrade.normalLbl[13].text);
        Assert.Equal("Attack+20", upgrade.normalLbl[5].text);
        Assert.Equal("68.75%[00ff00] +5%[-]", upgrade.normalLbl[0].text);
        Assert.Equal("10", upgrade.normalLbl[3].text);
        Assert.Equal("[00ff00]1 [-]/2", upgrade.UpgradeLbl[4].text);

        upgrade.SendMessage("OnStarUpgradeBtn");
        RunUntil(delegate() { return Client.StarMgr.GetStar(1).StarLevel == 4; });
        Assert.Contains("C2S_CONSTELLATION_STAR_LEVELUP (100043) PBInt {\"int_value\":1}", ServerLog());
        RunUntil(delegate() { return upgrade.normalLbl[13].text == "[00ff00]4[-]/5"; });
        Assert.Equal(0, Client.StarMgr.GetRateInStarUpgradeList(1));
        Assert.Equal("62.5%", upgrade.normalLbl[0].text);
        Assert.Empty(m_Tips);
    }

    [Fact]
    public void AStarThatDidNotRiseGivesATipAndAFullStarIsRefused()
    {
        EnterHall();
        RunUntil(delegate() { return Client.StarMgr.GetStone() == 120; });
        StarUpgradeUIController upgrade = BuildStarScreen();

        upgrade.SendMessage("OnStarUpgradeBtn");
        RunUntil(delegate() { return Client.StarMgr.GetStar(1).StarLevel == 4; });
        upgrade.SendMessage("OnStarUpgradeBtn");
        RunUntil(delegate() { return m_Tips.Count == 1; });
        Assert.Equal("The star did not rise this time.", m_Tips[0]);

        upgrade.SendMessage("OnStarNextBtn");
        Assert.Equal(2, upgrade.UI.CurAnimpoint);
        upgrade.SendMessage("OnStarUpgradeBtn");
        Assert.Equal("This star is already at its full level.", m_Tips[1]);
        Engine.Tick(0.02f);
        Assert.Equal(2, Count(ServerLog(), "C2S_CONSTELLATION_STAR_LEVELUP"));
        Assert.Equal(1, Client.StarMgr.GetStar(2).StarLevel);
    }
    #endregion

    #region magic box
    internal static MagicBoxUIController BuildMagicBox(GameObject screen)
    {
        screen.SetActive(false);
        MagicBoxUIController box = screen.AddComponent<MagicBoxUIController>();
        box.AddInputBtn = Child(screen, "AddInputBtn");
        box.CancleBtn = Child(screen, "CancleBtn");
        box.Lbl_AddCount = Label(screen, "AddCount");
        box.Lbl_AddBtn = Label(screen, "AddBtnText");
        box.RuleGo = Child(screen, "Rule");
        box.Items = new GameObject[3];
        for (int i = 0; i < box.Items.Length; i++)
        {
            box.Items[i] = Child(screen, "Item" + i);
            box.Items[i].AddComponent<MagicBoxItemCell>();
            Label(box.Items[i], "Count");
        }
        box.ComposeItem = Child(screen, "ComposeItem");
        box.ComposeItem.AddComponent<MagicBoxItemCell>();
        Label(box.ComposeItem, "Count");
        box.backGround = Widget<UITexture>(screen, "Back");
        box.backGround.material = new Material(Shader.Find("Unlit/Transparent Colored"));
        screen.SetActive(true);
        return box;
    }

    static string CountOf(GameObject cell)
    {
        return cell.GetComponentInChildren<UILabel>().text;
    }

    [Fact]
    public void AShardLaidInTheMagicBoxSmeltsIntoTheResult()
    {
        EnterHall();
        RunUntil(delegate() { return Held(9003) != null; });
        MagicBoxUIController box = BuildMagicBox(NewObject("MagicBoxUI"));
        Resources.AddPrefab("Prefab/UI/GemMergeUIAnim", Prefab("GemMergeUIAnim"));
        RunUntil(delegate() { return Client.MagicBoxManager.MagicData.Count == 3; });
        Assert.Equal("1", CountOf(box.Items[0]));
        Assert.Equal(string.Empty, CountOf(box.Items[1]));

        box.Items[2].SendMessage("OnClick");
        Assert.Equal(2, Client.MagicBoxManager.CurDragPos);
        Assert.True(ItemOperator.UseOrder(Held(9003), (int)ItemOperCode.E_IOC_MagicBoxLayin));
        RunUntil(delegate() { return CountOf(box.Items[2]) == "1"; });
        Assert.Contains("C2S_PANDORABOX_CHANGE (102003) C2SPandoraBoxAddItem {\"item_id\":52007,\"pos\":2}", ServerLog());

        box.SendMessage("OnComposeBtn");
        RunUntil(delegate() { return CountOf(box.ComposeItem) == "2"; });
        Assert.Equal(52008, Client.MagicBoxManager.ComposeItemId);
        Assert.Equal(string.Empty, CountOf(box.Items[0]));

        box.SendMessage("OnCancleBtn");
        Engine.Tick(0.02f);
        RunUntil(delegate() { return ServerLog().Contains("C2SPandoraBoxAddItem {\"item_id\":-1,\"pos\":-1}"); });
        Assert.Empty(m_Tips);
    }
    #endregion

    #region goddess prayer
    [Fact]
    public void ThePrayerScreenShowsTheGoddessesThePrayedOneAndTheCountdown()
    {
        EnterHall();
        GameObject cellPrefab = NewObject("GoddessCell");
        cellPrefab.SetActive(false);
        GoddessCellController cell = cellPrefab.AddComponent<GoddessCellController>();
        cell.m_moneyLabel = Label(cellPrefab, "Money");
        cell.m_nameLabel = Label(cellPrefab, "Name");
        cell.m_logo = Widget<UITexture>(cellPrefab, "Logo");
        cell.m_effect = Child(cellPrefab, "Effect");
        cellPrefab.SetActive(true);

        GameObject screen = NewObject("Goddess");
        screen.SetActive(false);
        GoddessContoller goddess = screen.AddComponent<GoddessContoller>();
        goddess.m_goddessPrefab = cellPrefab;
        goddess.m_parent = Widget<UIGrid>(screen, "Grid").gameObject;
        goddess.m_Time = Label(screen, "Time");
        screen.SetActive(true);

        RunUntil(delegate() { return goddess.m_parent.transform.childCount == 3 && Client.GoddessMgr.isPrayed && Client.GoddessMgr.HasGoddessData(2); });
        Assert.Contains("C2S_LAKESS_GET_PRICE", ServerLog());
        Assert.Contains("C2S_LAKESS_GET_AWARD", ServerLog());
        GoddessCellController[] cells = goddess.m_parent.GetComponentsInChildren<GoddessCellController>(true);
        Assert.Equal("Goddess of Tides", cells[1].m_nameLabel.text);
        Assert.Equal("20", cells[1].m_moneyLabel.text);
        Assert.False(cells[0].m_effect.activeSelf);
        Assert.True(cells[1].m_effect.activeSelf);
        Assert.True(Client.GoddessMgr.isPrayed);
        Assert.True(Client.GoddessMgr.HasGoddessData(2));
        Assert.Equal("Prayer ends in 01:02:05", goddess.m_Time.text);

        Engine.Tick(0.6f);
        Engine.Tick(0.6f);
        Assert.Equal("Prayer ends in 01:02:04", goddess.m_Time.text);

        cells[0].SendMessage("OnClick");
        Engine.Tick(0.02f);
        Assert.DoesNotContain("C2S_LAKESS_PRAY", ServerLog());
    }
    #endregion

    #region occupation challenges
    [Fact]
    public void TheChallengeListOpensTheQuestsForTheRoleAndASubmittedOneIsFinished()
    {
        EnterHall();
        GameObject cellPrefab = NewObject("ChallengeCell");
        ChallengeCell cellScript = cellPrefab.AddComponent<ChallengeCell>();
        cellScript.m_label = Label(cellPrefab, "Title");
        cellScript.m_spirte = Widget<UISprite>(cellPrefab, "Back");
        cellScript.finish_spName = "quest_done";
        cellScript.normal_spName = "quest_open";
        cellPrefab.AddComponent<UIDragObject>();
        GameObject conditionPrefab = NewObject("ConditionCell");
        ChallengeConditionCell condition = conditionPrefab.AddComponent<ChallengeConditionCell>();
        condition.m_ok = Child(conditionPrefab, "Ok");
        condition.m_contentLabel = Label(conditionPrefab, "Content");
        GameObject awardPrefab = NewObject("AwardCell");
        awardPrefab.AddComponent<ItemCellProto>().m_Count = Label(awardPrefab, "Count");

        GameObject root = NewObject("MainUIPanel");
        root.AddComponent<UIViewController>();
        GameObject detailGo = Child(root, "QuestDetail");
        detailGo.SetActive(false);
        ChallengeDetailController detail = detailGo.AddComponent<ChallengeDetailController>();
        detail.m_questTitle = Label(detailGo, "QuestTitle");
        detail.m_questDesc = Label(detailGo, "QuestDesc");
        detail.m_cellPrefab = conditionPrefab;
        detail.m_itemPrefab = awardPrefab;
        detail.m_finishPrint = Child(detailGo, "FinishPrint");
        detail.m_submitButton = Child(detailGo, "Submit");
        detail.m_background = Widget<UITexture>(detailGo, "Back");
        GameObject listGo = Child(root, "ChallengeList");
        listGo.SetActive(false);
        ChallengeController list = listGo.AddComponent<ChallengeController>();
        list.m_ChallengePrefab = cellPrefab;
        list.m_PageCells = Child(listGo, "Cells");
        listGo.SetActive(true);
        Engine.Tick(0.02f);

        ChallengeCell[] cells = list.m_PageCells.GetComponentsInChildren<ChallengeCell>(true);
        Assert.Equal(2, cells.Length);
        Assert.Equal("First Trial", cells[0].m_label.text);
        Assert.Equal("Seeker Path", cells[1].m_label.text);
        Assert.Equal(4, cells[1].questIndex);
        Assert.Equal(new Vector3(-105, 180, 0), cells[1].transform.localPosition);
        Assert.Equal("quest_open", cells[0].m_spirte.spriteName);

        cells[0].SendMessage("OnClick");
        Assert.True(detailGo.activeSelf);
        Assert.Equal("First Trial", detail.m_questTitle.text);
        ChallengeConditionCell[] conditions = detailGo.GetComponentsInChildren<ChallengeConditionCell>(true);
        Assert.Single(conditions);
        Assert.Equal("Own a fairy of quality 3", conditions[0].m_contentLabel.text);
        Assert.False(conditions[0].m_ok.activeSelf);
        ItemCellProto[] awards = detailGo.GetComponentsInChildren<ItemCellProto>(true);
        Assert.Equal(2, awards.Length);
        Assert.Equal("5", awards[0].m_Count.text);
        Assert.True(detail.m_submitButton.activeSelf);

        detail.SendMessage("OnSubmitQuest");
        RunUntil(delegate() { return detail.m_finishPrint.activeSelf; });
        Assert.Contains("C2S_NEW_OCCUPATION_TASK_SUBMIT (102005) PBInt {\"int_value\":601}", ServerLog());
        Assert.False(detail.m_submitButton.activeSelf);
        Assert.True(Client.ChallengeMgr.IsFinished(601));
        Assert.Equal("quest_done", cells[0].m_spirte.spriteName);
        cells = list.m_PageCells.GetComponentsInChildren<ChallengeCell>(true);
        Assert.Equal(3, cells.Length);
        Assert.Equal("Second Trial", cells[2].m_label.text);
        Assert.Equal(new Vector3(-105, 180, 0), cells[2].transform.localPosition);
    }
    #endregion
}

/// <summary>
/// The magic box when it is full and worth more than its standard: nothing more goes in, and a
/// smelt waits for the player's confirmation.
/// </summary>
[Collection("Game singletons")]
public class MagicBoxLimitTests : GameSession
{
    public MagicBoxLimitTests() : base(
        "C2S_ENTER:PBLong S2C_INVENTORY S2CInventory {\"items\":[" + GrowthTests.Item(9003, 2, 52007, 4, "") + "]}\n" +
        "C2S_PANDORABOX_OPEN S2C_PANDORABOX_OPEN PBPandoraBoxSmelt {\"items\":[" + GrowthTests.Cell(0, 52008, 1) + "," + GrowthTests.Cell(1, 52007, 2) + "," + GrowthTests.Cell(2, 52008, 1) + "," + GrowthTests.Cell(3, 0, 0) + "],\"add_diamond_count\":0,\"diamond\":0,\"totalValue\":140,\"standardValue\":100}")
    {
    }

    [Fact]
    public void AFullBoxTakesNothingMoreAndARichSmeltWaitsForConfirmation()
    {
        EnterHall();
        CItem shard;
        RunUntil(delegate() { Client.ItemCollector.FindItem(9003, out shard); return shard != null; });
        Client.ItemCollector.FindItem(9003, out shard);
        MagicBoxUIController box = GrowthTests.BuildMagicBox(NewObject("MagicBoxUI"));
        RunUntil(delegate() { return Client.MagicBoxManager.MagicData.Count == 3; });
        Assert.True(Client.MagicBoxManager.bShowTips);

        Assert.True(ItemOperator.UseOrder(shard, (int)ItemOperCode.E_IOC_MagicBoxLayin));
        Assert.Equal(new List<string> { "The magic box has no free cell." }, m_Tips);
        box.SendMessage("OnComposeBtn");
        Engine.Tick(0.02f);
        string log = ServerLog();
        Assert.DoesNotContain("C2S_PANDORABOX_CHANGE", log);
        Assert.DoesNotContain("C2S_PANDORABOX_SMELT", log);
    }
}
