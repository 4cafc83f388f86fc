/*
 * Exercises stage fights and tower rooms against a scripted server whose replies are listed in
 * Replies. Each test enters the hall through EnterBattleHall, which registers the prefabs the
 * battle code loads, then drives the game through the UI objects it builds itself: ChooseStage
 * opens the stage panel from a flag on a battle map, and when a level loads OnLevelLoaded builds
 * that level's objects into m_Scene or m_Rooms, which the tests wait on. Helpers such as Press,
 * Walk, Fight and Wait advance the engine clock in fixed steps and send the messages NGUI would
 * send, so fights run in game time and Fight gives up after a fixed number of steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using net_protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// Fighting a stage: the stage panel and its gates, the enter-scene reply, the battle level's
/// SceneControl with the player and the monsters of the scene file, the win with its stars, the
/// relives a stage allows.
/// </summary>
[Collection("Game singletons")]
public class BattleTests : GameSession
{
    /// <summary>
    /// Each line pairs a client message with a server message, its type and a JSON body; several
    /// lines can answer the same request, as entering gets the VIP level and an equipped skill, and
    /// creating a room gets the new room, its players and then a ready update.
    /// </summary>
    private const string Replies =
        "C2S_ENTER:PBLong S2C_VIP_LEVEL_UPDATE PBLong {\"long_value\":2}\n" +
        "C2S_ENTER:PBLong S2C_SKILL_EQUIP Skill {\"skill_id\":301,\"level\":1,\"pos\":0}\n" +
        "C2S_SCENE_ENTER_SCENE:PBInt S2C_SCENE_ENTER_SCENE PBInt {\"int_value\":\"$request.int_value\"}\n" +
        "C2S_PLAYER_BATTLE_ATTR S2C_PLAYER_BATTLE_ATTR S2CPlayerBattleAttr {\"player_attr\":{\"life\":1500,\"strength\":60,\"intelligence\":30}}\n" +
        "C2S_SCENE_OUT_SCENE:C2SScenePassed S2C_SCENE_PASSED PBPassSceneInfo {\"scene_id\":\"$request.scene_id\",\"star\":\"$request.star\"}\n" +
        "C2S_SCENE_RELIVE:PBInt S2C_SCENE_RELIVE PBInt {\"int_value\":2}\n" +
        "C2S_ROOOM_LIST:PBInt S2C_ROOOM_LIST S2CRoooms {\"rooms\":[{\"id\":7,\"name\":\"Iron Tower run\",\"players\":" + RoomPlayers + "}]}\n" +
        "C2S_ROOOM_ENTER:PBInt S2C_ROOM_ENTER S2CRooomPlayers {\"players\":" + RoomPlayers + "}\n" +
        "C2S_ROOOM_CREATE:PBInt S2C_CREATE_ROOM PBRooom {\"id\":8,\"name\":\"Ayla's run\"}\n" +
        "C2S_ROOOM_CREATE:PBInt S2C_ROOM_ENTER S2CRooomPlayers {\"players\":" + NewRoomPlayers + "}\n" +
        "C2S_ROOOM_CREATE:PBInt S2C_PLAYER_READY S2CRooomPlayers {\"players\":" + RoomPlayers + "}\n" +
        "C2S_ROOOM_START_GAME S2C_ROOOM_START_GAME S2CRooomStart {\"room_id\":8,\"scene_id\":101,\"players\":" + StartPlayers + "}\n" +
        "C2S_PVE_GAME_SCENE_LOADED:PBInt S2C_PVE_GAME_SCENE_MAIN_AI S2CPveGameSceneMainAi {\"main_ai\":1,\"curr_order\":1}\n" +
        "C2S_PVE_GAME_SCENE_LOADED:PBInt S2C_ROOOM_GAME_BEGIN -\n" +
        "C2S_ROOOM_SCENE_PASSED:PBInt S2C_TOWER_AWARD S2CRooomSceneAward {\"game_end\":1,\"room_award\":[{\"player\":{\"role_id\":10002,\"name\":\"Ayla\",\"level\":12},\"awards\":[{\"type\":1,\"param1\":300,\"param2\":0}]}]}\n" +
        "C2S_ROOOM_KICK_PLAYER:PBLong S2C_KICK_PLAYER PBLong {\"long_value\":\"$request.long_value\"}\n" +
        "C2S_SCENE_ADD_DAY_COUNT:PBInt S2C_DAILY_DATA_RESET S2CDailyDataReset {\"alchemy\":{},\"day_count\":{},\"scene_day_count\":{\"scene_day_count\":[{\"id\":\"$request.int_value\",\"count\":1,\"count2\":1}]}}\n";

    /// <summary>
    /// Ayla is master and not ready; Cole, at state 1, is the ready player the room tests see in
    /// seat 1.
    /// </summary>
    private const string RoomPlayers =
        "[{\"state\":0,\"isMaster\":1,\"player\":{\"role_id\":10002,\"name\":\"Ayla\",\"level\":12}}," +
        "{\"state\":1,\"isMaster\":0,\"player\":{\"role_id\":20001,\"name\":\"Cole\",\"level\":15}}]";

    /// <summary>
    /// The same two players with Cole at state 0: after a room is created the seats first show him
    /// not ready, and the ready update that follows sets his status to 1, which the tower test
    /// waits for.
    /// </summary>
    private const string NewRoomPlayers =
        "[{\"state\":0,\"isMaster\":1,\"player\":{\"role_id\":10002,\"name\":\"Ayla\",\"level\":12}}," +
        "{\"state\":0,\"isMaster\":0,\"player\":{\"role_id\":20001,\"name\":\"Cole\",\"level\":15}}]";

    /// <summary>
    /// Both players ready, each with an occupation, and Cole with his own life, so the started
    /// tower fight has two friendly fighters.
    /// </summary>
    private const string StartPlayers =
        "[{\"state\":1,\"isMaster\":1,\"player\":{\"role_id\":10002,\"name\":\"Ayla\",\"level\":12,\"occupation\":1}}," +
        "{\"state\":1,\"isMaster\":0,\"player\":{\"role_id\":20001,\"name\":\"Cole\",\"level\":15,\"occupation\":1,\"battleAttr\":{\"life\":900}}}]";

    /// <summary>
    /// Set when their levels load and read by the tests; EnterStage clears m_Scene first so a wait
    /// does not see the previous level's scene.
    /// </summary>
    private RoomSceneController m_Rooms;
    private SceneControl m_Scene;

    public BattleTests() : base(Replies)
    {
    }

    /// <summary>
    /// The battle level is left, so nothing of it runs on into the next session.
    /// </summary>
    public override void Dispose()
    {
        Application.LoadLevel("Empty");
        base.Dispose();
    }

    /// <summary>
    /// Only PVPScene and RoomScene get objects built here; every other level is left to the base.
    /// </summary>
    protected override void OnLevelLoaded(string name)
    {
        base.OnLevelLoaded(name);
        if (name == "PVPScene")
        {
            m_Scene = BuildBattleLevel();
        }
        else if (name == "RoomScene")
        {
            m_Rooms = BuildRoomLevel();
        }
    }

    /// <summary>
    /// The stage panel's second tab is hidden until stage 101 is passed; at the end it shows and
    /// carries 151, the id the other tests use for the hero stage.
    /// </summary>
    [Fact]
    public void AStageIsEnteredFoughtAndWonWithItsStars()
    {
        EnterBattleHall();
        SceneUI panel = ChooseStage(101);
        Assert.Equal("Misty Road", panel.m_Title.text);
        Assert.Equal("Clear the road", panel.m_Type.text);
        Assert.False(panel.m_RaidoBtnList[1].activeSelf);

        panel.SendMessage("EnterScene");
        // Life 1500 comes from the battle-attribute reply, so this wait also covers that reply's
        // arrival.
        RunUntil(delegate() { return m_Scene != null && m_Scene.MainObject != null && Client.RoleBattle.Battle.life == 1500; });
        string log = ServerLog();
        // The enter request carries the chosen stage id as its body.
        Assert.Contains("C2S_SCENE_ENTER_SCENE (100350) PBInt {\"int_value\":101}", log);
        Assert.Contains("C2S_PLAYER_BATTLE_ATTR", log);
        Assert.Equal(EClientState.E_CS_PVEOne, Singleton<Client>.Instance.CurrentState);
        Assert.Equal(3, m_Scene.MainObject.ModelId);
        // TotalReLiveCount of 2 is also the 2/2 the relive test starts from.
        Assert.Equal(2, m_Scene.TotalReLiveCount);
        Assert.Equal(1, m_Scene.TotalMonster);
        Assert.Equal("Bandit", new List<ModelGameObject>(m_Scene.EnemyGamObjs.Values)[0].Name);

        StartFight();
        ModelGameObject bandit = new List<ModelGameObject>(m_Scene.EnemyGamObjs.Values)[0];
        ModelGameObject player = m_Scene.MainObject;
        float start = player.GObject.transform.position.x;
        WalkToMonster();
        // The walk toward the bandit has to cover more than 100 units of x, so the bandit starts
        // to the player's right.
        Assert.True(player.GObject.transform.position.x > start + 100f);

        Press("Attackstick", true);
        // Attack is held only until the bandit's life drops under 100, and it must still be alive,
        // so the normal attack hurts it without killing it at once.
        Fight(delegate() { return bandit.CUnderAttack.Life < 100; });
        Press("Attackstick", false);
        Assert.True(bandit.CUnderAttack.Life > 0);
        // The skill is pressed only once the player stands again after the attack.
        Fight(delegate() { return player.CAction.CurrStatus == EPlayerAction.E_STAND; });
        Press("AttackSkill2", true);
        Press("AttackSkill2", false);
        Fight(delegate() { return player.CAction.AnimationTreeState == "skill"; });
        // With precision 1 both values are rounded to one decimal, so the cooldown read must round
        // to 3.0.
        Assert.Equal(3f, GameObject.Find("AttackSkill2").GetComponent<Attackstick>().CoolDown, 1);
        // The skill may already have killed the bandit; only if not does the test finish it off,
        // so both paths reach the same scene-out request.
        if (bandit.CUnderAttack.Life > 0)
        {
            KillMonsters();
        }
        RunUntil(delegate() { return ServerLog().Contains("C2S_SCENE_OUT_SCENE"); });
        // result 1 marks the win; star 3 and the one kill of monster 1001 follow in the same body.
        Assert.Contains("{\"scene_id\":101,\"scene_type\":0,\"result\":1,", ServerLog());
        Assert.Contains(",\"star\":3,\"monsters\":[{\"monster_id\":1001,\"count\":1}]", ServerLog());
        // Passing 101 opens 102 and stores the 3 stars sent.
        RunUntil(delegate() { return Client.BattleMgr.ContainsPassedScene(101); });
        Assert.True(Client.BattleMgr.ContainsOpenedScene(102));
        Assert.Equal(3, Client.BattleMgr.GetScene(101).Star);

        RunUntil(delegate() { return m_Scene.SummaryResultUI != null; });
        SummaryUI summary = m_Scene.SummaryResultUI;
        Assert.Equal("1", summary.KillLabel.text);
        // All three star sprites are on, matching the 3 stars sent.
        Assert.Equal(new string[] { "star_on", "star_on", "star_on" }, Array.ConvertAll(summary.Stars, delegate(UISprite s) { return s.spriteName; }));
        summary.ExitButton.SendMessage("OnClick");
        RunUntil(delegate() { return Application.loadedLevelName == "GameHall"; });
        Assert.Equal(EClientState.E_CS_Hall, Singleton<Client>.Instance.CurrentState);
        // The panel is built again after the return to the hall, and the tab hidden at the start
        // now shows from the stored pass.
        panel = ChooseStage(101);
        Assert.True(panel.m_RaidoBtnList[1].activeSelf);
        Assert.Equal(151, panel.m_RaidoBtnList[1].GetComponent<UIRadioButton>().user_data);
    }

    [Fact]
    public void TheStagePanelGatesByLevelAndCountsHeroAttemptsAndTheirPrice()
    {
        EnterBattleHall();
        SceneUI panel = ChooseStage(102);
        panel.SendMessage("EnterScene");
        // Stage 102 needs level 20, which the player lacks; the panel shows this tip, and the log
        // check below confirms no enter request went out.
        Assert.Equal("You must reach level 20 to enter this stage.", m_Tips[m_Tips.Count - 1]);

        panel = ChooseStage(151);
        // Stage 151's attempts are used up at (3/3), so the buy button shows.
        Assert.Equal("(3/3)", panel.m_Count.text);
        Assert.True(panel.m_BuyScene.activeSelf);
        panel.SendMessage("BuyScene");
        UIMessageBoxController box = MessageBoxShown();
        Assert.Equal("Buy one more attempt for 5 diamonds?", box.Message);
        box.SendMessage("OnClickOK");
        // Confirming sends the add-day-count request; the count reads (1/4) once the daily-data
        // reply for 151 is handled.
        RunUntil(delegate() { return panel.m_Count.text == "(1/4)"; });
        panel.SendMessage("BuyScene");
        box = MessageBoxShown();
        // The second purchase costs 10 after the first cost 5.
        Assert.Equal("Buy one more attempt for 10 diamonds?", box.Message);

        string log = ServerLog();
        // Neither the gated stage nor the bought attempt sent an enter request.
        Assert.Equal(0, Count(log, "C2S_SCENE_ENTER_SCENE ("));
        Assert.Contains("C2S_SCENE_ADD_DAY_COUNT (100210) PBInt {\"int_value\":151}", log);
    }

    [Fact]
    public void AHeroStageNotYetPassedKeepsAutoFightOffForARefiningVip()
    {
        EnterBattleHall();
        SceneUI panel = ChooseStage(151);
        // VIP level 2 arrives with the enter replies and allows refining, yet the auto-fight
        // button stays disabled because 151 has not been passed.
        Assert.True(Client.VipMgr.Vip.CanRefine);
        Assert.False(panel.m_AutoPlayButton.GetComponent<UIImageButton>().enable);
    }

    [Fact]
    public void TheStarsFallWithTheTimeTheFightTakes()
    {
        EnterBattleHall();
        EnterStage(101);
        StartFight();
        // Thirty seconds, run as 60 half-second ticks before the kill, drop the win to 2 stars;
        // the 130 seconds of the second run drop it to 1.
        Wait(30f);
        KillMonsters();
        RunUntil(delegate() { return ServerLog().Contains("\"star\":2"); });
        RunUntil(delegate() { return m_Scene.SummaryResultUI != null; });
        // Back to the hall, so the second run enters the stage afresh.
        m_Scene.SummaryResultUI.ExitButton.SendMessage("OnClick");
        RunUntil(delegate() { return Application.loadedLevelName == "GameHall"; });

        EnterStage(101);
        StartFight();
        Wait(130f);
        KillMonsters();
        RunUntil(delegate() { return ServerLog().Contains("\"star\":1"); });
    }

    [Fact]
    public void ADeadPlayerRelivesAsOftenAsTheStageAllowsThenFails()
    {
        EnterBattleHall();
        EnterStage(101);
        StartFight();
        UIRelive relive = KilledByMonster();
        // Both relives are still available on the first death.
        Assert.Equal("2/2", relive.CountLabel.text);
        Assert.True(relive.ReliveButton.activeSelf);
        relive.ReliveButton.SendMessage("OnClick");
        // The wait ends once CurrReLiveCount reads 2, the value of the relive reply.
        RunUntil(delegate() { return m_Scene.CurrReLiveCount == 2; });
        Assert.Contains("C2S_SCENE_RELIVE (", ServerLog());
        Assert.False(m_Scene.MainObject.IsDead);

        // Eleven seconds of game time pass before the player is left to die again.
        Wait(11f);
        relive = KilledByMonster();
        // After the one relive the dialog shows none left and hides the relive button, so only
        // giving up remains.
        Assert.Equal("0/2", relive.CountLabel.text);
        Assert.False(relive.ReliveButton.activeSelf);
        relive.GiveUpButton.SendMessage("OnClick");
        RunUntil(delegate() { return ServerLog().Contains("C2S_SCENE_OUT_SCENE"); });
        // result 0 marks the loss.
        Assert.Contains("{\"scene_id\":101,\"scene_type\":0,\"result\":0,", ServerLog());
        RunUntil(delegate() { return Application.loadedLevelName == "GameHall"; });
        // Only the first death sent a relive request.
        Assert.Equal(1, Count(ServerLog(), "C2S_SCENE_RELIVE ("));
    }

    [Fact]
    public void AnOpenTowerLeadsToItsRoomsWhereTheMasterKicks()
    {
        EnterBattleHall();
        GameObject map = NewObject("TowerUI");
        // Kept inactive while Back_tex is set, because Unity runs Awake and OnEnable of components
        // added to an inactive object only when it is activated, so TowerUI starts with the
        // texture in place.
        map.SetActive(false);
        TowerUI towers = map.AddComponent<TowerUI>();
        towers.Back_tex = Widget<UITexture>(map, "Back");
        towers.Back_tex.material = new Material(Shader.Find("Unlit/Texture"));
        map.SetActive(true);
        // One frame lets TowerUI build its towers before they are looked up by name.
        Engine.Tick(0.02f);
        Tower iron = map.transform.Find("tower_1").GetComponent<Tower>();
        Assert.Equal("Iron Tower", iron.lbl_name.text);
        Assert.True(iron.gameObject.activeSelf);
        // Only the first tower is open; the second is hidden.
        Assert.False(map.transform.Find("tower_2").gameObject.activeSelf);

        iron.SendMessage("OnClick");
        UIMessageBoxController box = MessageBoxShown();
        Assert.Equal("Enter the tower with a team?", box.Message);
        box.SendMessage("OnClickOK");
        // Confirming loads RoomScene, where OnLevelLoaded builds m_Rooms; the list then holds one
        // item for the one room of the list reply.
        RunUntil(delegate() { return m_Rooms != null && m_Rooms.RoomItemParent.transform.childCount == 1; });
        Assert.Equal(EClientState.E_CS_RoomScene, Singleton<Client>.Instance.CurrentState);
        Assert.Equal(E_PVE_STATE.E_PVE_STATE_TOWER, Client.PveState);
        // The list request asks for tower 1.
        Assert.Contains("C2S_ROOOM_LIST (100333) PBInt {\"int_value\":1}", ServerLog());
        // The room's name is followed by its player count, 2.
        Assert.Equal("Iron Tower run (2)", m_Rooms.RoomItemParent.GetComponentsInChildren<UILabel>(true)[0].text);
        m_Rooms.RoomItemParent.transform.Find("room_7").SendMessage("OnClick");
        // Entering room 7 fills seat 1 with Cole from the enter reply.
        RunUntil(delegate() { return m_Rooms.Room.Seats[1].RoleId == 20001; });
        Assert.Contains("C2S_ROOOM_ENTER (100330) PBInt {\"int_value\":7}", ServerLog());
        Assert.False(m_Rooms.RoomListRoot.activeSelf);
        RoomSeatController[] seats = m_Rooms.Room.Seats;
        Assert.Equal("Ayla", seats[0].UIName.text);
        Assert.True(seats[0].UIMasterImg.gameObject.activeSelf);
        Assert.Equal(20001, seats[1].RoleId);
        Assert.True(seats[1].UIReadyImg.gameObject.activeSelf);

        // Clicking Cole's seat as master kicks him; the reply carries his id and the seat empties.
        seats[1].SendMessage("OnClick");
        RunUntil(delegate() { return seats[1].RoleId == 0; });
        Assert.Contains("C2S_ROOOM_KICK_PLAYER (100332) PBLong {\"long_value\":20001}", ServerLog());
        Assert.False(seats[1].UIName.gameObject.activeSelf);
        // Clicking one's own seat sends no kick, so the count stays at one.
        seats[0].SendMessage("OnClick");
        Assert.Equal(1, Count(ServerLog(), "C2S_ROOOM_KICK_PLAYER ("));
    }

    [Fact]
    public void ATowerRoomMadeFilledAndStartedFightsTheTowerAndShowsItsAward()
    {
        EnterBattleHall();
        // The TowerAward and TowerNumber prefabs are needed only by this test, so they are
        // registered here rather than in BuildBattlePrefabs.
        BuildTowerPrefabs();
        EnterTowerRooms();
        m_Rooms.CreateButton.SendMessage("OnClick");
        // Create sends one request; its three replies leave Cole in seat 1 with status 1.
        RunUntil(delegate() { return m_Rooms.Room.Seats[1].Status == 1; });
        Assert.Contains("C2S_ROOOM_CREATE (100329) PBInt {\"int_value\":1}", ServerLog());
        Assert.Equal("Cole", m_Rooms.Room.Seats[1].UIName.text);
        Assert.True(m_Rooms.Room.Seats[0].UIMasterImg.gameObject.activeSelf);

        m_Rooms.StartButton.SendMessage("OnClick");
        // Starting loads the battle level with both players of the start reply as friendly
        // fighters.
        RunUntil(delegate() { return m_Scene != null && m_Scene.FriendGamObjs.Count == 2; });
        Assert.Contains("C2S_ROOOM_START_GAME (100342)", ServerLog());
        Assert.Equal(EClientState.E_CS_Tower, Singleton<Client>.Instance.CurrentState);
        Assert.Equal(101, Client.CurrentScene.ID);
        // Type 1 marks the tower scene, while the stages of the other tests send scene_type 0.
        Assert.Equal(1, Client.CurrentScene.Type);
        Assert.NotNull(GameObject.Find("UIRoot/Camera").GetComponentInChildren<TowerNumber>());

        StartFight();
        // The start flash leads to the scene-loaded request, whose replies set the main AI and
        // begin the game.
        Assert.Contains("C2S_PVE_GAME_SCENE_LOADED (100304)", ServerLog());
        Assert.True(Client.CurrentScene.IsPveMoreServer);
        // The player walks up only once the monster is Working.
        RunUntil(delegate() { return new List<ModelGameObject>(m_Scene.EnemyGamObjs.Values)[0].Working; });
        WalkToMonster();
        Press("Attackstick", true);
        // Attack is held until the award panel shows, which follows the scene-passed request and
        // its award reply.
        Fight(delegate() { return m_Scene.CenterObj.GetComponentInChildren<TowerAward>() != null; });
        Assert.Contains("C2S_ROOOM_SCENE_PASSED (100341)", ServerLog());
        TowerAward award = m_Scene.CenterObj.GetComponentInChildren<TowerAward>();
        // The name comes wrapped in an NGUI colour code.
        Assert.Equal("[6fff20]Ayla[-]", award.Player1Name.GetComponent<UILabel>().text);
        Assert.Contains("+300", award.Player1AwardExp.GetComponent<UILabel>().text);
        award.exitButton.SendMessage("OnClick");
        // Leaving the award returns to the room level, not the hall.
        RunUntil(delegate() { return Application.loadedLevelName == "RoomScene"; });
    }

    /// <summary>
    /// The tower map's first tower chosen and confirmed: the room scene lists its rooms.
    /// </summary>
    private void EnterTowerRooms()
    {
        // The same steps the tower test takes to reach the room list, without its checks.
        GameObject map = NewObject("TowerUI");
        map.SetActive(false);
        TowerUI towers = map.AddComponent<TowerUI>();
        towers.Back_tex = Widget<UITexture>(map, "Back");
        towers.Back_tex.material = new Material(Shader.Find("Unlit/Texture"));
        map.SetActive(true);
        Engine.Tick(0.02f);
        map.transform.Find("tower_1").SendMessage("OnClick");
        MessageBoxShown().SendMessage("OnClickOK");
        RunUntil(delegate() { return m_Rooms != null && m_Rooms.RoomItemParent.transform.childCount == 1; });
    }

    private void BuildTowerPrefabs()
    {
        ResourcePrefab("Prefab/UI/Tower/TowerAward", delegate(GameObject go)
        {
            TowerAward award = go.AddComponent<TowerAward>();
            award.exitButton = Widget<UISprite>(go, "Exit").gameObject;
            award.Player1Name = Widget<UILabel>(go, "Name1").gameObject;
            award.Player1AwardExp = Widget<UILabel>(go, "Exp1").gameObject;
            award.Player1AwardLable = Widget<UILabel>(go, "Award1").gameObject;
            award.Player2Name = Widget<UILabel>(go, "Name2").gameObject;
            award.Player2AwardExp = Widget<UILabel>(go, "Exp2").gameObject;
            award.Player2AwardLable = Widget<UILabel>(go, "Award2").gameObject;
        });
        ResourcePrefab("Prefab/UI/Tower/TowerNumberFlag", delegate(GameObject go)
        {
            go.AddComponent<TowerNumber>();
            // Number and Anchor children are added to the flag; their components are not kept.
            Widget<UILabel>(go, "Number");
            Widget<UIAnchor>(go, "Anchor");
        });
    }

    private void EnterBattleHall()
    {
        EnterHall();
        NewObject("BackMusic").AddComponent<BackMusic>();
        // Registers every prefab that the stages, fighters and tower map load.
        BuildBattlePrefabs();
    }

    /// <summary>
    /// The battle map opened and the flag of a stage on it clicked: the stage panel opens on its stage.
    /// </summary>
    private SceneUI ChooseStage(int sceneId)
    {
        // The panel is built first because the map is handed its object to open.
        SceneUI panel = BuildSceneUI();
        GameObject map = NewObject("BattleMap");
        // Inactive for the same reason as the tower map: its components start only after every
        // field is set.
        map.SetActive(false);
        GameBattleMap battleMap = map.AddComponent<GameBattleMap>();
        battleMap.m_SceneUI = panel.gameObject;
        battleMap.m_UIPageController = Widget<UIPageController>(map, "Pages");
        battleMap.m_BattlePagePanel = Widget<UIPanel>(map, "PagePanel");
        battleMap.m_PreButton = Child(map, "Pre");
        battleMap.m_NextButton = Child(map, "Next");
        GameObject page = Prefab("BattleUI");
        BattleUI battle = page.AddComponent<BattleUI>();
        battle.m_BattleMap = Widget<UITexture>(page, "Map");
        battle.m_BattleMap.material = new Material(Shader.Find("Unlit/Texture"));
        battle.m_FlagObject = Child(page, "Flags");
        battle.m_AltaOsbj = Widget<UIAtlas>(page, "Atlas").gameObject;
        battle.m_Title = Widget<UILabel>(page, "Title");
        battle.m_BattleAwardCtr = Widget<BattleAwardSubController>(page, "Award");
        battle.m_BattleAwardCtr.StarNumLable = Widget<UILabel>(battle.m_BattleAwardCtr.gameObject, "Stars");
        battle.StarAwardBox = Widget<UISlicedSprite>(page, "Box");
        // The line point is taken from the parent object Prefab made for Point.
        battle.m_BattleMapLinePoint = Widget<UISprite>(Prefab("Point").transform.parent.gameObject, "Point").gameObject;
        battle.m_FlagPrefab = FlagPrefab("Flag");
        battle.m_FlagBossPrefab = FlagPrefab("BossFlag");
        battle.m_FlagHardPrefab = FlagPrefab("HardFlag");
        battleMap.m_BattleUIPrefab = page;
        map.SetActive(true);
        // Two frames pass before the flags are searched.
        Engine.Tick(0.02f);
        Engine.Tick(0.02f);
        // Every flag with the id is clicked, inactive ones too; if none match, nothing is clicked
        // and the panel comes back as built.
        foreach (SceneFlag flag in map.GetComponentsInChildren<SceneFlag>(true))
        {
            if (flag.m_sceneid == sceneId)
            {
                flag.SendMessage("OnClick");
            }
        }
        // One more frame for the click to take effect.
        Engine.Tick(0.02f);
        return panel;
    }

    /// <summary>
    /// Three star children, the flag sprite and a fire child, shared by the plain, boss and hard
    /// flags.
    /// </summary>
    private GameObject FlagPrefab(string name)
    {
        GameObject go = Prefab(name);
        SceneFlag flag = go.AddComponent<SceneFlag>();
        flag.m_Stars = new GameObject[] { Child(go, "Star1"), Child(go, "Star2"), Child(go, "Star3") };
        flag.m_Flag = Widget<UISprite>(go, "Flag");
        flag.m_FireFlag = Child(go, "Fire");
        return go;
    }

    private void EnterStage(int sceneId)
    {
        // Cleared so the wait below is met only by the scene of the level this call loads.
        m_Scene = null;
        ChooseStage(sceneId).SendMessage("EnterScene");
        RunUntil(delegate() { return m_Scene != null && m_Scene.MainObject != null; });
    }

    /// <summary>
    /// The level's opening flash ends: the ready effect plays and the fight begins.
    /// </summary>
    private void StartFight()
    {
        // Sends the message the opening flash ends with, then waits for the scene's begin flag.
        m_Scene.SendMessage("ShowStartFlash");
        RunUntil(delegate() { return m_Scene.m_bBegin; });
    }

    private static void Wait(float seconds)
    {
        // Time passes in half-second ticks; a length that is no multiple of 0.5 rounds up, so
        // Wait(0.7f) runs two ticks, a full second.
        for (float t = 0f; t < seconds; t += 0.5f)
        {
            Engine.Tick(0.5f);
        }
    }

    /// <summary>
    /// A button or the stick of the battle screen pressed or let go, as NGUI's camera tells it.
    /// </summary>
    private static void Press(string name, bool pressed)
    {
        // Sent to the object found by name, so these names must match the ones BuildBattleLevel
        // gives.
        GameObject.Find(name).SendMessage("OnPress", pressed);
    }

    /// <summary>
    /// Runs the fight in short frames until done, for at most three minutes of game time.
    /// </summary>
    private static void Fight(Func<bool> done)
    {
        // 3600 ticks of 0.05 s make the three minutes; done is checked before each tick, so a
        // condition already true costs none.
        for (int i = 0; i < 3600 && !done(); i++)
        {
            Engine.Tick(0.05f);
        }
        // A fight that runs out of time fails here instead of going on with the condition false.
        Assert.True(done());
    }

    /// <summary>
    /// The player walks up to the monsters and holds the attack button until they are all dead.
    /// </summary>
    private void KillMonsters()
    {
        WalkToMonster();
        Press("Attackstick", true);
        // Ends when no enemies remain, with attack held the whole time.
        Fight(delegate() { return m_Scene.EnemyGamObjs.Count == 0; });
        Press("Attackstick", false);
    }

    /// <summary>
    /// The player walks with the stick to a monster's row, then until the monster is within reach.
    /// </summary>
    private void WalkToMonster()
    {
        Transform player = m_Scene.MainObject.GObject.transform;
        Transform monster = new List<ModelGameObject>(m_Scene.EnemyGamObjs.Values)[0].GObject.transform;
        // Uses the first enemy in the dictionary: first vertically until the rows differ by under
        // 10 units, then horizontally until within 100 units, each time dragging 60 units toward
        // it on one axis.
        Walk(new Vector2(0f, monster.position.y < player.position.y ? -60f : 60f), delegate() { return Mathf.Abs(monster.position.y - player.position.y) < 10f; });
        Walk(new Vector2(monster.position.x < player.position.x ? -60f : 60f, 0f), delegate() { return Mathf.Abs(monster.position.x - player.position.x) < 100f; });
    }

    private static void Walk(Vector2 drag, Func<bool> there)
    {
        // The stick is pressed, dragged once and held while Fight ticks, and released only once
        // there holds.
        Press("joystick", true);
        GameObject.Find("joystick").SendMessage("OnDrag", drag);
        Fight(there);
        Press("joystick", false);
    }

    /// <summary>
    /// The player stands by a monster until its blows kill it: the relive dialog opens.
    /// </summary>
    private UIRelive KilledByMonster()
    {
        WalkToMonster();
        // No attack is pressed; the monster's own attacks end it, and the dialog is looked for
        // under CenterObj.
        Fight(delegate() { return m_Scene.CenterObj.GetComponentInChildren<UIRelive>() != null; });
        return m_Scene.CenterObj.GetComponentInChildren<UIRelive>();
    }

    /// <summary>
    /// A prefab as Resources holds it at path, built by build.
    /// </summary>
    private GameObject ResourcePrefab(string path, Action<GameObject> build)
    {
        // The prefab is named by the path's last part, so "Prefab/Monster/Bandit" gives "Bandit".
        // DontDestroyOnLoad on its parent keeps it through level loads such as the battle level
        // and GameHall, and build runs before AddPrefab registers it under the whole path.
        GameObject prefab = Prefab(path.Substring(path.LastIndexOf('/') + 1));
        UnityEngine.Object.DontDestroyOnLoad(prefab.transform.parent.gameObject);
        build(prefab);
        Resources.AddPrefab(path, prefab);
        return prefab;
    }

    private void BuildBattlePrefabs()
    {

        ResourcePrefab("Prefab/Scene/SceneMessage", delegate(GameObject go)
        {
            go.AddComponent<SceneMessage>().MessageLabel = Widget<UILabel>(go, "Label");
        });
        // Player and monster share the fighter components; the bandit adds its start-up and AI
        // controls.
        ResourcePrefab("Prefab/Player/Mage", AddFighterComponents);
        ResourcePrefab("Prefab/Monster/Bandit", delegate(GameObject go)
        {
            AddFighterComponents(go);
            go.AddComponent<InitControl>();
            go.AddComponent<MonsterAIControl>();
        });
        ResourcePrefab("Prefab/Bullets/Bullet", delegate(GameObject go)
        {
            go.AddComponent<EasyMotion2D.SpriteAnimation>();
            go.AddComponent<AudioSource>();
            go.AddComponent<BulletControl>();
        });
        ResourcePrefab("Prefab/TextEffect/Ready", delegate(GameObject go) { go.AddComponent<ReadyEffect>(); });
        ResourcePrefab("Prefab/TextEffect/Fight", delegate(GameObject go) { go.AddComponent<FightUI>(); });
        ResourcePrefab("Prefab/UI/SummaryUI", delegate(GameObject go)
        {
            SummaryUI summary = go.AddComponent<SummaryUI>();
            summary.KillLabel = Widget<UILabel>(go, "Kill");
            summary.Stars = new UISprite[] { Widget<UISprite>(go, "Star1"), Widget<UISprite>(go, "Star2"), Widget<UISprite>(go, "Star3") };
            summary.ExitButton = Widget<UISprite>(go, "Exit").gameObject;
        });
        ResourcePrefab("Prefab/Scene/Relive", delegate(GameObject go)
        {
            UIRelive relive = go.AddComponent<UIRelive>();
            relive.CountLabel = Widget<UILabel>(go, "Count");
            relive.ReliveButton = Widget<UISprite>(go, "Relive").gameObject;
            relive.GiveUpButton = Widget<UISprite>(go, "GiveUp").gameObject;
        });
        ResourcePrefab("Prefab/UI/Tower/Tower", delegate(GameObject go)
        {
            Tower tower = go.AddComponent<Tower>();
            tower.lbl_name = Widget<UILabel>(go, "Name");
            tower.BackSpr = Widget<UISprite>(go, "Back");
        });
    }

    /// <summary>
    /// The room level: the room list and the room with its four seats.
    /// </summary>
    private RoomSceneController BuildRoomLevel()
    {
        GameObject root = new GameObject("Room");
        // Root inactive while its fields are filled, so RoomSceneController's start-up sees them
        // on activation.
        root.SetActive(false);
        RoomSceneController rooms = root.AddComponent<RoomSceneController>();
        rooms.RoomListRoot = Widget<UIAnchor>(root, "RoomList").gameObject;
        rooms.RoomItemParent = Widget<UIGrid>(rooms.RoomListRoot, "Items").gameObject;
        rooms.RoomItemPrefab = Prefab("RoomItem");
        Widget<UILabel>(rooms.RoomItemPrefab, "Name");
        RoomController room = Widget<RoomController>(root, "Seats");
        // The room view starts hidden while the room list shows.
        room.gameObject.SetActive(false);
        room.Seats = new RoomSeatController[4];
        // Four seats indexed 0 to 3; the tests read Seats[0] for the master and Seats[1] for Cole.
        for (int i = 0; i < 4; i++)
        {
            RoomSeatController seat = Widget<RoomSeatController>(room.gameObject, "Seat" + i);
            seat.index = i;
            seat.UIClose = Widget<UISprite>(seat.gameObject, "Close");
            seat.UIName = Widget<UILabel>(seat.gameObject, "Name");
            seat.UILevel = Widget<UILabel>(seat.gameObject, "Level");
            seat.UINobility = Widget<UILabel>(seat.gameObject, "Nobility");
            seat.UIWin = Widget<UILabel>(seat.gameObject, "Win");
            seat.UIVip = Widget<UILabel>(seat.gameObject, "Vip");
            seat.UIPing = Widget<UILabel>(seat.gameObject, "Ping");
            seat.UIImg = Widget<UISprite>(seat.gameObject, "Img");
            seat.UIVipImg = Widget<UISprite>(seat.gameObject, "VipImg");
            seat.UIReadyImg = Widget<UISprite>(seat.gameObject, "Ready");
            seat.UIMasterImg = Widget<UISprite>(seat.gameObject, "Master");
            seat.UIKuangImg = Widget<UISprite>(seat.gameObject, "Kuang");
            room.Seats[i] = seat;
        }
        rooms.Room = room;
        rooms.CreateButton = Widget<UISprite>(rooms.RoomListRoot, "Create").gameObject;
        rooms.StartButton = Widget<UISprite>(room.gameObject, "Start").gameObject;
        root.SetActive(true);
        return rooms;
    }

    /// <summary>
    /// A fighter's components, with the clips its animation holds.
    /// </summary>
    internal static void AddFighterComponents(GameObject go)
    {
        EasyMotion2D.SpriteAnimation animation = go.AddComponent<EasyMotion2D.SpriteAnimation>();
        // Four clips loaded by name from Clips/Fighter in this order; the first test waits for the
        // "skill" state after the skill button.
        animation.animations = Array.ConvertAll(new string[] { "stand", "run", "attack", "skill" }, delegate(string clip)
        {
            return (EasyMotion2D.SpriteAnimationClip)Resources.Load("Clips/Fighter/" + clip);
        });
        go.AddComponent<AudioSource>();
        go.AddComponent<ActionControl>();
        go.AddComponent<MoveControl>();
        go.AddComponent<AttackControl>();
        go.AddComponent<ComAttackControl>();
        go.AddComponent<SkillControl>();
        go.AddComponent<UnderAttackControl>();
        go.AddComponent<BufferControl>();
    }

    /// <summary>
    /// The root objects of the battle level, as its scene file holds them.
    /// </summary>
    internal static SceneControl BuildBattleLevel()
    {
        // Names matter here: Press and the tower test find joystick, Attackstick, AttackSkill2 and
        // UIRoot/Camera by name.
        GameObject camera2D = new GameObject("Camera2D");
        camera2D.AddComponent<Camera>();
        camera2D.AddComponent<EasyMotion2D.Camera2D>();
        camera2D.AddComponent<ScreenShake>();
        new GameObject("Players");
        GameObject uiRoot = new GameObject("UIRoot");
        GameObject uiCamera = new GameObject("Camera");
        uiCamera.transform.parent = uiRoot.transform;
        uiCamera.AddComponent<Camera>();
        GameObject center = Widget<UIAnchor>(uiCamera, "Center").gameObject;
        Widget<Joystick>(uiCamera, "joystick");
        Widget<Attackstick>(uiCamera, "Attackstick");
        // AttackSkill0 to AttackSkill3; the tests press AttackSkill2.
        for (int i = 0; i < 4; i++)
        {
            Widget<Attackstick>(uiCamera, "AttackSkill" + i);
        }

        GameObject main = new GameObject("MainControl");
        // MainControl stays inactive until every SceneControl field is set.
        main.SetActive(false);
        main.AddComponent<TotalDamageControl>();
        SceneControl scene = main.AddComponent<SceneControl>();
        scene.CenterObj = center;
        scene.LeftBottom = Widget<UIAnchor>(uiCamera, "LeftBottom").gameObject;
        scene.m_Camera2D = camera2D.GetComponent<EasyMotion2D.Camera2D>();
        scene.mCamera2D = camera2D.GetComponent<Camera>();
        scene.mUICamera = uiCamera.GetComponent<Camera>();
        scene.UIRPlayerPanel = Widget<UIPlayerPanel>(uiCamera, "RightPanel");
        UIPlayerInfo roleInfo = Widget<UIPlayerInfo>(uiCamera, "RoleInfo");
        roleInfo.HeadImg = Widget<UISprite>(roleInfo.gameObject, "Head");
        roleInfo.ChaImg = Widget<UISprite>(roleInfo.gameObject, "Cha");
        roleInfo.NameLabel = Widget<UILabel>(roleInfo.gameObject, "Name");
        roleInfo.LifeSlider = Widget<UISlider>(roleInfo.gameObject, "Life");
        roleInfo.ExpSlider = Widget<UISlider>(roleInfo.gameObject, "Exp");
        scene.UIRoleInfo = roleInfo;
        scene.scenePlayEffect = Widget<ScenePlayEffect>(uiCamera, "PlayEffect");
        scene.CombEffect = Widget<ComboEffect>(uiCamera, "Combo");
        scene.GoEffect = Widget<GoEffect>(uiCamera, "Go");
        scene.DamageEffect = Widget<DamageEffect>(uiCamera, "Damage");
        scene.addMoneyEffect = Widget<AddMoneyEffect>(uiCamera, "Money");
        GameObject names = new GameObject("PlayerNamePrefab");
        // The holder is inactive so the name template does not show; its PlayerName child becomes
        // NamePrefab.
        names.SetActive(false);
        DisplayName name = Widget<DisplayName>(names, "PlayerName");
        name.NameLabel = Widget<UILabel>(name.gameObject, "Label");
        scene.NamePrefab = name.gameObject;
        main.SetActive(true);
        return scene;
    }

    private SceneUI BuildSceneUI()
    {
        GameObject screen = NewObject("SceneUI");
        // Built inactive and returned as it is; the map is given it as m_SceneUI.
        screen.SetActive(false);
        SceneUI panel = screen.AddComponent<SceneUI>();
        panel.m_Title = Widget<UILabel>(screen, "Title");
        panel.m_Desc = Widget<UILabel>(screen, "Desc");
        panel.m_Type = Widget<UILabel>(screen, "Type");
        panel.m_AutoPlay = Widget<UILabel>(screen, "AutoPlayLabel");
        panel.m_Enter = Widget<UILabel>(screen, "EnterLabel");
        panel.m_Buy = Widget<UILabel>(screen, "BuyLabel");
        panel.m_Count = Widget<UILabel>(screen, "Count");
        panel.m_Item = Widget<UIGrid>(screen, "Items").gameObject;
        panel.m_AutoPlayButton = Widget<UIImageButton>(screen, "AutoPlay").gameObject;
        panel.m_EnterButton = Widget<UISprite>(screen, "Enter").gameObject;
        panel.m_BuyScene = Widget<UISprite>(screen, "Buy").gameObject;
        GameObject tabs = Widget<UIGrid>(screen, "Tabs").gameObject;
        // Two tabs that report to the panel's screen; the first test checks that the second shows
        // only after its stage is passed.
        panel.m_RaidoBtnList = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            UIRadioButton tab = Widget<UIRadioButton>(tabs, "Tab" + i);
            tab.Receiver = screen;
            panel.m_RaidoBtnList[i] = tab.gameObject;
        }
        return panel;
    }
}
