/*
 * Tests of the arena and the cross-server tournament against a scripted server. Each test class
 * hands its base session a newline-joined script of replies, builds the scene objects a level
 * would hold, then drives the UI by SendMessage and waits on client state, the server log and
 * labels. ArenaSession builds the arena hall and room, reached from the help screen, and the fight
 * prefabs. PvsSession adds the tournament entry, its scene with the final bracket page, and the
 * leave replies every tournament script ends with. Scene roots are wired while inactive, then
 * switched on and ticked, so components start with their fields set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// A session in the arena scene: the hall with its room list and the room with its seats.
/// </summary>
public abstract class ArenaSession : GameSession
{
    /// <summary>
    /// Role id of the played role; seats, ready and unready replies and fight player lists use it,
    /// or the same 10002 written out, to mark the client's own seat.
    /// </summary>
    protected const long Me = 10002;

    protected ArenaSession(string replies) : base(replies)
    {
    }

    /// <summary>
    /// One room entry of a room list as JSON, with level and state fixed at 1; Room(7, "Duel at
    /// dawn", 2, 1) is a two-seat room holding one player, which the hall row shows as 1/2. The
    /// name is pasted in as is, so it must hold no quote or backslash.
    /// </summary>
    protected static string Room(int id, string name, int size, int players)
    {
        return "{\"id\":" + id + ",\"name\":\"" + name + "\",\"level\":1,\"size\":" + size + ",\"playerCount\":" + players + ",\"state\":1}";
    }

    /// <summary>
    /// One seat entry as JSON: the flags go out as 0 or 1 under the keys isMaster and isReday, life
    /// is 0, and the player is level 20 with occupation 2. Seat(0, 20001, "Odo", true, true) is a
    /// master already ready in seat 0. Fight scripts later swap the occupation by string replace,
    /// so that key and value must keep this exact text.
    /// </summary>
    protected static string Seat(int seat, long roleId, string name, bool master, bool ready)
    {
        return "{\"seat\":" + seat + ",\"isMaster\":" + (master ? 1 : 0) + ",\"isReday\":" + (ready ? 1 : 0) + ",\"life\":0,\"maxLife\":0,"
            + "\"player\":{\"role_id\":" + roleId + ",\"name\":\"" + name + "\",\"level\":20,\"occupation\":2}}";
    }

    /// <summary>
    /// Set by BuildArenaScene; the tests reach the hall, the room and the ready button only through
    /// these fields.
    /// </summary>
    protected PVPHall m_Hall;
    protected PVPRoom m_Room;
    protected PVPReady m_Ready;

    /// <summary>
    /// The arena level as its scene file holds it: the hall on show, the room hidden, the room row and
    /// seat prefabs kept under an inactive holder.
    /// </summary>
    protected void BuildArenaScene()
    {
        // The help screen's arena entry starts the move to the PVPUI level; once it has loaded,
        // the client must be in the arena UI state before any arena object is built.
        OpenArenaFromHelp();
        RunUntil(delegate() { return Application.loadedLevelName == "PVPUI"; });
        Assert.Equal(EClientState.E_CS_PVPUI, Singleton<Client>.Instance.CurrentState);
        // Holder for the room row and seat templates, switched off first so the templates under it
        // never start on their own and serve only as prefabs.
        GameObject prefabs = NewObject("Prefabs");
        prefabs.SetActive(false);
        // Room row template: the hall's grid gets one copy per listed room, and the tests read
        // these labels back from those copies.
        GameObject row = Child(prefabs, "RoomItem");
        row.AddComponent<UIDragObject>();
        PVPRoomItem item = row.AddComponent<PVPRoomItem>();
        item.m_IDLabel = Widget<UILabel>(row, "ID");
        item.m_NameLabel = Widget<UILabel>(row, "Name");
        item.m_LimitLabel = Widget<UILabel>(row, "Limit");
        item.m_StateLabel = Widget<UILabel>(row, "State");
        item.m_NumLabel = Widget<UILabel>(row, "Num");
        item.m_Back = Widget<UISprite>(row, "Back");
        // Seat template with its master, ready and empty marks; the room makes one copy per seat,
        // which SeatOf then returns.
        GameObject seat = Child(prefabs, "Seat");
        PVPRoomPlayer player = seat.AddComponent<PVPRoomPlayer>();
        player.m_SpriteRole = Widget<UISprite>(seat, "Role");
        player.NameLabel = Widget<UILabel>(seat, "Name");
        player.LevelLabel = Widget<UILabel>(seat, "Level");
        player.MasterMark = Child(seat, "Master");
        player.ReadyMark = Child(seat, "Ready");
        player.EmptyMark = Child(seat, "Empty");
        // The ping label sits on its own PVPPing child; the first test compares its text with the
        // client's netPing.
        Widget<PVPPing>(seat, "Ping").m_Label = Widget<UILabel>(seat, "PingLabel");

        // Scene root stays inactive while hall and room are wired, so nothing on it runs before
        // its fields are set.
        GameObject scene = NewObject("PvPUI");
        scene.SetActive(false);
        PVPUIController ui = scene.AddComponent<PVPUIController>();
        GameObject hallGo = Child(scene, "PVPHall");
        m_Hall = hallGo.AddComponent<PVPHall>();
        GameObject roomGo = Child(scene, "PVPRoom");
        // The room starts hidden and the hall shown, as the tests expect until a row is clicked.
        roomGo.SetActive(false);
        m_Room = roomGo.AddComponent<PVPRoom>();
        ui.m_Hall = m_Hall;
        ui.m_Room = m_Room;

        // The hall gets the row template and the grid for its copies; the tests count the grid's
        // children to know a list has been shown.
        m_Hall.m_RoomPrefab = row;
        m_Hall.m_UIGrid = Widget<UIGrid>(hallGo, "Grid");
        m_Hall.pvpRoom = m_Room;
        m_Hall.m_RoleName = Widget<UILabel>(hallGo, "RoleName");
        m_Hall.m_RoleLevel = Widget<UILabel>(hallGo, "RoleLevel");
        m_Hall.m_RoleNobility = Widget<UILabel>(hallGo, "Nobility");
        m_Hall.m_RoleWinCount = Widget<UILabel>(hallGo, "WinCount");
        m_Hall.m_RolePKCount = Widget<UILabel>(hallGo, "PKCount");
        m_Hall.m_RoleSprite = Widget<UISprite>(hallGo, "RoleSprite");
        m_Hall.VipAddNumBtn = Child(hallGo, "AddNum");
        m_Hall.PvpZSZZBtn = Widget<UIImageButton>(hallGo, "ZSZZ").gameObject;
        m_Hall.PvpPracticeBtn = Child(hallGo, "Practice");
        m_Hall.Lbl_RoomTitle = Widget<UILabel>(hallGo, "RoomTitle");

        // Back and Create start hidden; the room also holds the hall object, which the tests see
        // hidden while in a room and shown again after quitting.
        m_Room.m_PvpBack = Child(scene, "Back");
        m_Room.m_PvpBack.SetActive(false);
        m_Room.m_PvpHall = hallGo;
        m_Room.m_PvpRoleInfo = Child(scene, "RoleInfo");
        m_Room.m_PvpCreate = Child(scene, "Create");
        m_Room.m_PvpCreate.SetActive(false);
        m_Room.m_PlayerPrefab = seat;
        m_Room.m_RoomName = Widget<UILabel>(roomGo, "RoomName");
        // The ready button's label is shared with the room, so both write the one label the tests
        // read: Stand by for a readied guest, Start for the master.
        GameObject readyBtn = Child(roomGo, "ReadyBtn");
        m_Ready = readyBtn.AddComponent<PVPReady>();
        m_Ready.m_Ready = Widget<UILabel>(readyBtn, "Label");
        m_Room.m_PvpReady = m_Ready.m_Ready;
        // The quit button carries PVPQuit; the first test finds it under the room by the name
        // QuitBtn.
        Child(roomGo, "QuitBtn").AddComponent<PVPQuit>();
        m_Room.kakaoFriCon = Child(roomGo, "Friends");
        // Activating now runs the components' start-up with every field in place; the one tick
        // lets the first frame run.
        scene.SetActive(true);
        Engine.Tick(0.02f);
    }

    /// <summary>
    /// The hall's help screen with its arena entry chosen on the third tab.
    /// </summary>
    private void OpenArenaFromHelp()
    {
        // The help prefabs must be registered before the panel below is switched on.
        AddHelpPrefabs();

        // Panel wired while inactive, then switched on and ticked once so it builds its tabs.
        GameObject panel = NewObject("HelpPanel");
        panel.SetActive(false);
        HelpUIControlerNew help = panel.AddComponent<HelpUIControlerNew>();
        help.HelpTabParent = Widget<UISprite>(panel, "Tabs").gameObject;
        help.MainPageParent = Widget<UISprite>(Widget<UISprite>(panel, "Page").gameObject, "MainPage").gameObject;
        panel.SetActive(true);
        Engine.Tick(0.02f);
        // The third active tab, index 2, is clicked; the tick after it fills the main page, whose
        // first cell must be the arena entry or the assert ends the test before any click.
        help.HelpTabParent.GetComponentsInChildren<RadioPveRankBtn>(false)[2].SendMessage("OnClick");
        Engine.Tick(0.02f);
        HelpInfoCellNew arena = help.MainPageParent.GetComponentsInChildren<HelpInfoCellNew>(false)[0];
        Assert.Equal("Arena", arena.NameLabel.text);
        // Clicking the entry begins the level change that BuildArenaScene waits for.
        arena.SendMessage("OnBtnClick");
    }

    /// <summary>
    /// The fighter, its bullet, the scene message and the arena result screen as Resources holds them.
    /// </summary>
    protected void BuildFightPrefabs()
    {
        // Each fight prefab is built under a parent that DontDestroyOnLoad keeps across the load
        // into the fight level, then registered under the Resources path the game loads it by.
        GameObject mage = Prefab("Mage");
        UnityEngine.Object.DontDestroyOnLoad(mage.transform.parent.gameObject);
        BattleTests.AddFighterComponents(mage);
        Resources.AddPrefab("Prefab/Player/Mage", mage);
        GameObject bullet = Prefab("Bullet");
        UnityEngine.Object.DontDestroyOnLoad(bullet.transform.parent.gameObject);
        bullet.AddComponent<EasyMotion2D.SpriteAnimation>();
        bullet.AddComponent<AudioSource>();
        bullet.AddComponent<BulletControl>();
        Resources.AddPrefab("Prefab/Bullets/Bullet", bullet);
        GameObject message = Prefab("SceneMessage");
        UnityEngine.Object.DontDestroyOnLoad(message.transform.parent.gameObject);
        message.AddComponent<SceneMessage>().MessageLabel = Widget<UILabel>(message, "Label");
        Resources.AddPrefab("Prefab/Scene/SceneMessage", message);
        GameObject fight = Prefab("Fight");
        UnityEngine.Object.DontDestroyOnLoad(fight.transform.parent.gameObject);
        fight.AddComponent<FightUI>();
        Resources.AddPrefab("Prefab/TextEffect/Fight", fight);
        // Result screen: win, lose and gain roots with four reward labels; the fight tests read
        // WinRoot and the Prestige and Medal labels, and the solo fight clicks ExitButton.
        GameObject summary = Prefab("PVPSummarys");
        UnityEngine.Object.DontDestroyOnLoad(summary.transform.parent.gameObject);
        PVPSummary result = summary.AddComponent<PVPSummary>();
        result.WinRoot = Child(summary, "Win");
        result.LoseRoot = Child(summary, "Lose");
        result.GainRoot = Child(summary, "Gain");
        result.PrestigeLabel = Widget<UILabel>(result.GainRoot, "Prestige");
        result.HonorLabel = Widget<UILabel>(result.GainRoot, "Honor");
        result.PointLabel = Widget<UILabel>(result.GainRoot, "Point");
        result.MedalLabel = Widget<UILabel>(result.GainRoot, "Medal");
        result.ExitButton = Widget<UISprite>(summary, "Exit").gameObject;
        Resources.AddPrefab("Prefab/UI/PVPSummarys", summary);
    }

    /// <summary>
    /// Indexes Client.Pvp.Players with the seat number; in these tests seat 1 is the role after
    /// joining.
    /// </summary>
    protected PVPRoomPlayer SeatOf(int seat)
    {
        return Client.Pvp.Players[seat];
    }

    /// <summary>
    /// Frames of a millisecond each, so the room's ping timer does not come round while waiting.
    /// </summary>
    protected static void Await(Func<bool> done)
    {
        // The second test joins, readies and unreadies with it, then lets one 1 s tick send the
        // ping the script answers.
        RunUntil(done, 0.001f);
    }
}

/// <summary>
/// The arena scene: the hall lists the rooms, a room is joined from the list and its seats follow
/// the server's room messages; the ready button readies a guest and lets the master start only a
/// full and ready room; extra fights are bought at a price that grows with the fights bought.
/// </summary>
[Collection("Game singletons")]
public class PvpTests : ArenaSession
{

    /// <summary>
    /// Scripted replies, one per line: the client message, with a body type after a colon where one
    /// is named, then the reply message, its body type and its JSON body. Several lines under one
    /// client message are replies to it in order: unreadying gets the unready echo, then the
    /// master's exit naming the role master, then a room with Cara alone in seat 0. A ping is
    /// answered with Cara's ready, and starting the game with Cara's exit.
    /// </summary>
    public PvpTests() : base(string.Join("\n", new string[]
    {
        "C2S_ENTER:PBLong S2C_ENTER S2CEnterResp {\"result\":0,\"data\":{\"role_attr\":{\"role_id\":\"$request.long_value\",\"name\":\"Ayla\",\"level\":12,\"occupation\":1},"
            + "\"battle_attr\":{\"life\":1200},\"pvp_count\":5,\"arena_count\":3,\"pvp_info\":{\"win_count\":7,\"lose_count\":2}}}",
        "C2S_ENTER:PBLong S2C_VIP_LEVEL_UPDATE PBLong {\"long_value\":9}",
        "C2S_ENTER:PBLong S2C_DAILY_DATA_RESET S2CDailyDataReset {\"alchemy\":{\"max_count\":0,\"use_count\":0,\"money\":0},\"day_count\":{\"day_count\":[{\"type\":8,\"count\":116}]},\"scene_day_count\":{}}",
        "C2S_ROOM_LIST S2C_PVP_ROOM_LIST S2CPvpRoomList {\"index\":0,\"room_type\":\"$request.room_type\",\"rooms\":[" + Room(7, "Duel at dawn", 2, 1) + "," + Room(9, "Four winds", 4, 3) + "]}",
        "C2S_ROOM_ENTER_ROOM:C2SRoomEnter S2C_PVP_ROOM_PLAYERS S2CRoomPlayers {\"players\":[" + Seat(0, 20001, "Odo", true, true) + "," + Seat(1, Me, "Ayla", false, false) + "]}",
        "C2S_ROOM_PLAYER_READY S2C_PVP_PLAYER_READY PBLong {\"long_value\":" + Me + "}",
        "C2S_ROOM_PLAYER_UNREADY S2C_PVP_PLAYER_UNREADY PBLong {\"long_value\":" + Me + "}",
        "C2S_ROOM_PLAYER_UNREADY S2C_PVP_ROOM_OUTED S2CPvpRoomOuted {\"role_id\":20001,\"master_id\":" + Me + "}",
        "C2S_ROOM_PLAYER_UNREADY S2C_PVP_ROOM_PLAYERS S2CRoomPlayers {\"players\":[" + Seat(0, 20003, "Cara", false, false) + "]}",
        "C2S_PLAYER_PING_TIME:PBInt S2C_PVP_PLAYER_READY PBLong {\"long_value\":20003}",
        "C2S_ROOM_START_GAME S2C_PVP_ROOM_OUTED S2CPvpRoomOuted {\"role_id\":20003,\"master_id\":" + Me + "}",
        "C2S_ROOM_OUT_ROOM S2C_PVP_ROOM_OUTED S2CPvpRoomOuted {\"role_id\":" + Me + ",\"master_id\":20001}",
        "C2S_PVP_ADD_DAYCOUNT S2C_DAY_COUNT_UPDATE PBDayCount {\"type\":8,\"count\":120}",
        "C2S_PVP_ADD_DAYCOUNT S2C_PVP_COUNT PBInt {\"int_value\":6}"
    }))
    {
    }

    [Fact]
    public void AGuestJoinsARoomFromTheHallListGetsReadyAndLeavesBackToTheHall()
    {
        EnterHall();
        BuildArenaScene();
        // Hall labels come from the enter reply: 7 wins and 2 losses, 5 fights left, and an arena
        // count of 3.
        Assert.Equal("Ayla", m_Hall.m_RoleName.text);
        Assert.Equal("Wins 7 / Losses 2", m_Hall.m_RoleWinCount.text);
        Assert.Equal("Fights left today: 5", m_Hall.m_RolePKCount.text);
        Assert.Equal(3, Client.Pvp.ArenaCount);
        // The list reply holds two rooms, so two rows under the grid mean it has been shown; the
        // logged request asks for index 0 and room type 0.
        RunUntil(delegate() { return m_Hall.m_UIGrid.transform.childCount == 2; });
        Assert.Contains("C2S_ROOM_LIST (900006) C2SRoomList {\"index\":0,\"room_type\":0}", ServerLog());
        PVPRoomItem[] rows = m_Hall.m_UIGrid.GetComponentsInChildren<PVPRoomItem>(false);
        // Row 0 is room 7 with 1 of 2 players; row 1, room 9, is checked only for its state label.
        Assert.Equal("7", rows[0].m_IDLabel.text);
        Assert.Equal("Duel at dawn", rows[0].m_NameLabel.text);
        Assert.Equal("1/2", rows[0].m_NumLabel.text);
        Assert.Equal("Open to all", rows[0].m_LimitLabel.text);
        Assert.Equal("Waiting", rows[1].m_StateLabel.text);

        // Clicking row 0 asks to enter room 7; the reply puts Odo, master and ready, in seat 0 and
        // the role, not ready, in seat 1.
        rows[0].SendMessage("OnClick");
        RunUntil(delegate() { return m_Room.gameObject.activeSelf; });
        // Game time of entry; the ping section below counts four seconds from it.
        float entered = Time.time;
        Assert.Contains("C2S_ROOM_ENTER_ROOM (900004) C2SRoomEnter {\"room_id\":7,\"room_type\":0}", ServerLog());
        Assert.False(m_Hall.gameObject.activeSelf);
        Assert.Equal("Room7", m_Room.m_RoomName.text);
        Assert.Equal(2, Client.Pvp.Players.Count);
        Assert.Equal("Odo", SeatOf(0).NameLabel.text);
        Assert.True(SeatOf(0).MasterMark.activeSelf);
        Assert.Equal("Ayla", SeatOf(1).NameLabel.text);
        Assert.False(SeatOf(1).ReadyMark.activeSelf);
        Assert.False(Client.Pvp.IsMaster);

        // As a guest the button sends the ready request; its echo for the role's id marks seat 1
        // ready, the label turns to Stand by, and no start request goes out.
        m_Ready.SendMessage("OnClick");
        RunUntil(delegate() { return Client.Pvp.IsReady; });
        Assert.True(SeatOf(1).ReadyMark.activeSelf);
        Assert.Equal("Stand by", m_Ready.m_Ready.text);
        Assert.DoesNotContain("C2S_ROOM_START_GAME", ServerLog());

        // Half-second ticks until four seconds have passed since entering; by then two pings and
        // two room broadcasts must have gone out, and the role's seat shows netPing in ms.
        while (Time.time - entered < 4f)
        {
            Engine.Tick(0.5f);
        }
        RunUntil(delegate() { return Count(ServerLog(), "C2S_PLAYER_PING_TIME") == 2; });
        Assert.Equal(2, Count(ServerLog(), "C2S_ROOM_BROADCAST"));
        Assert.Equal(Singleton<Client>.Instance.netPing + "ms", SeatOf(1).GetComponentInChildren<PVPPing>().m_Label.text);

        // Quitting brings back the hall with the seat list emptied; the hall then asks for the
        // room list again, the third request of the test, and no tip may have been shown along the
        // way.
        m_Room.transform.Find("QuitBtn").SendMessage("OnClick");
        RunUntil(delegate() { return m_Hall.gameObject.activeSelf; });
        Assert.False(m_Room.gameObject.activeSelf);
        Assert.Empty(Client.Pvp.Players);
        RunUntil(delegate() { return Count(ServerLog(), "C2S_ROOM_LIST") == 3; });
        Assert.Empty(m_Tips);
    }

    [Fact]
    public void TheMasterStartsOnlyAFullRoomWhoseSeatsAreAllReady()
    {
        EnterHall();
        BuildArenaScene();
        RunUntil(delegate() { return m_Hall.m_UIGrid.transform.childCount == 2; });
        m_Hall.m_UIGrid.GetComponentsInChildren<PVPRoomItem>(false)[0].SendMessage("OnClick");
        Await(delegate() { return m_Room.gameObject.activeSelf; });
        // Ready, then unready: the three replies to unready bring the echo, Odo's exit naming the
        // role master, and a room with Cara alone in seat 0. Await keeps each frame at 1 ms so no
        // ping goes out meanwhile.
        m_Ready.SendMessage("OnClick");
        Await(delegate() { return Client.Pvp.IsReady; });
        m_Ready.SendMessage("OnClick");
        Await(delegate() { return SeatOf(0).m_Attr != null && SeatOf(0).m_Attr.name == "Cara"; });
        // Master now and moved to seat 1, the role sees Start on the button.
        Assert.True(Client.Pvp.IsMaster);
        Assert.True(SeatOf(1).MasterMark.activeSelf);
        Assert.Equal("Start", m_Ready.m_Ready.text);

        // Cara is not ready, so Start only adds a tip and sends nothing.
        m_Ready.SendMessage("OnClick");
        Assert.Equal(new List<string> { "Every player must be ready before the fight can start." }, m_Tips);

        // One 1 s tick lets the room's ping timer fire; the script answers that ping with Cara's
        // ready.
        Engine.Tick(1f);
        RunUntil(delegate() { return SeatOf(0).m_bReady; });
        // With every seat ready, Start sends the start request, answered by Cara leaving, so seat
        // 0 shows its empty mark.
        m_Ready.SendMessage("OnClick");
        RunUntil(delegate() { return SeatOf(0).m_Attr == null; });
        Assert.Contains("C2S_ROOM_START_GAME", ServerLog());
        Assert.True(SeatOf(0).EmptyMark.activeSelf);

        // Start on a room with an empty seat adds the second tip and sends nothing; the counts
        // confirm one start request and the single ready from earlier.
        m_Ready.SendMessage("OnClick");
        Engine.Tick(0.02f);
        Assert.Equal("Every seat must be taken before the fight can start.", m_Tips[1]);
        Assert.Equal(1, Count(ServerLog(), "C2S_ROOM_START_GAME"));
        Assert.Equal(1, Count(ServerLog(), "C2S_ROOM_PLAYER_READY"));
    }

    [Fact]
    public void AnExtraFightCostsFiveMoreEveryThreeBoughtUpToTwoHundred()
    {
        EnterHall();
        // The daily reset reports 116 under type 8, which the client files as the bought-fight
        // count; it must arrive before the scene is built.
        RunUntil(delegate() { return Client.QueryDayCountByType(DayCountEnum.DC_PVP_COUNT_BUY) == 116; });
        BuildArenaScene();
        Assert.True(m_Hall.VipAddNumBtn.activeSelf);

        // At 116 bought the box asks 195 diamonds; confirming sends the add request, answered with
        // the count set to 120 and 6 fights left.
        m_Hall.SendMessage("AddPvpCount");
        UIMessageBoxController box = MessageBoxShown();
        Assert.Equal("Buy one more fight for 195 diamonds?", box.m_LabelMessage.text);
        box.SendMessage("OnClickOK");
        RunUntil(delegate() { return Client.Pvp.PvpCount == 6; });
        Assert.Contains("C2S_PVP_ADD_DAYCOUNT", ServerLog());
        Assert.Equal("Fights left today: 6", m_Hall.m_RolePKCount.text);
        Assert.Equal(120, Client.QueryDayCountByType(DayCountEnum.DC_PVP_COUNT_BUY));

        // At 120 bought the price has reached 200; cancelling sends nothing, so the log keeps a
        // single add request.
        Engine.Tick(0.02f);
        m_Hall.SendMessage("AddPvpCount");
        box = MessageBoxShown();
        Assert.Equal("Buy one more fight for 200 diamonds?", box.m_LabelMessage.text);
        box.SendMessage("OnClickCancel");
        Engine.Tick(0.02f);
        Assert.Equal(1, Count(ServerLog(), "C2S_PVP_ADD_DAYCOUNT"));
    }
}

/// <summary>
/// A room fight: the guest readies, the master starts and the server's start loads the fight
/// with the room's players in seat order; the server's time-up asks for the fight's summary and
/// its end shows the result with what it brought.
/// </summary>
[Collection("Game singletons")]
public class PvpFightTests : ArenaSession
{
    /// <summary>
    /// Battle level built by OnLevelLoaded when the fight level loads; null until then, which the
    /// test's wait checks first.
    /// </summary>
    private SceneControl m_Scene;

    /// <summary>
    /// Room fight script: readying is answered by the ready echo and then the game start, whose
    /// players list seat 1 before seat 0 with occupation switched to 1. Loading the game is
    /// answered by a 90 begin and a bodiless time end, and the time-up summary by a win with its
    /// rewards.
    /// </summary>
    public PvpFightTests() : base(string.Join("\n", new string[]
    {
        "C2S_ROOM_LIST S2C_PVP_ROOM_LIST S2CPvpRoomList {\"index\":0,\"room_type\":0,\"rooms\":[" + Room(7, "Duel at dawn", 2, 1) + "]}",
        "C2S_ROOM_ENTER_ROOM:C2SRoomEnter S2C_PVP_ROOM_PLAYERS S2CRoomPlayers {\"players\":[" + Seat(0, 20001, "Odo", true, true) + "," + Seat(1, Me, "Ayla", false, false) + "]}",
        "C2S_ROOM_PLAYER_READY S2C_PVP_PLAYER_READY PBLong {\"long_value\":" + Me + "}",
        "C2S_ROOM_PLAYER_READY S2C_PVP_ROOM_START_GAME WORLDS2CEnterPvpRoom {\"roomType\":1,\"scene\":101,\"isUnionFight\":false,\"players\":{\"players\":["
            + Seat(1, Me, "Ayla", false, true).Replace("\"occupation\":2", "\"occupation\":1") + "," + Seat(0, 20001, "Odo", true, true).Replace("\"occupation\":2", "\"occupation\":1") + "]}}",
        "C2S_ROOM_GAME_LOAD S2C_PVP_GAME_BEGIN PBInt {\"int_value\":90}",
        "C2S_ROOM_GAME_LOAD S2C_PVP_TIME_END -",
        "C2S_ROOM_PVP_TIMEUP_SUMMARY S2C_PVP_GAME_END S2CPvpGameEnd {\"win_type\":1,\"prestige\":12,\"honor\":30,\"point\":5,\"medal\":1}"
    }))
    {
    }

    /// <summary>
    /// Leaves the fight level by loading Empty, then runs the base teardown.
    /// </summary>
    public override void Dispose()
    {
        Application.LoadLevel("Empty");
        base.Dispose();
    }

    /// <summary>
    /// Keeps the base handling, then builds the battle level's objects when PvPScene loads.
    /// </summary>
    protected override void OnLevelLoaded(string name)
    {
        base.OnLevelLoaded(name);
        if (name == "PvPScene")
        {
            m_Scene = BattleTests.BuildBattleLevel();
        }
    }

    [Fact]
    public void TheServersStartLoadsTheRoomFightWhoseEndShowsTheSummary()
    {
        EnterHall();
        // The music object and fight prefabs must exist before the fight level loads; the arena
        // scene comes last because building it waits for the PVPUI level.
        NewObject("BackMusic").AddComponent<BackMusic>();
        BuildFightPrefabs();
        BuildArenaScene();
        RunUntil(delegate() { return m_Hall.m_UIGrid.transform.childCount == 1; });
        m_Hall.m_UIGrid.GetComponentsInChildren<PVPRoomItem>(false)[0].SendMessage("OnClick");
        Await(delegate() { return m_Room.gameObject.activeSelf; });
        // Readying alone carries the fight through: the start, load and time-up replies follow
        // without further input until the summary shows.
        m_Ready.SendMessage("OnClick");
        RunUntil(delegate() { return m_Scene != null && m_Scene.PVPSummaryUI != null && m_Scene.PVPSummaryUI.gameObject.activeSelf; });
        Assert.Equal(EClientState.E_CS_PVP, Singleton<Client>.Instance.CurrentState);
        Assert.Equal(2, Client.CurrentScene.Type);
        // The start listed the role's seat 1 before Odo's seat 0, yet the player list is 20001
        // then the role, in seat order.
        Assert.Equal(new long[] { 20001, Me }, Client.PlayerList.ConvertAll(delegate(net_protocol.PlayerAttr p) { return p.role_id; }).ToArray());
        Assert.Contains("C2S_ROOM_PVP_TIMEUP_SUMMARY", ServerLog());
        PVPSummary summary = m_Scene.PVPSummaryUI;
        // win_type 1 shows the win root, and rewards carry a plus sign: prestige 12 as +12, medal
        // 1 as +1.
        Assert.True(summary.WinRoot.activeSelf);
        Assert.Equal("+12", summary.PrestigeLabel.text);
        Assert.Equal("+1", summary.MedalLabel.text);
    }
}

/// <summary>
/// A session that enters the cross-server tournament and leaves its rooms and the tournament.
/// </summary>
public abstract class PvsSession : ArenaSession
{
    /// <summary>
    /// The points stage, with the role in a two against two waiting room.
    /// </summary>
    protected const string PointsStage =
        "C2S_WORLDWAR_ENTER S2C_ENTER_PV_STRIDE_INTEGRAL WorldS2CScoreUIData {\"worldwar_attr\":{\"war_area_id\":1,\"score\":1280,\"score_game_winner_streak\":3,"
        + "\"playerAttr\":{\"role_id\":10002,\"name\":\"Ayla\",\"level\":12,\"occupation\":1,\"server_name\":\"Ironvale\"}},\"score_rank\":{\"self_index\":5}}\n"
        + "C2S_WORLDWAR_ENTER S2C_ENTER_PVS_INTERGRAL_ROOM PBInt {\"int_value\":2}";

    /// <summary>
    /// Appends three leave replies to every tournament script: match cancel, ranking ready cancel
    /// and quit, each answered with a bodiless reply.
    /// </summary>
    protected PvsSession(string replies) : base(string.Join("\n", new string[]
    {
        replies,
        "C2S_WORLDWAR_SCOREGAME_MATCH_CANCEL S2C_QUIT_PVS_INTEGRAL_ROOM -",
        "C2S_WORLDWAR_RANKINGGAME_READY_CANCEL S2C_QUIT_PVS_RANK_ROOM -",
        "C2S_WORLDWAR_QUIT S2C_QUIT_PV_STRIDE -"
    }))
    {
    }

    /// <summary>
    /// Makes a bare GameObject under parent, with no component; the tournament builders use it for
    /// holders, pages and marks.
    /// </summary>
    protected static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Set by BuildTournamentScene: the waiting room and its leave button.
    /// </summary>
    protected PvSRoomController m_Room;
    protected PvStrideNotify m_Leave;

    /// <summary>
    /// The tournament button of the hall.
    /// </summary>
    protected void EnterTournament()
    {
        // Enters the hall, then clicks a tournament button with its open flag set; the script's
        // C2S_WORLDWAR_ENTER replies decide which stage and level follow.
        EnterHall();
        GameObject button = NewObject("PvStrideBtn");
        button.AddComponent<PvStrideNotify>().bOpen = true;
        button.SendMessage("OnClick");
    }

    /// <summary>
    /// The tournament level as its scene file holds it: the waiting room panel with its leave
    /// button, hidden; the room seat prefab.
    /// </summary>
    protected void BuildTournamentScene()
    {
        // Seat prefab built as a plain object, not through Prefab, then registered; the room makes
        // one copy per seat it shows.
        GameObject seat = new GameObject("PvsRoomSeat");
        PvsRoomSeatController controller = seat.AddComponent<PvsRoomSeatController>();
        controller.RoleTex = Widget<UITexture>(seat, "Role");
        controller.infoPanel = Child(seat, "Info");
        controller.Lbl_Area = Widget<UILabel>(controller.infoPanel, "Area");
        controller.Lbl_Name = Widget<UILabel>(controller.infoPanel, "Name");
        controller.Lbl_KillNum = Widget<UILabel>(controller.infoPanel, "KillNum");
        controller.Lbl_Integral = Widget<UILabel>(controller.infoPanel, "Integral");
        controller.Lbl_Level = Widget<UILabel>(controller.infoPanel, "Level");
        Resources.AddPrefab("Prefab/UI/Pvstride/PvsRoomSeat", seat);

        GameObject scene = NewObject("PvPStrideServer");
        // Root inactive while wiring, as in the arena scene; the room under it starts hidden too.
        scene.SetActive(false);
        PvStrideUIController root = scene.AddComponent<PvStrideUIController>();
        root.m_Room = Child(scene, "PvsRoom");
        root.m_Room.SetActive(false);
        m_Room = root.m_Room.AddComponent<PvSRoomController>();
        // Labels set by name through reflection: each name must be a public instance field of
        // PvSRoomController, since GetField returns null otherwise and SetValue then throws.
        foreach (string name in new string[] { "Lbl_RoomTitle", "Lbl_RankBlance", "Lbl_RankRule", "Lbl_RankTime", "Lbl_RankTimeTitle", "Lbl_IntegralTime", "Lbl_IntegralTimeNum", "Lbl_IntegralTimeTitle", "Lbl_Tishi" })
        {
            typeof(PvSRoomController).GetField(name).SetValue(m_Room, Widget<UILabel>(root.m_Room, name));
        }
        // The leave button's PvStrideNotify is what the tests click to leave a room.
        m_Leave = Child(root.m_Room, "LeaveBtn").AddComponent<PvStrideNotify>();
        // Pages in the order NoBattle, Integral, Rank, Final, all switched off; the tests expect
        // the stage's page to be switched on, such as Integral at the points stage.
        root.m_Pages = new GameObject[] { Child(scene, "NoBattle"), Child(scene, "Integral"), Child(scene, "Rank"), BuildFinalPage(scene) };
        foreach (GameObject page in root.m_Pages)
        {
            page.SetActive(false);
        }
        scene.SetActive(true);
        Engine.Tick(0.02f);
    }

    /// <summary>
    /// The tournament's replies with a fight in them: the tournament level loads and runs until the
    /// fight's start takes the client on, unless that start came in the same frame and the fight
    /// level loads at once.
    /// </summary>
    protected void EnterTournamentFight()
    {
        // Waits for either level; if the fight start came in the same frame as the entry, the
        // tournament level need not be seen and there is no scene to build.
        RunUntil(delegate() { return Application.loadedLevelName == "PvPStrideServer" || Application.loadedLevelName == "PvPScene"; });
        if (Application.loadedLevelName == "PvPStrideServer")
        {
            BuildTournamentScene();
        }
    }

    /// <summary>
    /// Final page controller, set by BuildFinalPage, which BuildTournamentScene always calls.
    /// </summary>
    protected PvsFinalBattleUIController m_Final;

    /// <summary>
    /// The final bracket page with its node prefabs: player plates, paths and round flags.
    /// </summary>
    private GameObject BuildFinalPage(GameObject scene)
    {
        // Bracket node prefabs registered under the paths the final page loads them from: a plate
        // with server and name, a path with its light, and a flag.
        GameObject plate = Prefab("PvsRolelblInfo");
        PvsRoleLblInfoCell cell = plate.AddComponent<PvsRoleLblInfoCell>();
        cell.Lbl_Server = Widget<UILabel>(plate, "Server");
        cell.Lbl_Name = Widget<UILabel>(plate, "Name");
        Resources.AddPrefab("Prefab/UI/Pvstride/PvsRolelblInfo", plate);
        GameObject path = Prefab("PvsRankPath");
        PvsRankBattPath line = path.AddComponent<PvsRankBattPath>();
        line.m_Path = Widget<UISprite>(path, "Path");
        line.m_Light = Widget<UISprite>(path, "Light").gameObject;
        Resources.AddPrefab("Prefab/UI/Pvstride/PvsRankPath", path);
        GameObject flag = Prefab("PvsRankFlag");
        // Result unused: the call only gives the flag prefab its Flag sprite child.
        Widget<UISprite>(flag, "Flag");
        Resources.AddPrefab("Prefab/UI/Pvstride/PvsRankFlag", flag);

        // The page returned becomes the fourth of the root's pages.
        GameObject page = Child(scene, "Final");
        m_Final = page.AddComponent<PvsFinalBattleUIController>();
        m_Final.PageContent = Child(page, "Content");
        m_Final.Lbl_Tishi = Widget<UILabel>(page, "Tishi");
        m_Final.Lbl_Time = Widget<UILabel>(page, "Time");
        m_Final.BeginBtn = Widget<UIImageButton>(page, "Begin");
        m_Final.Support = Child(page, "Support");
        // Support list under its own child; the cell prefab gets Name, Server and Count labels,
        // and the test reads the grid's first active label.
        PvsSupportUI support = Child(m_Final.Support, "List").AddComponent<PvsSupportUI>();
        support.cellParent = Widget<UIGrid>(support.gameObject, "Grid").gameObject;
        support.cellPrefab = Prefab("SupportCell");
        Widget<UILabel>(support.cellPrefab, "Name");
        Widget<UILabel>(support.cellPrefab, "Server");
        Widget<UILabel>(support.cellPrefab, "Count");
        return page;
    }
}

/// <summary>
/// The final stage of the tournament: its page shows the bracket with the players still in it,
/// and the support list is fetched by the page's support button.
/// </summary>
[Collection("Game singletons")]
public class PvsFinalTests : PvsSession
{
    /// <summary>
    /// Final stage script: state 3, a 90 s countdown, the role against Odo, and four finalists in
    /// groups 1 to 4 with Bryn's status 0 and the rest 1; the support request is answered with one
    /// supporter.
    /// </summary>
    public PvsFinalTests() : base(string.Join("\n", new string[]
    {
        "C2S_WORLDWAR_ENTER S2C_ENTER_PV_STRIDE_RANK_BATTLE WorldS2CRankingUIData {\"state\":3,\"countdown\":90,\"curr_order\":4,\"ranking_game_group\":1,"
            + "\"player_attr\":" + Player(10002, "Ayla", "Ironvale") + ",\"oppo_attr\":" + Player(20001, "Odo", "Stonecrest") + ",\"score_rank\":{\"self_index\":1},\"worldwar_attr\":["
            + Finalist(1, 1, 10002, "Ayla", "Ironvale") + "," + Finalist(2, 1, 20001, "Odo", "Stonecrest") + "," + Finalist(3, 0, 20002, "Bryn", "Stonecrest") + "," + Finalist(4, 1, 20004, "Dax", "Deepwater") + "]}",
        "C2S_WORLDWAR_SUPPORT_INFO S2C_PVS_SUPPORT PBSupportData {\"support\":[{\"support_role_id\":30001,\"support_name\":\"Fenn\",\"server_name\":\"Ironvale\",\"support_num\":3}]}"
    }))
    {
    }

    /// <summary>
    /// Player attributes JSON at level 30, occupation 1, with the server name.
    /// </summary>
    static string Player(long roleId, string name, string server)
    {
        return "{\"role_id\":" + roleId + ",\"name\":\"" + name + "\",\"level\":30,\"occupation\":1,\"server_name\":\"" + server + "\"}";
    }

    /// <summary>
    /// One bracket entry at order 4 and position 1 with the given group and status; its other
    /// numbers are zero.
    /// </summary>
    static string Finalist(int group, int status, long roleId, string name, string server)
    {
        return "{\"war_area_id\":1,\"score\":0,\"score_game_winner_streak\":0,\"ranking_game_group\":" + group + ",\"ranking_game_position\":1,\"ranking_game_order\":4,"
            + "\"ranking_game_status\":" + status + ",\"ranking_game_win\":0,\"ranking_game_fail\":0,\"playerAttr\":" + Player(roleId, name, server) + "}";
    }

    [Fact]
    public void TheFinalPageShowsTheBracketAndFetchesTheSupportList()
    {
        EnterTournament();
        // Once the tournament level loads, the final-stage reply must have set the final battle
        // state.
        RunUntil(delegate() { return Application.loadedLevelName == "PvPStrideServer"; });
        Assert.Equal(PVS_State.Pvs_FinalBattle, Client.PvStrideMgr.CurPvsState);
        BuildTournamentScene();
        // Eight children under the content mean the bracket is drawn; the plates read Ayla, Odo,
        // Bryn, Dax, the role's name green and the opponent's red.
        RunUntil(delegate() { return m_Final.PageContent.transform.childCount == 8; });
        Assert.True(m_Final.gameObject.activeSelf);
        Assert.False(m_Room.gameObject.activeSelf);
        PvsRoleLblInfoCell[] plates = m_Final.PageContent.GetComponentsInChildren<PvsRoleLblInfoCell>(true);
        Assert.Equal(new string[] { "Ayla", "Odo", "Bryn", "Dax" }, Array.ConvertAll(plates, delegate(PvsRoleLblInfoCell c) { return c.Lbl_Name.text; }));
        Assert.Equal(Color.green, plates[0].Lbl_Name.color);
        Assert.Equal(Color.red, plates[1].Lbl_Name.color);
        // Path_5 is lit and Path_7 hidden; the begin button shows and the 90 s countdown reads
        // 00:01:30.
        Assert.True(m_Final.PageContent.transform.Find("Path_5").GetComponent<PvsRankBattPath>().m_Light.activeSelf);
        Assert.False(m_Final.PageContent.transform.Find("Path_7").gameObject.activeSelf);
        Assert.True(m_Final.BeginBtn.gameObject.activeSelf);
        Assert.Equal("00:01:30", m_Final.Lbl_Time.text);

        // The support button sends the support request and shows the list, with the supporter's
        // name as its first label.
        m_Final.SendMessage("OnSupportBtn");
        RunUntil(delegate() { return m_Final.Support.activeSelf; });
        Assert.Contains("C2S_WORLDWAR_SUPPORT_INFO", ServerLog());
        Assert.Equal("Fenn", m_Final.Support.GetComponentInChildren<UIGrid>().GetComponentsInChildren<UILabel>(false)[0].text);
    }
}

/// <summary>
/// The cross-server tournament: the hall's button enters it, the points stage opens its scene with
/// the waiting room the role is in, cancelling the match leaves the room and quitting leaves the
/// tournament for the hall.
/// </summary>
[Collection("Game singletons")]
public class PvsTests : PvsSession
{
    /// <summary>
    /// Points stage only: the room reply's int 2 puts the role in a two against two waiting room.
    /// </summary>
    public PvsTests() : base(PointsStage)
    {
    }

    [Fact]
    public void ThePointsStageShowsTheWaitingRoomWhichTheRoleLeavesBeforeLeavingTheTournament()
    {
        EnterTournament();
        RunUntil(delegate() { return Application.loadedLevelName == "PvPStrideServer"; });
        // Entering sends C2S_WORLDWAR_ENTER; the points-stage reply sets the tournament state and
        // the integral stage.
        Assert.Contains("C2S_WORLDWAR_ENTER (900003)", ServerLog());
        Assert.Equal(EClientState.E_CS_PVPStride, Singleton<Client>.Instance.CurrentState);
        Assert.Equal(PVS_State.Pvs_IntegralBattle, Client.PvStrideMgr.CurPvsState);

        BuildTournamentScene();
        // Four seats: seat 0 is the role, showing server, name, the streak of 3 as kill number and
        // the score 1280; seat 3, with nobody known, shows ???.
        RunUntil(delegate() { return m_Room.gameObject.activeSelf; });
        Assert.Equal(PvS_Type.PvS_PvsTwo, Client.PvStrideMgr.CurPvsType);
        Assert.True(m_Room.transform.parent.Find("Integral").gameObject.activeSelf);
        Assert.False(m_Final.gameObject.activeSelf);
        Assert.Equal("Points match", m_Room.Lbl_RoomTitle.text);
        Assert.False(m_Room.Lbl_RankTime.gameObject.activeSelf);
        PvsRoomSeatController[] seats = m_Room.GetComponentsInChildren<PvsRoomSeatController>(false);
        Assert.Equal(4, seats.Length);
        Assert.True(seats[0].bSelf);
        Assert.Equal("Ironvale", seats[0].Lbl_Area.text);
        Assert.Equal("Ayla", seats[0].Lbl_Name.text);
        Assert.Equal("3", seats[0].Lbl_KillNum.text);
        Assert.Equal("1280", seats[0].Lbl_Integral.text);
        Assert.Equal("???", seats[3].Lbl_Name.text);
        // The match timer starts at 00:00 and counts up; the wait proves it reaches 00:01.
        Assert.Equal("00:00", m_Room.Lbl_IntegralTimeNum.text);
        RunUntil(delegate() { return m_Room.Lbl_IntegralTimeNum.text == "00:01"; });

        // Leaving at the points stage sends the match cancel; its reply hides the room, clears the
        // in-room flag and removes every seat.
        m_Leave.SendMessage("OnClick");
        RunUntil(delegate() { return !m_Room.gameObject.activeSelf; });
        Assert.Contains("C2S_WORLDWAR_SCOREGAME_MATCH_CANCEL", ServerLog());
        Assert.False(Client.PvStrideMgr.bAtPvsRoom);
        Assert.Empty(m_Room.GetComponentsInChildren<PvsRoomSeatController>(true));

        // A fresh PvStrideNotify without bOpen set quits the tournament, which brings back the
        // GameHall level and the hall state.
        GameObject quit = NewObject("QuitBtn");
        quit.AddComponent<PvStrideNotify>();
        quit.SendMessage("OnClick");
        RunUntil(delegate() { return Application.loadedLevelName == "GameHall"; });
        Assert.Contains("C2S_WORLDWAR_QUIT", ServerLog());
        Assert.Equal(EClientState.E_CS_Hall, Singleton<Client>.Instance.CurrentState);
    }
}

/// <summary>
/// A points match found while the role waits: a two against two fight lists its players team by
/// team (even seats, then odd seats), each team by seat, and takes the role out of the waiting
/// room into the fight.
/// </summary>
[Collection("Game singletons")]
public class PvsBattleTests : PvsSession
{
    /// <summary>
    /// The fight start lists seats 0, 3, 2, 1; the client must order them 0, 2, 1, 3, giving Odo,
    /// Ayla, Bryn, Dax.
    /// </summary>
    public PvsBattleTests() : base(PointsStage + "\nC2S_WORLDWAR_ENTER S2C_WORLD_WAR_ENTER_PVP WORLDS2CEnterPvpRoom {\"roomType\":1,\"scene\":3101,\"isUnionFight\":false,\"players\":{\"players\":["
        + Seat(0, 20001, "Odo") + "," + Seat(3, 20004, "Dax") + "," + Seat(2, 10002, "Ayla") + "," + Seat(1, 20002, "Bryn") + "]}}")
    {
    }

    /// <summary>
    /// Seat JSON for this fight: every seat ready, none master, level 20, occupation 2.
    /// </summary>
    static string Seat(int seat, long roleId, string name)
    {
        return "{\"seat\":" + seat + ",\"isMaster\":0,\"isReday\":1,\"life\":0,\"maxLife\":0,\"player\":{\"role_id\":" + roleId + ",\"name\":\"" + name + "\",\"level\":20,\"occupation\":2}}";
    }

    [Fact]
    public void ATwoAgainstTwoFightListsItsPlayersTeamByTeam()
    {
        EnterTournament();
        // The start reply follows the room reply to the same entry request, so the fight level may
        // load with or without the tournament level first; EnterTournamentFight covers both.
        EnterTournamentFight();
        RunUntil(delegate() { return Application.loadedLevelName == "PvPScene"; });
        Assert.Equal(EClientState.E_CS_PVP, Singleton<Client>.Instance.CurrentState);
        List<string> names = new List<string>();
        foreach (net_protocol.PlayerAttr player in Client.PlayerList)
        {
            names.Add(player.name);
        }
        Assert.Equal(new List<string> { "Odo", "Ayla", "Bryn", "Dax" }, names);
        // Scene 3101 comes from the start reply; the role has left the waiting room and is flagged
        // as in a tournament fight.
        Assert.Equal(3101, Client.CurrentScene.ID);
        Assert.Equal(2, Client.CurrentScene.Type);
        Assert.False(Client.PvStrideMgr.bAtPvsRoom);
        Assert.True(Client.PvStrideMgr.bPvsBattle);
    }
}

/// <summary>
/// A one against one points match: the fight against the stored opponent runs out of time, the
/// server's end of it brings its awards, and the result's exit goes back into the tournament.
/// </summary>
[Collection("Game singletons")]
public class PvsSoloFightTests : PvsSession
{
    /// <summary>
    /// Battle level built by OnLevelLoaded; null until the fight level loads.
    /// </summary>
    private SceneControl m_Scene;

    /// <summary>
    /// Points stage plus a room type 2 start with the role in seat 0 against Odo, occupations
    /// switched to 1; the fight end request is answered with one award of type 2 whose param1 is
    /// 500.
    /// </summary>
    public PvsSoloFightTests() : base(PointsStage + "\nC2S_WORLDWAR_ENTER S2C_WORLD_WAR_ENTER_PVP WORLDS2CEnterPvpRoom {\"roomType\":2,\"scene\":101,\"isUnionFight\":false,\"players\":{\"players\":["
        + Seat(0, Me, "Ayla", false, true).Replace("\"occupation\":2", "\"occupation\":1") + "," + Seat(1, 20001, "Odo", false, true).Replace("\"occupation\":2", "\"occupation\":1") + "]}}\n"
        + "C2S_WORLDWAR_PVI_END:PBInt S2C_WORLD_WAR_PVI_END S2CWorldWarPviEnd {\"awards\":[{\"type\":2,\"param1\":500,\"param2\":0}]}")
    {
    }

    /// <summary>
    /// As in the room fight tests, Empty is loaded before the base teardown.
    /// </summary>
    public override void Dispose()
    {
        Application.LoadLevel("Empty");
        base.Dispose();
    }

    protected override void OnLevelLoaded(string name)
    {
        base.OnLevelLoaded(name);
        if (name == "PvPScene")
        {
            m_Scene = BattleTests.BuildBattleLevel();
        }
    }

    [Fact]
    public void TheEndOfATournamentFightLeadsBackIntoTheTournament()
    {
        EnterTournament();
        NewObject("BackMusic").AddComponent<BackMusic>();
        BuildFightPrefabs();
        EnterTournamentFight();
        RunUntil(delegate() { return m_Scene != null; });
        // A room type 2 start puts the client in the async fight state, not the room fight one.
        Assert.Equal(EClientState.E_CS_PVPAsync, Singleton<Client>.Instance.CurrentState);
        Engine.Tick(0.02f);
        // After one tick the start flash is triggered by hand; the loop then ticks half seconds,
        // at most 500 times or 250 s of game time, until the summary shows.
        m_Scene.SendMessage("ShowStartFlash");
        for (int i = 0; i < 500 && (m_Scene.PVPSummaryUI == null || !m_Scene.PVPSummaryUI.gameObject.activeSelf); i++)
        {
            Engine.Tick(0.5f);
        }
        // The fight runs out of time, so the summary shows without the win root.
        Assert.False(m_Scene.PVPSummaryUI.WinRoot.activeSelf);
        // The end request goes out with int 0, and its reply stores the awards checked next.
        RunUntil(delegate() { return Client.Pvp.AsyncAwards != null; });
        Assert.Contains("C2S_WORLDWAR_PVI_END (104002) PBInt {\"int_value\":0}", ServerLog());
        Assert.Equal(500, Client.Pvp.AsyncAwards[0].param1);

        // The summary's exit sends a second tournament entry; the "(" in the count matches only
        // logged requests, whose name is followed by a bracketed number, and the arena UI level
        // must not load.
        m_Scene.PVPSummaryUI.ExitButton.SendMessage("OnClick");
        RunUntil(delegate() { return Count(ServerLog(), "C2S_WORLDWAR_ENTER (") == 2; });
        Assert.NotEqual("PvPUI", Application.loadedLevelName);
    }
}

/// <summary>
/// The ranking stage: its waiting room shows both players with the series score and counts down to
/// the fight; leaving it cancels the ready.
/// </summary>
[Collection("Game singletons")]
public class PvsRankTests : PvsSession
{
    /// <summary>
    /// Ranking stage script: state 2 with the role's attributes, then a ready room with a 62 s
    /// countdown, Odo on the left with one win and the role on the right with none.
    /// </summary>
    public PvsRankTests() : base(string.Join("\n", new string[]
    {
        "C2S_WORLDWAR_ENTER S2C_ENTER_PV_STRIDE_RANK_BATTLE WorldS2CRankingUIData {\"state\":2,\"countdown\":3725,\"curr_order\":1,\"ranking_game_group\":1,\"support_shutdown\":0,\"ticket_num\":3,"
            + "\"player_attr\":" + Player(10002, "Ayla", 12, "Ironvale") + ",\"score_rank\":{\"self_index\":5}}",
        "C2S_WORLDWAR_ENTER S2C_ENTER_PVS_RANK_ROOM WorldS2CRankingReady {\"countdown\":62,\"left\":" + Player(20001, "Odo", 30, "Stonecrest")
            + ",\"right\":" + Player(10002, "Ayla", 12, "Ironvale") + ",\"left_win_num\":1,\"right_win_num\":0}"
    }))
    {
    }

    /// <summary>
    /// Player attributes JSON with the given level and occupation 2.
    /// </summary>
    static string Player(long roleId, string name, int level, string server)
    {
        return "{\"role_id\":" + roleId + ",\"name\":\"" + name + "\",\"level\":" + level + ",\"occupation\":2,\"server_name\":\"" + server + "\"}";
    }

    [Fact]
    public void TheRankingRoomShowsBothPlayersAndCountsDownUntilTheRoleLeavesIt()
    {
        EnterTournament();
        RunUntil(delegate() { return Application.loadedLevelName == "PvPStrideServer"; });
        BuildTournamentScene();
        RunUntil(delegate() { return m_Room.gameObject.activeSelf; });
        // With support_shutdown 0 in the reply the client allows support; the room shows the
        // ranking title and the series as left wins : right wins, 1 : 0.
        Assert.Equal(PVS_State.Pvs_RankBattle, Client.PvStrideMgr.CurPvsState);
        Assert.True(Client.PvStrideMgr.bCanSupport);
        Assert.Equal("Ranking match", m_Room.Lbl_RoomTitle.text);
        Assert.Equal("1 : 0", m_Room.Lbl_RankBlance.text);
        Assert.False(m_Room.Lbl_IntegralTimeNum.gameObject.activeSelf);
        // Two seats: Odo on the left, not self, with his server and level 30; the role on the
        // right, self.
        PvsRoomSeatController[] seats = m_Room.GetComponentsInChildren<PvsRoomSeatController>(false);
        Assert.Equal(2, seats.Length);
        Assert.Equal("Odo", seats[0].Lbl_Name.text);
        Assert.Equal("Stonecrest", seats[0].Lbl_Area.text);
        Assert.Equal("30", seats[0].Lbl_Level.text);
        Assert.False(seats[0].bSelf);
        Assert.True(seats[1].bSelf);
        // 62 s shows as 00:01:02; the test waits for the count to reach 60 and then expects
        // 00:01:01 on the label.
        Assert.Equal("00:01:02", m_Room.Lbl_RankTime.text);
        RunUntil(delegate() { return Client.PvStrideMgr.pvsRankTimeCount == 60; });
        Assert.Equal("00:01:01", m_Room.Lbl_RankTime.text);

        // Leaving at the ranking stage sends only the ready cancel: neither the points match
        // cancel nor the tournament quit goes out.
        m_Leave.SendMessage("OnClick");
        RunUntil(delegate() { return !m_Room.gameObject.activeSelf; });
        Assert.Contains("C2S_WORLDWAR_RANKINGGAME_READY_CANCEL", ServerLog());
        Assert.DoesNotContain("C2S_WORLDWAR_SCOREGAME_MATCH_CANCEL", ServerLog());
        Assert.DoesNotContain("C2S_WORLDWAR_QUIT", ServerLog());
    }
}
