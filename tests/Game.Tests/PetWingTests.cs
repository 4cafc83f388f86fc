using System.Collections;
using System.Collections.Generic;
using net_protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// The pet (hatching, deploying, follow, feeding, list order, skill locks, training) and the wing
/// (show and hide, god light, virtue upgrade).
/// </summary>
[Collection("Game singletons")]
public class PetWingTests : GrowthSession
{
    public PetWingTests() : base(
        "C2S_ENTER:PBLong    S2C_INVENTORY     S2CInventory {\"items\":[" + Item(9501, InventoryFormula.MainBag, 0, 60001, 1, "") + "," +
            Item(9502, InventoryFormula.MainBag, 3, 60101, 4, "") + "," + Item(9503, InventoryFormula.MainBag, 7, 60101, 6, "") + "," +
            Item(9601, InventoryFormula.MainBag, 2, 60201, 3, "") + "," + Item(9602, InventoryFormula.MainBag, 5, 60201, 4, "") + "]}\n" +
        "C2S_USE_ITEM        S2C_PET_CREATE    S2CPet   {\"petId\":1,\"dbIndex\":1,\"petLevel\":3,\"currExp\":300,\"qualifi\":[{\"effectId\":1,\"currQualifi\":12},{\"effectId\":4,\"currQualifi\":20}]}\n" +
        "C2S_PET_DOMEST:PBInt S2C_PET_DOMEST   PBInt    {\"int_value\":\"$request.int_value\"}\n" +
        "C2S_PET_FOLLOW      S2C_PET_FOLLOW    PBInt    {\"int_value\":1}\n" +
        "C2S_PET_SKILL_LOCK:PBInt S2C_PET_SKILL_LOCK PBPetSkill {\"slot\":\"$request.int_value\",\"isLocked\":true}\n" +
        "C2S_PET_TRAIN_UPGRADE:PBInt S2C_PET_TRAIN_UPDATE PBPetTraining {\"dbIndex\":\"$request.int_value\",\"level\":2,\"currPerc\":0}\n" +
        "C2S_PET_FEED        S2C_PET_FEED      S2CPet   {\"petId\":1,\"dbIndex\":1,\"petLevel\":4,\"currExp\":100}\n" +
        "C2S_WING_GET_DATA   S2C_DAILY_DATA_RESET S2CDailyDataReset {\"alchemy\":{},\"day_count\":{\"day_count\":[{\"type\":12,\"count\":1},{\"type\":13,\"count\":0}]},\"scene_day_count\":{}}\n" +
        "C2S_WING_GET_DATA   S2C_ENTER_WING_SCENE S2CWingData {\"level\":2,\"godFeatherNum\":30,\"displayWing\":0,\"treble\":false,\"virtues\":[{\"id\":1,\"level\":1,\"godPoint\":50,\"bless\":true}],\"lights\":[{\"lightId\":1,\"state\":1},{\"lightId\":2,\"state\":1},{\"lightId\":3,\"state\":0}]}\n" +
        "C2S_WING_HIDE:PBInt S2C_HIDE_WING     PBInt    {\"int_value\":\"$request.int_value\"}\n" +
        "C2S_WING_COLLECT_GOD_LIGHT:PBInt S2C_SELECT_WING_LIGHT S2CCollectGodLight {\"lightId\":\"$request.int_value\",\"addNum\":5,\"treble\":false}\n" +
        "C2S_WING_COLLECT_GOD_LIGHT:PBInt S2C_DAY_COUNT_UPDATE PBDayCount {\"type\":12,\"count\":0}\n" +
        "C2S_WING_UPGRADE_VIRTUE:C2SUpgradeVirtue S2C_UPGRADE_WING_VIRTUE S2CUpgradeVirtue {\"virtue\":{\"id\":\"$request.id\",\"level\":2,\"godPoint\":0,\"bless\":false},\"result\":1,\"godFeatherNum\":12}\n")
    {
    }

