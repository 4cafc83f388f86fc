/*
 * Drives the kingdom war, farm, seed and mine screens against the session's scripted server. Each
 * constructor line pairs a request opcode with the reply it gets. The tests then build the scene
 * objects by hand, setting the fields the components read, and send them the messages the UI would
 * send. OpenKingdomWar must run before BuildWarScene, which waits for the menu buttons and the
 * power info. BuildWarScene fills m_Panels and m_Raid, which MenuButton and the assertions read.
 * The farm, seed and mine tests start from the hall alone and build their own plot, panel and map
 * objects.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The kingdom war: the kingdom map in the hall opens the war scene with the server's kingdoms,
/// union and monster raid; its menu gates the panels by level and by condition; the raid is entered
/// only while it is on and its award taken only when there is one; the union answers the gangs that
/// ask to join; a farm plot is unlocked after a confirmation and harvested only with the stamina it
/// costs.
/// </summary>
[Collection("Game singletons")]
public class GvGTests : GameSession
{
    /// <summary>
    /// A raid in progress: remainTime 125 seconds shows as 00:02:05, and inbreakNum 2 with
    /// monsterNum 6 give the "hold 2 places and 6 more are coming" label.
    /// </summary>
    const string Raid = "{\"remainTime\":125,\"monsterNum\":6,\"inbreakNum\":2,\"killNum\":0}";

    /// <summary>
    /// One member gang (401) and two gangs asking to join (501, 502). The union test refuses 502
    /// and accepts 501, ending with two members and no applications.
    /// </summary>
    const string Union = "{\"id\":7,\"money\":1200,\"prestige\":300,\"unionMember\":[{\"gang_id\":401,\"union_job\":1,\"prestige\":900}],\"unionApply\":["
        + "{\"union_id\":7,\"gang_id\":501,\"gang_name\":\"Red Oars\",\"gang_level\":3,\"gang_prestige\":120,\"server_name\":\"Ironvale\"},"
        + "{\"union_id\":7,\"gang_id\":502,\"gang_name\":\"Salt Hounds\",\"gang_level\":2,\"gang_prestige\":80,\"server_name\":\"Ironvale\"}]}";

    /// <summary>
    /// The enter reply sets stamina to 25, the value the farm test waits for. The player's own
    /// kingdom has king_role_id 0, and the menu test expects the no-king tip for it. The rank reply
    /// carries killNum 4 and the award reply killNum 0. An accept gets two replies: one adds the
    /// member with the gang id the request sent, and one removes the application. A harvest drops
    /// stamina to 5.
    /// </summary>
    public GvGTests() : base(string.Join("\n", new string[]
    {
        "C2S_ENTER:PBLong S2C_STAMINA PBLong {\"long_value\":25}",
        "C2S_KING_ENTER S2C_KING_LAND S2CKingLand {\"allKingdom\":[" + Kingdom(1, "Crownhold", 30001) + "," + Kingdom(2, "Greywater", 0) + "],"
            + "\"roleKingPrestige\":350,\"kingdom\":" + Kingdom(2, "Greywater", 0) + ",\"kingGve\":" + Raid + ",\"union\":" + Union + "}",
        "C2S_KING_POWER_INFO S2C_KING_POWER_INFO S2CKingPowerInfo {\"step\":0}",
        "C2S_KING_GVE_ENTER_SCENE S2C_KING_GVE_ENTER_SCENE PBInt {\"int_value\":501}",
        "C2S_KING_GVE_RANK S2C_KING_GVE_UPDATE S2CKingGveUpdate {\"kingGve\":" + RaidOver(4) + "}",
        "C2S_KING_GVE_GET_AWARD S2C_KING_GVE_UPDATE S2CKingGveUpdate {\"kingGve\":" + RaidOver(0) + "}",
        "C2S_KING_APPLY_UNION_ACCEPT:PBLong S2C_KING_ADD_ACCEPT_UNION S2CAddUnionMember {\"unionMember\":{\"gang_id\":\"$request.long_value\",\"union_job\":4,\"prestige\":0}}",
        "C2S_KING_APPLY_UNION_ACCEPT:PBLong S2C_KING_DEL_ACCEPT_UNION S2CDeleteUnionApply {\"gang_id\":\"$request.long_value\"}",
        "C2S_KING_APPLY_UNION_REFUSE:PBLong S2C_KING_DEL_ACCEPT_UNION S2CDeleteUnionApply {\"gang_id\":\"$request.long_value\"}",
        "C2S_FARM_BUY_LAND:C2SFarm S2C_FARM_BUY_LAND_DATA S2CLandList {}",
        "C2S_FARM_HARVEST:C2SFarm S2C_STAMINA PBLong {\"long_value\":5}",
        "C2S_FARM_SEEDS_LIST S2C_GET_FARM_SEEDS_DATA S2CSeedsList {\"Seeds\":[{\"seedsId\":601,\"seedsNum\":2}]}"
    }))
    {
    }

    /// <summary>
    /// Serialises one kingdom; a king of 0 is how the replies give a kingdom without a king.
    /// </summary>
    static string Kingdom(int id, string name, long king)
    {
        return "{\"id\":" + id + ",\"name\":\"" + name + "\",\"king_role_id\":" + king + ",\"food\":0,\"stone\":0}";
    }

    /// <summary>
    /// A finished raid: remainTime and monsterNum are 0. The award test waits for HasAward() to
    /// turn false once the killNum 0 version arrives.
    /// </summary>
    static string RaidOver(int killed)
    {
        return "{\"remainTime\":0,\"monsterNum\":0,\"inbreakNum\":2,\"killNum\":" + killed + ",\"lastKillerName\":\"Odo\",\"lastKillerServer\":\"Ironvale\"}";
    }

    /// <summary>
    /// Parents a new named object so the components find it by path under the given parent.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Kingdom hall, monster raid and union market, in that order; the tests pair index 0, 1 and 2
    /// with menu buttons 1, 2 and 3.
    /// </summary>
    GameObject[] m_Panels;
    GVEController m_Raid;

    /// <summary>
    /// The kingdom map node of the hall, whose showing asks the server for the kingdom war; the war
    /// scene loads on the reply.
    /// </summary>
    void OpenKingdomWar()
    {
        EnterHall();
        GameObject land = NewObject("GvGLand");
        // The component is added while the object is inactive, so its start-up runs only when the
        // node is shown on the next line, which sends the war request.
        land.SetActive(false);
        land.AddComponent<GvGLandController>();
        land.SetActive(true);
        // The war scene loads only when the server's reply arrives, so the method blocks until the
        // level name changes.
        RunUntil(delegate() { return Application.loadedLevelName == "GvGScene"; });
    }

    /// <summary>
    /// The war scene as its file holds it: the mode menu, its three panels (kingdom hall, monster
    /// raid, union market) and the raid's animation parent; the menu button prefab.
    /// </summary>
    void BuildWarScene()
    {
        GameObject button = new GameObject("GvGSelBtn");
        GvGSelBtn sel = button.AddComponent<GvGSelBtn>();
        sel.nameLabel = Widget<UILabel>(button, "Name");
        sel.icon = Widget<UISprite>(button, "Icon");
        sel.lockObject = Child(button, "Lock");
        // Registered under the path the menu loads its buttons from. MenuButton then finds the
        // copies as GvGMain/fun_1 to fun_3.
        Resources.AddPrefab("Prefab/UI/GVG/Control/GvGSelBtn", button);
        GameObject prefabs = NewObject("Prefabs");
        // The inactive parent keeps the raid animation template from starting as a live object;
        // GVEController gets it as m_AnimationPrefab.
        prefabs.SetActive(false);
        GameObject animation = Child(prefabs, "WaterMonster");
        animation.AddComponent<WaterMonsterAvatar>();

        NewObject("GVE");
        GameObject scene = NewObject("GvGScene");
        // The root stays inactive until every field and panel is set, so GvGSceneController and
        // GvGMain start with their references in place.
        scene.SetActive(false);
        GvGSceneController root = scene.AddComponent<GvGSceneController>();
        GameObject menu = Child(scene, "GvGMain");
        root.m_Main = menu.AddComponent<GvGMain>();
        root.m_Main.tex_bg = Widget<UITexture>(menu, "Background");
        root.m_Main.tex_bg.material = new Material(Shader.Find("Unlit/Transparent Colored"));
        root.m_Main.SupportGo = Child(menu, "Support");

        GameObject kingdom = Child(scene, "KingDom");
        kingdom.AddComponent<OpenGvGUICondition_KingDom>();
        GameObject raid = Child(scene, "GVEUI");
        m_Raid = raid.AddComponent<GVEController>();
        m_Raid.m_attackLabel = Widget<UILabel>(raid, "Attack");
        m_Raid.m_tipsLabel = Widget<UILabel>(raid, "Tips");
        m_Raid.m_attackLabelBG = Child(raid, "AttackBG");
        m_Raid.m_TopTenBtn = Child(raid, "TopTenBtn");
        m_Raid.m_AwardBtn = Child(raid, "AwardBtn");
        m_Raid.GVETopTenPage = Child(raid, "TopTen");
        m_Raid.m_AnimationPrefab = animation;
        m_Raid.m_TimeLabel = Widget<UILabel>(raid, "TimeTitle");
        m_Raid.m_TimeValue = Widget<UILabel>(raid, "Time");
        m_Raid.m_MyAttackLabel = Widget<UILabel>(raid, "MyAttack");
        GVETopTenController topTen = m_Raid.GVETopTenPage.AddComponent<GVETopTenController>();
        topTen.m_tableView = Widget<LKUITableView>(m_Raid.GVETopTenPage, "Table");
        GameObject market = Child(scene, "Market");
        m_Panels = new GameObject[] { kingdom, raid, market };
        root.m_UIs = m_Panels;
        // Every panel starts hidden, so an active panel after a menu click shows that the click
        // opened it.
        foreach (GameObject panel in m_Panels)
        {
            panel.SetActive(false);
        }
        scene.SetActive(true);
        // GvGMain already holds Background and Support, so five children means the three buttons
        // were made.
        RunUntil(delegate() { return menu.transform.childCount == 5 && Client.GVGMgr.kingPowerInfo != null; });
    }

    GvGSelBtn MenuButton(int id)
    {
        // Walks up from the first panel to the scene root, then down to the menu's numbered
        // button.
        return m_Panels[0].transform.parent.Find("GvGMain/fun_" + id).GetComponent<GvGSelBtn>();
    }

    [Fact]
    public void TheKingdomMapOpensTheWarSceneWhoseMenuIsGatedAndWhoseRaidIsEnteredWhileItIsOn()
    {
        OpenKingdomWar();
        // The kingdom reply alone moves the client into the war state and fills GVGMgr with the
        // two kingdoms, the player's kingdom and its prestige.
        Assert.Equal(EClientState.E_CS_GVGScene, Singleton<Client>.Instance.CurrentState);
        Assert.Contains("C2S_KING_ENTER", ServerLog());
        Assert.Contains("C2S_KING_POWER_INFO", ServerLog());
        Assert.Equal("Greywater", Client.GVGMgr.m_MyKingDom.name);
        Assert.Equal(2, Client.GVGMgr.m_AllKingdom.Count);
        Assert.Equal(350, Client.GVGMgr.m_kingPrestige);
        Assert.True(Client.GVGMgr.isEnterGvGSence);

        BuildWarScene();
        Assert.Equal("Kingdom hall", MenuButton(1).nameLabel.text);
        // Button 2 (raid) is unlocked and button 3 (market) is locked. The click below shows the
        // lock also keeps the market panel closed.
        Assert.False(MenuButton(2).lockObject.activeSelf);
        Assert.True(MenuButton(3).lockObject.activeSelf);
        MenuButton(3).SendMessage("OnClick");
        Assert.False(m_Panels[2].activeSelf);
        MenuButton(1).SendMessage("OnClick");
        Assert.False(m_Panels[0].activeSelf);
        // The hall is unlocked but refuses to open on its own condition, leaving exactly one tip.
        Assert.Equal(new List<string> { "The kingdom has no king yet. The hall opens when the contest for the throne begins." }, m_Tips);

        MenuButton(2).SendMessage("OnClick");
        Assert.True(m_Panels[1].activeSelf);
        Assert.Equal("The monsters hold 2 places and 6 more are coming.", m_Raid.m_attackLabel.text);
        Assert.Equal("You drove off 0 monsters", m_Raid.m_MyAttackLabel.text);
        Assert.Equal("00:02:05", m_Raid.m_TimeValue.text);
        Assert.True(m_Raid.m_TopTenBtn.activeSelf);
        Assert.False(m_Raid.m_AwardBtn.activeSelf);
        // Two 0.6 s ticks pass 1.2 s, so the countdown drops one whole second, from 125 to 124
        // (00:02:04).
        Engine.Tick(0.6f);
        Engine.Tick(0.6f);
        Assert.Equal("00:02:04", m_Raid.m_TimeValue.text);

        // While the raid is on, attacking asks the server to enter and loads the battle scene in
        // the PVE state. The tip count stays at one, so no refusal was added.
        m_Raid.SendMessage("OnAttackMonster");
        RunUntil(delegate() { return m_Levels.Contains("PVPScene"); });
        Assert.Contains("C2S_KING_GVE_ENTER_SCENE", ServerLog());
        Assert.Equal(EClientState.E_CS_PVEOne, Singleton<Client>.Instance.CurrentState);
        Assert.Equal(1, Client.CurrentScene.Level);
        Assert.Single(m_Tips);
    }

    [Fact]
    public void TheRaidIsRefusedOnceItIsOverAndItsAwardIsTakenOnlyWhenThereIsOne()
    {
        OpenKingdomWar();
        BuildWarScene();
        MenuButton(2).SendMessage("OnClick");
        // The top-ten button asks for the ranking. Its reply is the finished raid, which puts
        // GVGMgr in the rank state.
        m_Raid.SendMessage("OnGVETopTen");
        RunUntil(delegate() { return Client.GVGMgr.GetKingGVEState() == KingGVEState.KGS_Rank; });
        Assert.Contains("C2S_KING_GVE_RANK", ServerLog());
        Assert.True(m_Raid.GVETopTenPage.activeSelf);
        Assert.Equal("Odo of Ironvale drove off the last monster.", m_Raid.m_attackLabel.text);
        // With remainTime 0 the timer shows nothing, and the label names the last killer instead.
        Assert.Equal(string.Empty, m_Raid.m_TimeValue.text);
        // Once the raid is over an attack gives the return-time tip and sends no enter request, as
        // the final check confirms.
        m_Raid.SendMessage("OnAttackMonster");
        Assert.Equal(new List<string> { "The monsters come at 20:00. Come back then to drive them off." }, m_Tips);

        GVETopTenController topTen = m_Raid.GVETopTenPage.GetComponent<GVETopTenController>();
        // The first award click sends one request. Its reply carries killNum 0, after which
        // HasAward() is false.
        topTen.SendMessage("OnObtainAward");
        RunUntil(delegate() { return !Client.GVGMgr.HasAward(); });
        Assert.Contains("C2S_KING_GVE_GET_AWARD", ServerLog());
        // The second click only adds the no-award tip; the request count stays at one.
        topTen.SendMessage("OnObtainAward");
        Engine.Tick(0.02f);
        Assert.Equal(2, m_Tips.Count);
        Assert.Equal("There is no award to collect yet.", m_Tips[1]);
        Assert.Equal(1, Count(ServerLog(), "C2S_KING_GVE_GET_AWARD"));
        Assert.DoesNotContain("C2S_KING_GVE_ENTER_SCENE", ServerLog());
    }

    GvGAllianceApplyInfoUI[] Applications(GvGAllianceApplyController panel)
    {
        // Only active rows count, so a row the table hides after an answer is left out.
        return panel.m_tableView.GetComponentsInChildren<GvGAllianceApplyInfoUI>(false);
    }

    [Fact]
    public void TheUnionLeaderAnswersTheGangsAskingToJoin()
    {
        OpenKingdomWar();
        BuildWarScene();
        // An inactive template row whose cell identifier is "unionApply"; the panel copies it once
        // per application.
        GameObject prefabs = NewObject("Prefabs");
        prefabs.SetActive(false);
        GameObject row = Child(prefabs, "ApplyCell");
        row.AddComponent<LKUITableViewCell>().identifier = "unionApply";
        GvGAllianceApplyInfoUI info = row.AddComponent<GvGAllianceApplyInfoUI>();
        info.Lbl_GangName = Widget<UILabel>(row, "GangName");
        info.Lbl_ServerName = Widget<UILabel>(row, "ServerName");
        info.Lbl_Level = Widget<UILabel>(row, "Level");
        info.Lbl_Prestige = Widget<UILabel>(row, "Prestige");
        // The panel sits under the war scene root and stays inactive until its prefab and table
        // are set.
        GameObject go = Child(m_Panels[0].transform.parent.gameObject, "AllianceApply");
        go.SetActive(false);
        GvGAllianceApplyController panel = go.AddComponent<GvGAllianceApplyController>();
        panel.m_cellPrefab = row;
        panel.m_tableView = Widget<LKUITableView>(go, "Table");
        go.SetActive(true);

        // Rows follow the reply's order, and gang prestige 120 is shown as text.
        GvGAllianceApplyInfoUI[] rows = Applications(panel);
        Assert.Equal(2, rows.Length);
        Assert.Equal("Red Oars", rows[0].Lbl_GangName.text);
        Assert.Equal("Ironvale", rows[0].Lbl_ServerName.text);
        Assert.Equal("120", rows[0].Lbl_Prestige.text);
        Assert.Equal("Salt Hounds", rows[1].Lbl_GangName.text);

        // Refusing gang 502 sends its id as long_value, removes only that row and adds no member.
        rows[1].SendMessage("OnRefuse");
        RunUntil(delegate() { return Applications(panel).Length == 1; });
        Assert.Contains("C2S_KING_APPLY_UNION_REFUSE (" + NetOpcodes_C2SEnum.C2S_KING_APPLY_UNION_REFUSE + ") PBLong {\"long_value\":502}", ServerLog());
        Assert.Single(Client.GVGMgr.m_MyUnion.unionMember);

        // Accepting gang 501 triggers both accept replies. The gang joins with union_job 4 and its
        // application is removed, leaving the list empty.
        Applications(panel)[0].SendMessage("OnAccept");
        RunUntil(delegate() { return Applications(panel).Length == 0; });
        Assert.Contains("C2S_KING_APPLY_UNION_ACCEPT (" + NetOpcodes_C2SEnum.C2S_KING_APPLY_UNION_ACCEPT + ") PBLong {\"long_value\":501}", ServerLog());
        Assert.Empty(Client.GVGMgr.m_MyUnion.unionApply);
        Assert.Equal(2, Client.GVGMgr.m_MyUnion.unionMember.Count);
        Assert.Equal(501, Client.GVGMgr.m_MyUnion.unionMember[1].gang_id);
        Assert.Equal(4, Client.GVGMgr.m_MyUnion.unionMember[1].union_job);
    }

    /// <summary>
    /// A farm plot as its prefab holds it.
    /// </summary>
    FarmCell BuildPlot()
    {
        GameObject go = NewObject("FarmCell");
        FarmCell cell = go.AddComponent<FarmCell>();
        cell.LandTex = Widget<UITexture>(go, "Land");
        cell.FoodTex = Widget<UITexture>(go, "Food");
        cell.Lbl_Time = Widget<UILabel>(go, "Time");
        cell.Flag = Widget<UISprite>(go, "Flag");
        cell.FlagText = Widget<UILabel>(go, "FlagText");
        cell.Top = Child(go, "Top");
        // The only BoxCollider on the plot, which the harvest check expects to be disabled
        // afterwards.
        Widget<BoxCollider>(go, "Collider");
        return cell;
    }

    [Fact]
    public void AFarmPlotIsUnlockedAfterConfirmingItsCostAndHarvestedOnlyWithEnoughStamina()
    {
        EnterHall();
        // The enter reply gives 25 stamina; the harvest below needs it before it is allowed.
        RunUntil(delegate() { return Client.ClientRole.stamina == 25; });
        FarmCell locked = BuildPlot();
        // The farm and land ids given here reappear as farmId 4 and landId 3 in the buy request.
        locked.SetData(4, 3, null, null);
        locked.RefreshData(0, true, 0, FarmLandState.Lock);
        Assert.True(locked.Flag.gameObject.activeSelf);
        // A locked plot shows its flag and hides the top part.
        Assert.False(locked.Top.activeSelf);

        // Clicking a locked plot only opens the price confirmation; cancelling sends nothing.
        locked.SendMessage("OnCellClick");
        UIMessageBoxController box = MessageBoxShown();
        Assert.Equal("Unlock this land for 500 red diamonds?", box.m_LabelMessage.text);
        box.SendMessage("OnClickCancel");
        Engine.Tick(0.02f);
        Assert.DoesNotContain("C2S_FARM_BUY_LAND", ServerLog());
        locked.SendMessage("OnCellClick");
        // Confirming sends the buy request with seedsId 0, since the locked plot holds no seed.
        MessageBoxShown().SendMessage("OnClickOK");
        RunUntil(delegate() { return ServerLog().Contains("C2S_FARM_BUY_LAND"); });
        Assert.Contains("C2S_FARM_BUY_LAND (" + NetOpcodes_C2SEnum.C2S_FARM_BUY_LAND + ") C2SFarm {\"farmId\":4,\"landId\":3,\"seedsId\":0}", ServerLog());

        FarmCell ripe = BuildPlot();
        ripe.SetData(4, 1, null, null);
        // A plot in the Food state with seed 601 shows its food and sends 601 in the harvest
        // request.
        ripe.RefreshData(601, false, 0, FarmLandState.Food);
        Assert.True(ripe.FoodTex.gameObject.activeSelf);
        ripe.SendMessage("OnCellClick");
        // The harvest reply sets stamina to 5; the plot hides its food and disables its collider
        // so it cannot be harvested twice.
        RunUntil(delegate() { return Client.ClientRole.stamina == 5; });
        Assert.Contains("C2S_FARM_HARVEST (" + NetOpcodes_C2SEnum.C2S_FARM_HARVEST + ") C2SFarm {\"farmId\":4,\"landId\":1,\"seedsId\":601}", ServerLog());
        Assert.False(ripe.FoodTex.gameObject.activeSelf);
        Assert.False(ripe.GetComponentsInChildren<BoxCollider>(true)[0].enabled);

        FarmCell other = BuildPlot();
        other.SetData(4, 2, null, null);
        other.RefreshData(601, false, 0, FarmLandState.Food);
        // With 5 stamina left, a second ripe plot refuses with a tip, keeps its food and sends no
        // request.
        other.SendMessage("OnCellClick");
        Engine.Tick(0.02f);
        Assert.True(other.FoodTex.gameObject.activeSelf);
        Assert.Equal(1, Count(ServerLog(), "C2S_FARM_HARVEST"));
        Assert.Equal(new List<string> { "Not enough stamina." }, m_Tips);
    }

    [Fact]
    public void TheSeedListIsBuiltAgainEachTimeAnEmptyPlotIsClicked()
    {
        EnterHall();
        GameObject seed = NewObject("SeedCell");
        SeedCell seedCell = seed.AddComponent<SeedCell>();
        seedCell.Lbl_Name = Widget<UILabel>(seed, "Name");
        seedCell.Lbl_TiShi = Widget<UILabel>(seed, "TiShi");
        seedCell.Lbl_SeedNum = Widget<UILabel>(seed, "SeedNum");
        seedCell.Lbl_CostNum = Widget<UILabel>(seed, "CostNum");
        seedCell.Money = Widget<UISprite>(seed, "Money");
        // Registered at the path the seed panel loads its rows from.
        Resources.AddPrefab("Prefab/UI/GvG/GvgRes/SeedCell", seed);
        GameObject panel = NewObject("FarmSeed");
        panel.SetActive(false);
        FarmSeedUI seeds = panel.AddComponent<FarmSeedUI>();
        seeds.ParentList = Child(panel, "List");
        FarmCell plot = BuildPlot();
        // This plot gets the seed panel, so clicking the empty plot opens it.
        plot.SetData(4, 2, panel, null);
        plot.RefreshData(0, false, 0, FarmLandState.ActiveForSeed);

        // Two rounds: each click sends a fresh seed-list request. A single row each time shows the
        // list is rebuilt rather than added to. The count 2 from the reply is shown in colour
        // markup.
        for (int sown = 1; sown <= 2; sown++)
        {
            plot.SendMessage("OnCellClick");
            RunUntil(delegate() { return Count(ServerLog(), "C2S_FARM_SEEDS_LIST (") == sown; });
            TakeInReplies("C2S_FARM_SEEDS_LIST");
            SeedCell[] cells = seeds.ParentList.GetComponentsInChildren<SeedCell>(false);
            Assert.Single(cells);
            Assert.Equal("[00ff00]2[-]", cells[0].Lbl_SeedNum.text);
            cells[0].SendMessage("OnClick");
            // After a seed is picked, the sow button closes the panel. The two rounds must end in
            // two sow requests.
            panel.SendMessage("OnSeedBtn");
            Assert.False(panel.activeSelf);
            Engine.Tick(0.02f);
        }
        RunUntil(delegate() { return Count(ServerLog(), "C2S_FARM_SOW_SEEDS (") == 2; });
    }

    [Fact]
    public void TheMineScreenOpensAgainAfterTheTerritoryMapIsReopened()
    {
        EnterHall();
        GameObject map = NewObject("GvgResCollect");
        map.SetActive(false);
        GvgResCollectUI collect = map.AddComponent<GvgResCollectUI>();
        collect.AutionGo = Child(map, "Aution");
        collect.FarmGo = Child(map, "Farm");
        collect.SupportGo = Child(map, "Support");
        collect.m_personPrestige = Widget<UILabel>(map, "Prestige");
        collect.MineGo = Child(map, "Mine");
        GvgMineUI mine = collect.MineGo.AddComponent<GvgMineUI>();
        mine.BackGroud = Widget<UITexture>(collect.MineGo, "Back");
        mine.MineParent = Child(collect.MineGo, "Mines");
        mine.RefreshBtn = Widget<UISelectButton>(collect.MineGo, "Refresh");
        mine.RefreshExBtn = Widget<UISelectButton>(collect.MineGo, "RefreshEx");
        mine.RefreshHg = Child(collect.MineGo, "RefreshHg");
        // The map opens with the mine screen wired in.
        map.SetActive(true);

        collect.MineGo.SetActive(true);
        // Closing and reopening the map hides the mine screen. Opening it again must still leave
        // its background with a material.
        map.SetActive(false);
        map.SetActive(true);
        Assert.False(collect.MineGo.activeSelf);
        collect.MineGo.SetActive(true);
        Assert.NotNull(mine.BackGroud.material);
    }
}