    [Fact]
    public void HatchedPetIsDeployedFollowsAndIsFedFromEveryStack()
    {
        EnterHall();
        RunUntil(delegate() { return Held(9602) != null; });
        CItem egg = Held(9501);
        PetUI pet = BuildPetScreen();

        Assert.True(ItemOperator.UseOrder(egg, (int)ItemOperCode.E_IOC_OpenPetEgg));
        RunUntil(delegate() { return Client.PetMgr.PetList.Count == 1; });
        Assert.Equal(new List<string> { "New pet: [" + CItemProto.QuanlityColorString[3] + "]Ember Fox[-]" }, m_Tips);

        Client.PetMgr.ViewItemID = 1;
        Client.DoRefreshPetUI();
        Assert.True(pet.BattleBtn.activeSelf);
        Assert.False(pet.FollowBtn.activeSelf);
        pet.SendMessage("OnBattle");
        RunUntil(delegate() { return Client.PetMgr.CurEquipItemID == 1; });
        Assert.Contains("C2S_PET_DOMEST (" + NetOpcodes_C2SEnum.C2S_PET_DOMEST + ") PBInt {\"int_value\":1}", ServerLog());
        Assert.False(pet.BattleBtn.activeSelf);
        Assert.True(pet.FollowBtn.activeSelf);
        Assert.Equal("Follow", pet.FollowBtn.GetComponentsInChildren<UILabel>(true)[0].text);
        Assert.Equal("3", pet.m_PetLevelLabel.text);
        Assert.Equal("36", pet.m_StrengthAttr.text);
        Assert.Equal("180", pet.m_LifeAttr.text);
        Assert.Equal("[" + CItemProto.QuanlityColorString[3] + "]Rare[-]", pet.m_Quality.text);

        pet.SendMessage("OnPetDisPlay");
        RunUntil(delegate() { return Client.PetMgr.DisplayPet == 1; });
        Assert.Equal("Stand by", pet.FollowBtn.GetComponentsInChildren<UILabel>(true)[0].text);
        Assert.Equal("show_close", pet.FollowBtn.GetComponentsInChildren<UISlicedSprite>(true)[0].spriteName);

        pet.SendMessage("OnUpdate");
        UpdateUI feed = pet.UpdateUI.GetComponent<UpdateUI>();
        Assert.Equal("300/1200", feed.expLbl.text);
        Assert.Equal(0.25f, feed.expBar.sliderValue);
        Assert.Equal("10", feed.cell.m_Count.text);
        feed.SendMessage("OnUpdatePet");
        RunUntil(delegate() { return feed.levelLbl.text == "4"; });
        Assert.Equal("100/1500", feed.expLbl.text);
        Assert.Equal("4", pet.m_PetLevelLabel.text);
        Assert.Equal(1, m_Tips.Count);
    }

    [Fact]
    public void ExpBarIsFullAtTheCapAndWithoutANextStepAndTheListPutsTheDeployedPetFirst()
    {
        EnterHall();
        List<S2CPet> pets = new List<S2CPet> { NewPet(1, 1, 9), NewPet(2, 2, 5), NewPet(3, 3, 9), NewPet(4, 1, 7) };
        Client.PetMgr.PetList = Client.PetMgr.ParseToPetList(pets);
        PetUI pet = BuildPetScreen();
        UpdateUI feed = pet.UpdateUI.GetComponent<UpdateUI>();

        Client.PetMgr.CurEquipItemID = 2;
        pet.SendMessage("OnUpdate");
        Assert.Equal("1500/1500", feed.expLbl.text);
        Assert.Equal(1f, feed.expBar.sliderValue);
        pet.SendMessage("OnCloseUpdate");

        Client.PetMgr.CurEquipItemID = 1;
        pet.SendMessage("OnUpdate");
        Assert.Equal("2700/2700", feed.expLbl.text);
        Assert.Equal(1f, feed.expBar.sliderValue);

        Client.PetMgr.CurEquipItemID = 4;
        ArrayList order = new ArrayList(Client.PetMgr.PetList);
        order.Sort(new PetListCompare());
        List<int> ids = new List<int>();
        foreach (Pet one in order)
        {
            ids.Add(one.PetID);
        }
        Assert.Equal(new List<int> { 4, 3, 1, 2 }, ids);
    }

    [Fact]
    public void SkillIsLockedOnlyOnceChosenAndTheLockCountTurnsRedAtTheLimit()
    {
        EnterHall();
        S2CPet fox = NewPet(1, 1, 3);
        PBPetSkillList group = new PBPetSkillList();
        group.isActivited = true;
        int[] skills = new int[] { 70001, 70002, 0, 0 };
        for (int i = 0; i < skills.Length; i++)
        {
            PBPetSkill skill = new PBPetSkill();
            skill.slot = i;
            skill.skillItemId = skills[i];
            skill.enabled = true;
            group.petSkill.Add(skill);
        }
        fox.petSkillList.Add(group);
        Client.PetMgr.PetList = Client.PetMgr.ParseToPetList(new List<S2CPet> { fox });
        Client.PetMgr.ViewItemID = 1;
        SkillUI skillUI = BuildSkillScreen();
        Assert.True(skillUI.m_petSkillArray[3].gameObject.activeSelf);
        Assert.False(skillUI.m_petSkillArray[4].gameObject.activeSelf);
        Assert.Equal("[" + CItemProto.QuanlityColorString[4] + "]Fire Breath[-]", skillUI.m_petSkillArray[1].SkillName.text);
        Assert.Equal("Open", skillUI.m_petSkillArray[2].OpenLbl.text);
        Assert.True(skillUI.m_petSkillArray[3].isLock.enabled);
        Assert.Equal("Locked [6fff20]0[-]/1", skillUI.m_LockLbl.text);

        skillUI.SendMessage("OnLock");
        Assert.Equal(new List<string> { CDataMgr.GetText(10651) }, m_Tips);
        skillUI.m_petSkillArray[1].SendMessage("OnClick");
        skillUI.SendMessage("OnLock");
        RunUntil(delegate() { return skillUI.m_petSkillArray[1].lockSprite.enabled; });
        Assert.Contains("C2S_PET_SKILL_LOCK (" + NetOpcodes_C2SEnum.C2S_PET_SKILL_LOCK + ") PBInt {\"int_value\":1}", ServerLog());
        Assert.True(Client.PetMgr.FindPet(1).GetActivePetSkillList().petSkill[1].isLocked);
        Assert.Equal("Locked [ff0000]1[-]/1", skillUI.m_LockLbl.text);
        Assert.Single(m_Tips);
    }

    private SkillUI BuildSkillScreen()
    {
        GameObject screen = NewObject("Skill");
        screen.SetActive(false);
        SkillUI skillUI = screen.AddComponent<SkillUI>();
        skillUI.m_LockLbl = Widget<UILabel>(screen, "LockLbl");
        skillUI.lockBtnLbl = Widget<UILabel>(screen, "LockBtnLbl");
        skillUI.GroupNum = Widget<UILabel>(screen, "GroupNum");
        skillUI.Background_1 = Widget<UISlicedSprite>(screen, "Background1");
        skillUI.Background_2 = Widget<UISlicedSprite>(screen, "Background2");
        skillUI.ChangeBtn = Widget<BoxCollider>(screen, "ChangeBtn").gameObject;
        skillUI.m_AvatarParent = Widget<UISprite>(screen, "AvatarParent").gameObject;
        skillUI.m_petSkillArray = new PetSkillCell[6];
        skillUI.m_petSkillCircle = new UISlicedSprite[6];
        skillUI.m_petSkillBackground = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            PetSkillCell cell = Widget<PetSkillCell>(screen, "Skill" + i);
            cell.Slot = i;
            cell.gameObject.AddComponent<BoxCollider>();
            cell.gameObject.AddComponent<UIRadioButton>();
            cell.petSkillTex = Widget<UITexture>(cell.gameObject, "Icon");
            cell.SkillName = Widget<UILabel>(cell.gameObject, "Name");
            cell.OpenLbl = Widget<UILabel>(cell.gameObject, "Open");
            cell.isLock = Widget<UISprite>(cell.gameObject, "Closed");
            cell.lockSprite = Widget<UISprite>(cell.gameObject, "Locked");
            skillUI.m_petSkillArray[i] = cell;
            skillUI.m_petSkillCircle[i] = Widget<UISlicedSprite>(screen, "Circle" + i);
            skillUI.m_petSkillBackground[i] = Widget<UISprite>(screen, "Back" + i).gameObject;
        }
        screen.SetActive(true);
        return skillUI;
    }

    [Fact]
    public void TrainingShowsOddsAndCostFromEveryStackUntilTheTopLevel()
    {
        EnterHall();
        RunUntil(delegate() { return Held(9602) != null; });
        Client.PetMgr.TrainList = new List<PBPetTraining> { Training(1, 1, 500), Training(2, 0, 0), Training(3, 3, 0), Training(4, 0, 0) };
        TrainUI train = BuildTrainScreen();
        Assert.Equal("Lv. 1", train.Level.text);
        Assert.Equal("Attack +2%, Defence +60", train.Explain.text);
        Assert.Equal("50%+[6fff20]5%[-]", train.Success.text);
        Assert.Equal("7", train.cell.m_Count.text);

        train.SendMessage("OnAttr2");
        Assert.Equal("Training raises Defence and Attack.", train.Explain.text);
        Assert.Equal("80%", train.Success.text);
        train.SendMessage("OnAttr3");
        Assert.Equal("Top level reached", train.MaxLbl.text);
        Assert.False(train.UpdateBtn.enable);
        Assert.Equal(string.Empty, train.Success.text);

        train.SendMessage("OnAttr1");
        train.SendMessage("OnUpdate");
        Assert.False(train.UpdateBtn.collider.enabled);
        RunUntil(delegate() { return train.Level.text == "Lv. 2"; });
        Assert.Contains("C2S_PET_TRAIN_UPGRADE (" + NetOpcodes_C2SEnum.C2S_PET_TRAIN_UPGRADE + ") PBInt {\"int_value\":1}", ServerLog());
        Assert.Equal("40%", train.Success.text);
        Assert.Equal("Success", train.GetComponentsInChildren<Crystallbl>(true)[0].GetComponent<UILabel>().text);
    }

    private static PBPetTraining Training(int attr, int level, int percent)
    {
        PBPetTraining training = new PBPetTraining();
        training.dbIndex = attr;
        training.level = level;
        training.currPerc = percent;
        return training;
    }

    private TrainUI BuildTrainScreen()
    {
        GameObject prefabs = NewObject("TrainPrefabs");
        prefabs.SetActive(false);
        GameObject label = Widget<UILabel>(prefabs, "LblUpdate").gameObject;
        label.AddComponent<Crystallbl>();
        GameObject screen = NewObject("TrainUI");
        screen.SetActive(false);
        TrainUI train = screen.AddComponent<TrainUI>();
        train.PrefabLblUpdate = label;
        train.Name = Widget<UILabel>(screen, "Name");
        train.Level = Widget<UILabel>(screen, "Level");
        train.Explain = Widget<UILabel>(screen, "Explain");
        train.Success = Widget<UILabel>(screen, "Success");
        train.cell = Widget<ItemCell>(screen, "Item");
        train.cell.m_Count = Widget<UILabel>(train.cell.gameObject, "Count");
        train.texture = new UITexture[4];
        for (int i = 0; i < 4; i++)
        {
            train.texture[i] = Widget<UITexture>(screen, "Attr" + i);
        }
        train.curTrexture = Widget<UITexture>(screen, "Current");
        train.buttonLbl = Widget<UILabel>(screen, "ButtonLbl");
        train.costLbl = Widget<UILabel>(screen, "CostLbl");
        train.UpdateLbl = Widget<UILabel>(screen, "UpdateLbl");
        train.SuccessLbl = Widget<UILabel>(screen, "SuccessLbl");
        train.MaxLbl = Widget<UILabel>(screen, "MaxLbl");
        train.UpdateBtn = Widget<UIImageButton>(screen, "UpdateBtn");
        train.UpdateBtn.gameObject.AddComponent<BoxCollider>();
        screen.SetActive(true);
        return train;
    }

    [Fact]
    public void WingIsShownOnlyWhenReachedAndChosenAndHiddenAgain()
    {
        EnterHall();
        List<string> nodes = new List<string>();
        Singleton<Client>.Instance.UINodeShow += delegate(string node, bool open) { nodes.Add(node); };
        WingSelectUIController select = BuildWingSelect();
        select.SendMessage("OnShowBtn");

        NewObject("WingEnter").AddComponent<WingEnterNotify>().bOpen = true;
        GameObject.Find("WingEnter").SendMessage("OnClick");
        RunUntil(delegate() { return nodes.Contains("WingUI"); });
        Assert.Equal(2, Client.WingMgr.CurWing.Level);
        select.gameObject.SetActive(false);
        Engine.Tick(0.02f);
        select.gameObject.SetActive(true);
        WingSelectCell[] cells = select.ListParent.GetComponentsInChildren<WingSelectCell>(true);
        Assert.Equal(3, cells.Length);
        Assert.Equal("[e3bf8f]Wing of Noon[-]", cells[1].m_Name.text);
        Assert.Equal("[686868]Wing of Night[-]", cells[2].m_Name.text);
        select.SendMessage("OnShowBtn");
        cells[2].SendMessage("OnClick");
        select.SendMessage("OnShowBtn");
        Assert.Equal(new List<string> { CDataMgr.GetText(7269), CDataMgr.GetText(7302), CDataMgr.GetText(7302) }, m_Tips);
        Assert.DoesNotContain("C2S_WING_HIDE", ServerLog());

        cells[1].SendMessage("OnClick");
        Assert.True(cells[1].m_Selected.activeSelf);
        Assert.Equal("[fff8e7]Wing of Noon[-]", cells[1].m_Name.text);
        select.SendMessage("OnShowBtn");
        RunUntil(delegate() { return !select.gameObject.activeSelf; });
        Assert.Contains("C2S_WING_HIDE (" + NetOpcodes_C2SEnum.C2S_WING_HIDE + ") PBInt {\"int_value\":2}", ServerLog());
        Assert.True(Client.WingMgr.CurWing.bShow);
        Assert.Equal(2, Client.WingMgr.CurWing.DisPlayWing);

        Engine.Tick(0.02f);
        select.gameObject.SetActive(true);
        cells = select.ListParent.GetComponentsInChildren<WingSelectCell>(true);
        Assert.True(cells[1].m_Selected.activeSelf);
        select.SendMessage("OnHideBtn");
        RunUntil(delegate() { return !Client.WingMgr.CurWing.bShow; });
        Assert.Contains("PBInt {\"int_value\":0}", ServerLog());
        Assert.Equal(3, m_Tips.Count);
    }

    [Fact]
    public void GodLightIsCollectedWhileTriesLastAndAVirtueUpgradeWithDiamondsAsksFirst()
    {
        EnterHall();
        GameObject mark = new GameObject("WingMapVirtue");
        mark.AddComponent<WingMapVirtue>().m_Sprite = mark.AddComponent<UISprite>();
        Resources.AddPrefab("Prefab/UI/Wing/WingMapVirtue", mark);
        NewObject("WingEnter").AddComponent<WingEnterNotify>().bOpen = true;
        GameObject.Find("WingEnter").SendMessage("OnClick");
        RunUntil(delegate() { return Client.WingMgr.CurWing.Level == 2; });

        WingLightUIController light = BuildWingLight();
        WingMapVirtue[] lights = light.ParentGo.GetComponentsInChildren<WingMapVirtue>(true);
        Assert.Equal(2, lights.Length);
        Assert.Equal("Tries left: 1", light.Lbl_TimeNum.text);
        Assert.Equal("30", light.Lbl_Light.text);
        lights[0].SendMessage("OnClick");
        RunUntil(delegate() { return light.Lbl_Light.text == "35"; });
        Assert.Contains("C2S_WING_COLLECT_GOD_LIGHT (" + NetOpcodes_C2SEnum.C2S_WING_COLLECT_GOD_LIGHT + ") PBInt {\"int_value\":1}", ServerLog());
        Assert.False(lights[0].gameObject.activeSelf);
        RunUntil(delegate() { return !light.Lbl_TimeNum.gameObject.activeSelf; });
        lights[1].SendMessage("OnClick");
        UIMessageBoxController box = MessageBoxShown();
        Assert.Equal("Buy one more try for 20 red diamonds?", box.Message);
        Assert.Equal(1, Count(ServerLog(), "C2S_WING_COLLECT_GOD_LIGHT ("));
        box.SendMessage("OnClickOK");
        RunUntil(delegate() { return Count(ServerLog(), "C2S_WING_COLLECT_GOD_LIGHT (") == 2; });

        UpgradeVirtueUIController upgrade = BuildVirtueUpgrade();
        WingVirtueCell cell = Widget<WingVirtueCell>(upgrade.gameObject, "Virtue");
        cell.PicSprite = Widget<UISprite>(cell.gameObject, "Pic");
        cell.OutSprite = Widget<UISprite>(cell.gameObject, "Out");
        cell.Lbl_lb = Widget<UILabel>(cell.gameObject, "Name");
        St_Virtue valour = new St_Virtue();
        valour.ID = 1;
        valour.Level = 1;
        valour.GodPoint = 50;
        valour.bBless = true;
        cell.SetData(valour, upgrade.SetData);
        cell.SendMessage("OnClick");
        Assert.Equal("[ffff00]Fair[-]", upgrade.Lbl_SuccessNum.text);
        Assert.Equal("25w", upgrade.Lbl_MoneyCost.text);
        Assert.Equal("God points 50/100", upgrade.Lbl_UpgradeNum.text);
        Assert.True(upgrade.BlessBtn.activeSelf);

        upgrade.SendMessage("OnDymondBtn");
        box = MessageBoxShown();
        Assert.Equal("Upgrade with 20 diamonds and 120k gold?", box.Message);
        Assert.DoesNotContain("C2S_WING_UPGRADE_VIRTUE", ServerLog());
        box.SendMessage("OnClickOK");
        RunUntil(delegate() { return upgrade.Lbl_WingName.text == "Adept"; });
        Assert.Contains("C2SUpgradeVirtue {\"id\":1,\"isUseDiamond\":true}", ServerLog());
        Assert.Equal("12", upgrade.Lbl_WingLightNum.text);
        Assert.Equal("God points 0/200", upgrade.Lbl_UpgradeNum.text);
        Assert.False(upgrade.BlessBtn.activeSelf);
    }

    private WingSelectUIController BuildWingSelect()
    {
        GameObject prefabs = NewObject("WingPrefabs");
        prefabs.SetActive(false);
        GameObject cellPrefab = Widget<UIDragObject>(prefabs, "WingCell").gameObject;
        WingSelectCell cell = cellPrefab.AddComponent<WingSelectCell>();
        cell.m_Name = Widget<UILabel>(cellPrefab, "Name");
        cell.m_Selected = Widget<UISprite>(cellPrefab, "Selected").gameObject;

        GameObject screen = NewObject("WingSelectUI");
        screen.SetActive(false);
        WingSelectUIController select = screen.AddComponent<WingSelectUIController>();
        select.CellPrafab = cellPrefab;
        select.ListParent = Widget<UIGrid>(screen, "List").gameObject;
        screen.SetActive(true);
        return select;
    }

    private WingLightUIController BuildWingLight()
    {
        GameObject screen = NewObject("WingLightUI");
        screen.SetActive(false);
        WingLightUIController light = screen.AddComponent<WingLightUIController>();
        light.MapBack = Widget<UITexture>(screen, "MapBack");
        light.MapBack.material = new Material(Shader.Find("Unlit/Transparent Colored"));
        light.ParentGo = Widget<UISprite>(screen, "Lights").gameObject;
        light.TrebleGo = Widget<UISprite>(screen, "Treble").gameObject;
        light.EffectParent = Widget<UISprite>(screen, "Effects").gameObject;
        light.TargetPos = Widget<UISprite>(screen, "Target").transform;
        light.Lbl_Light = Widget<UILabel>(screen, "Light");
        light.Lbl_Money = Widget<UILabel>(screen, "Money");
        light.Lbl_Dymond = Widget<UILabel>(screen, "Diamond");
        light.Lbl_Cost = Widget<UILabel>(screen, "Cost");
        light.Lbl_TimeNum = Widget<UILabel>(screen, "Tries");
        light.Lbl_Tishi = Widget<UILabel>(screen, "Hint");
        light.RefreshBtn = Widget<UISelectButton>(screen, "Refresh");
        light.speed = 400f;
        screen.SetActive(true);
        return light;
    }

    private UpgradeVirtueUIController BuildVirtueUpgrade()
    {
        GameObject screen = NewObject("UpgradeVirtueUI");
        screen.SetActive(false);
        UpgradeVirtueUIController upgrade = screen.AddComponent<UpgradeVirtueUIController>();
        upgrade.Lbl_WingName = Widget<UILabel>(screen, "WingName");
        upgrade.Lbl_VirtueName = Widget<UILabel>(screen, "VirtueName");
        upgrade.Lbl_Attr_01 = Widget<UILabel>(screen, "Attr1");
        upgrade.Lbl_Attr_02 = Widget<UILabel>(screen, "Attr2");
        upgrade.Lbl_SuccessNum = Widget<UILabel>(screen, "Success");
        upgrade.Lbl_CostNum = Widget<UILabel>(screen, "Cost");
        upgrade.Lbl_MoneyCost = Widget<UILabel>(screen, "MoneyCost");
        upgrade.Lbl_WingLightNum = Widget<UILabel>(screen, "Feathers");
        upgrade.Lbl_UpgradeNum = Widget<UILabel>(screen, "GodPoints");
        upgrade.Lbl_Money = Widget<UILabel>(screen, "Money");
        upgrade.VirtueSp = Widget<UISprite>(screen, "Virtue");
        upgrade.Slider = Widget<UISlider>(screen, "Slider");
        upgrade.BlessBtn = Widget<UISprite>(screen, "BlessBtn").gameObject;
        upgrade.RedBtn = Widget<UISprite>(screen, "RedBtn").gameObject;
        upgrade.BlueBtn = Widget<UISprite>(screen, "BlueBtn").gameObject;
        upgrade.TipParent = Widget<UISprite>(screen, "Tips").gameObject;
        screen.SetActive(true);
        return upgrade;
    }

    private static S2CPet NewPet(int petId, int dbIndex, int level)
    {
        S2CPet pet = new S2CPet();
        pet.petId = petId;
        pet.dbIndex = dbIndex;
        pet.petLevel = level;
        return pet;
    }

    private PetUI BuildPetScreen()
    {
        GameObject screen = NewObject("PetUI");
        screen.SetActive(false);
        PetUI pet = screen.AddComponent<PetUI>();
        pet.m_PetName = Widget<UILabel>(screen, "Name");
        pet.m_PetLevelLabel = Widget<UILabel>(screen, "Level");
        pet.m_StrengthAttr = Widget<UILabel>(screen, "StrengthAttr");
        pet.m_BrainAttr = Widget<UILabel>(screen, "BrainAttr");
        pet.m_StuntAttr = Widget<UILabel>(screen, "StuntAttr");
        pet.m_LifeAttr = Widget<UILabel>(screen, "LifeAttr");
        pet.m_StrengthIntel = Widget<UILabel>(screen, "StrengthIntel");
        pet.m_BrainIntel = Widget<UILabel>(screen, "BrainIntel");
        pet.m_StuntIntel = Widget<UILabel>(screen, "StuntIntel");
        pet.m_LifeIntel = Widget<UILabel>(screen, "LifeIntel");
        pet.m_PetExplain = Widget<UILabel>(screen, "Explain");
        pet.m_LevelLimit = Widget<UILabel>(screen, "LevelLimit");
        pet.m_Quality = Widget<UILabel>(screen, "Quality");
        pet.m_AvatarParent = Widget<UISprite>(screen, "AvatarParent").gameObject;
        pet.m_texture = Widget<UITexture>(screen, "Avatar");
        pet.BattleBtn = Widget<UISprite>(screen, "BattleBtn").gameObject;
        pet.FollowBtn = Widget<UISlicedSprite>(screen, "FollowBtn").gameObject;
        Widget<UILabel>(pet.FollowBtn, "Label");
        pet.UpdateBtn = Widget<UISprite>(screen, "UpdateBtn").gameObject;
        pet.IntelligentBtn = Widget<UISprite>(screen, "IntelligentBtn").gameObject;
        pet.SellBtn = Widget<UISprite>(screen, "SellBtn").gameObject;
        pet.SkillBtn = Widget<UISprite>(screen, "SkillBtn").gameObject;

        GameObject feedScreen = Widget<UISprite>(screen, "UpdateUI").gameObject;
        feedScreen.SetActive(false);
        UpdateUI feed = feedScreen.AddComponent<UpdateUI>();
        feed.petName = Widget<UILabel>(feedScreen, "Name");
        feed.levelLbl = Widget<UILabel>(feedScreen, "Level");
        feed.qualityLbl = Widget<UILabel>(feedScreen, "Quality");
        feed.expBar = Widget<UISlider>(feedScreen, "ExpBar");
        feed.expLbl = Widget<UILabel>(feedScreen, "ExpLbl");
        feed.cell = Widget<ItemCell>(feedScreen, "Food");
        feed.cell.m_Count = Widget<UILabel>(feed.cell.gameObject, "Count");
        feed.m_AvatarParent = Widget<UISprite>(feedScreen, "AvatarParent").gameObject;
        feed.UpdateObj = Widget<UISprite>(feedScreen, "UpdateObj").gameObject;
        pet.PetDetailAvatar = Widget<UISprite>(screen, "PetDetailAvatar").gameObject;
        pet.UpdateUI = feedScreen;
        screen.SetActive(true);
        return pet;
    }
}
