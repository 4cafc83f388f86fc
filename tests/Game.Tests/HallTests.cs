/*
 * Adds the hall's city to the scripted session and checks the main hall against it.
 * HallLevelSession hooks the level load: the city map and Mage player prefabs are registered
 * before the base hook runs, and the 2D camera and city are built after it. HallTests builds the
 * diamond bar and the name prefab on top of that. It then checks the top-bar values, the other
 * city players, their overhead badges, and the local player's walk and its position after a
 * reload. OfflineHangTests listens on the client's offline events and checks that the offline
 * gains arrive only with the city, and only once.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using net_protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// A session whose hall level also holds the 2D camera and the city, as the scene does; the city map and the
/// Mage player prefab are handed in as their files would hold them.
/// </summary>
public abstract class HallLevelSession : GameSession
{
    protected HallLevelSession(string replies) : base(replies)
    {
    }

    /// <summary>
    /// Runs for every level load; only GameHall gets the extra objects.
    /// </summary>
    protected override void OnLevelLoaded(string name)
    {
        if (name == "GameHall")
        {
            GameObject map = Prefab("City");
            map.AddComponent<MoveRange>();
            Resources.AddPrefab("Map/City", map);
            GameObject player = Prefab("Mage");
            player.AddComponent<EasyMotion2D.SpriteAnimation>();
            player.AddComponent<AudioSource>();
            player.AddComponent<ActionControl>();
            player.AddComponent<MoveControl>();
            Resources.AddPrefab("Prefab/Player/Mage", player);
        }
        base.OnLevelLoaded(name);
        if (name == "GameHall")
        {
            GameObject camera2D = NewObject("Camera2D");
            camera2D.AddComponent<Camera>();
            camera2D.AddComponent<EasyMotion2D.Camera2D>();
            camera2D.AddComponent<ScreenShake>();
            GameObject city = NewObject("City");
            // The city stays inactive until Players is set, so CityControl starts with its parent
            // for player models.
            city.SetActive(false);
            CityControl control = city.AddComponent<CityControl>();
            control.Players = new GameObject("Players");
            control.Players.transform.parent = city.transform;
            city.SetActive(true);
        }
    }

    /// <summary>
    /// Ticks in fixed steps; the 0.001 margin stops rounding from adding one extra step. For
    /// example, 1 s at 0.1 gives ten ticks. The short sleep lets other threads run between ticks.
    /// </summary>
    protected static void RunFor(float seconds, float step)
    {
        for (float t = 0f; t < seconds - 0.001f; t += step)
        {
            Engine.Tick(step);
            Thread.Sleep(2);
        }
    }

    /// <summary>
    /// The " (" suffix matches only that exact opcode in the log and not longer opcodes that start
    /// with it.
    /// </summary>
    protected int Requests(string opcode)
    {
        return Count(ServerLog(), opcode + " (");
    }
}

/// <summary>
/// The main hall: its root objects, the other players in the city, the role's values in the top bar, and the local
/// player walking in the city.
/// </summary>
[Collection("Game singletons")]
public class HallTests : HallLevelSession
{
    private Coin m_RedDiamonds;

    /// <summary>
    /// Diamond balances come in three replies. The role's coin 135 matches the last amounts of
    /// subjects 1 and 2 (95 + 40), and the label shows 95. The city enter lists 20001 and 20002,
    /// the notify adds 20003 and the quit removes 20001. The walk notify on ping moves 20002 to
    /// (300, 120).
    /// </summary>
    public HallTests() : base(
        "C2S_ENTER:PBLong S2C_DIAMOND_BALANCE S2CBalance {\"balance\":[{\"subject\":1,\"amount\":120},{\"subject\":2,\"amount\":30}]}\n" +
        "C2S_CITY_ENTER S2C_DISPLAY_NET_PLAYER S2CCityEnter {\"players\":[{\"role_id\":20001,\"name\":\"Cato\",\"occupation\":1,\"level\":20},{\"role_id\":20002,\"name\":\"Dara\",\"occupation\":1,\"level\":31}]}\n" +
        "C2S_CITY_ENTER S2C_CITY_ENTER_NOTIFY PlayerAttr {\"role_id\":20003,\"name\":\"Eli\",\"occupation\":1,\"level\":9,\"vip\":3,\"rank_list\":[{\"rank_type\":1,\"rank\":4},{\"rank_type\":2,\"rank\":2},{\"rank_type\":3,\"rank\":1},{\"rank_type\":4,\"rank\":12}],\"rank_state\":13,\"title\":1}\n" +
        "C2S_CITY_ENTER S2C_CITY_TITLE_CHANGE PlayerAttr {\"role_id\":20003,\"occupation\":1,\"title\":2}\n" +
        "C2S_CITY_ENTER S2C_CITY_EQIP PlayerAttr {\"role_id\":20003,\"occupation\":1,\"weapon\":30101}\n" +
        "C2S_CITY_ENTER S2C_CITY_QUIT PBLong {\"long_value\":20001}\n" +
        "C2S_PING_TIME S2C_CITY_WALK_NOTIFY S2CCityMoveNotify {\"role_id\":20002,\"position\":{\"x\":300,\"y\":120,\"z\":0}}\n" +
        "C2S_CITY_ENTER S2C_DIAMOND_BALANCE S2CBalance {\"balance\":[{\"subject\":1,\"amount\":95}]}\n" +
        "C2S_CITY_ENTER S2C_DIAMOND_BALANCE S2CBalance {\"balance\":[{\"subject\":2,\"amount\":40}]}\n" +
        "C2S_CITY_WALK:C2SWalk S2C_CITY_WALK_NOTIFY S2CCityMoveNotify {\"role_id\":20002,\"position\":{\"x\":700,\"y\":140,\"z\":0}}\n")
    {
        // ClientPos is static and the walking test leaves it at the walk's end, so it is reset
        // when each test starts and again on dispose.
        Client.ClientPos = Vector3.zero;
    }

    public override void Dispose()
    {
        Client.ClientPos = Vector3.zero;
        base.Dispose();
    }

    protected override void OnLevelLoaded(string name)
    {
        // Runs after the base hook, so CityControl exists when the name prefab is attached to it.
        base.OnLevelLoaded(name);
        if (name == "GameHall")
        {
            m_RedDiamonds = BuildDiamonds();
            BuildNamePrefab();
        }
    }

    /// <summary>
    /// The city's name prefab: the name over a player and, above it, the player's ranks, titles and VIP mark.
    /// </summary>
    private void BuildNamePrefab()
    {
        NewObject("Camera").AddComponent<Camera>();
        CityControl city = CityControl.GetCitySceneControl();
        city.LeftBottom = NewObject("LeftBottom");
        GameObject name = Prefab("Name");
        name.AddComponent<DisplayName>();
        DisplayRankAndVip display = name.AddComponent<DisplayRankAndVip>();
        display.m_NamePrefab = Prefab("NameLabel");
        display.m_NamePrefab.AddComponent<UILabel>();
        display.m_RankPrefab = Prefab("Rank");
        PlayerRank rank = display.m_RankPrefab.AddComponent<PlayerRank>();
        rank.m_RankName = Widget<UISprite>(display.m_RankPrefab, "RankName");
        rank.m_WingLeft = Widget<UISprite>(display.m_RankPrefab, "WingLeft");
        rank.m_WingRight = Widget<UISprite>(display.m_RankPrefab, "WingRight");
        display.m_VipPrefab = Prefab("Vip");
        display.m_VipPrefab.AddComponent<UISprite>();
        city.NamePrefab = name;
    }

    private Coin BuildDiamonds()
    {
        GameObject bar = NewObject("RoleInfo");
        // Inactive while the widget and label are set, so RoleCoinAndMoney starts with them in
        // place.
        bar.SetActive(false);
        RoleCoinAndMoney money = bar.AddComponent<RoleCoinAndMoney>();
        money.m_RedDymondWidget = Widget<Coin>(bar, "RedDiamond");
        money.m_RedDymondWidget.Lbl_Coin = Widget<UILabel>(money.m_RedDymondWidget.gameObject, "Label");
        bar.SetActive(true);
        return money.m_RedDymondWidget;
    }

    [Fact]
    public void EnteringTheHallShowsTheRolesDiamondsAndKeepsTheCityPlayersInStep()
    {
        EnterHall();
        RunUntil(delegate() { return m_RedDiamonds.Lbl_Coin.text == "95" && Client.ClientRole.coin == 135; });
        // A bar built after the replies shows the current amount at once.
        Assert.Equal("95", BuildDiamonds().Lbl_Coin.text);

        // One city enter per hall load, even with several replies attached to it.
        Assert.Equal(1, Requests("C2S_CITY_ENTER"));
        Assert.True(CityControl.GetCitySceneControl().IsAwake);
        Assert.False(GameObject.Find("GameHall").GetComponent<ChatWindow>().enabled);
        List<long> ids = Client.NetCityPlayerList.ConvertAll(delegate(PlayerAttr p) { return p.role_id; });
        Assert.Equal(new List<long> { 20002, 20003 }, ids);
        Assert.Equal(HideNetPlayer.NET_PLAYER_HIDDEN_OFF, Client.HideNetPlayer);

        CityControl city = CityControl.GetCitySceneControl();
        // The quit removed 20001's model, and the walk notify moved 20002's model to the reported
        // spot.
        Assert.Null(city.GetGameObject(20001));
        Assert.NotNull(city.GetGameObject(20003));
        Transform daraModel = city.GetGameObject(20002).GObject.transform;
        RunUntil(delegate() { return daraModel.position.x == 300f && daraModel.position.y == 120f; });
        PlayerAttr dara = Client.GetPlayer(20002);
        Assert.Equal(300f, dara.cityPosition.x);
        Assert.Equal(120f, dara.cityPosition.y);
        // The local player is kept in the same lookup under the role's own id.
        Assert.Same(city.LocalPlayer, city.GetGameObject(Client.ClientRole.role_id));
    }

    [Fact]
    public void CityPlayersShowTheirShownTopTenRanksTheirNewTitlesAfterARedressAndTheirVipMarkOverhead()
    {
        EnterHall();
        CityControl city = CityControl.GetCitySceneControl();
        // The equip reply comes after the title change, so waiting for the weapon means every
        // notify for 20003 has arrived.
        RunUntil(delegate() { return Client.GetPlayer(20003) != null && Client.GetPlayer(20003).weapon == 30101; });
        Transform eli = city.GetGameObject(20003).CName.transform;
        Assert.Equal("Lv. 9 Eli", eli.GetComponentsInChildren<UILabel>(true)[0].text);
        List<string> badges = new List<string>();
        foreach (PlayerRank badge in eli.GetComponentsInChildren<PlayerRank>(true))
        {
            badges.Add(badge.m_RankName.spriteName + "/" + badge.m_WingLeft.spriteName);
        }
        // The third badge shows title 2 from the title-change reply, not the first title 1. Player
        // 20003's VIP level 3 adds the Vip copy.
        Assert.Equal(new List<string> { "rank_flower/wing_red", "rank_level/wing_gold", "2/Veteran" }, badges);
        Assert.NotNull(eli.Find("Vip(Clone)"));

        Transform dara = city.GetGameObject(20002).CName.transform;
        // Player 20002 sent no ranks or VIP level, so nothing is shown above its name.
        Assert.Empty(dara.GetComponentsInChildren<PlayerRank>(true));
        Assert.Null(dara.Find("Vip(Clone)"));
    }

    /// <summary>
    /// Ignores z, which the walk end carries as 1.
    /// </summary>
    private static float Distance2D(GameObject go, float x, float y)
    {
        return Vector2.Distance(new Vector2(go.transform.position.x, go.transform.position.y), new Vector2(x, y));
    }

    [Fact]
    public void TheLocalPlayerWalksToTheNpcAndComesBackToTheCityWhereItWalkedTo()
    {
        EnterHall();
        Engine.Tick(0.02f);
        CityControl city = CityControl.GetCitySceneControl();
        ModelGameObject player = city.LocalPlayer;
        Assert.NotNull(player);
        // The local player starts at (480, 150) because ClientPos was reset.
        Assert.Equal(new Vector3(480f, 150f, 0f), player.GObject.transform.position);

        // The walk request starts from the current spot and ends at the NPC's point (620, 180).
        city.GoToNpc(102);
        RunUntil(delegate() { return Requests("C2S_CITY_WALK") == 1; });
        Assert.Contains("C2SWalk {\"session\":10002,\"position\":{\"x\":480,\"y\":150,\"z\":0}", ServerLog());
        Assert.Contains("\"end\":{\"x\":620,\"y\":180,\"z\":1},\"move_type\":1}", ServerLog());
        // Waits until the player stands again having moved, then checks it stopped near the NPC.
        RunUntil(delegate() { return player.CAction.CurrStatus == EPlayerAction.E_STAND && player.GObject.transform.position.x > 500f; });
        Assert.InRange(Distance2D(player.GObject, 620f, 180f), 0f, 60f);

        // Reloading the hall puts the player exactly where the walk ended, not back at the start.
        Singleton<Client>.Instance.AsyncLoadLevel("GameHall", EClientState.E_CS_Hall);
        RunUntil(delegate() { return CityControl.GetCitySceneControl() != null && CityControl.GetCitySceneControl().LocalPlayer != null; });
        Assert.Equal(0f, Distance2D(CityControl.GetCitySceneControl().LocalPlayer.GObject, 620f, 180f));
    }
}

/// <summary>
/// The idle hang and the offline gains that wait for the city: the offline experience and the report of the hang
/// scene's monsters fought while offline.
/// </summary>
[Collection("Game singletons")]
public class OfflineHangTests : HallLevelSession
{
    /// <summary>
    /// Offline experience values in arrival order, filled by the client event.
    /// </summary>
    private List<long> m_Exp = new List<long>();
    private List<int> m_HangScenes = new List<int>();
    /// <summary>
    /// -1 until the first GameHall load, which stores how many experience events came before the
    /// city.
    /// </summary>
    private int m_ExpBeforeCity = -1;

    public OfflineHangTests() : base(
        "C2S_ENTER:PBLong S2C_OFFLINE_EXP PBLong {\"long_value\":3600}\n" +
        "C2S_ENTER:PBLong S2C_ENTER S2CEnterResp {\"result\":0,\"data\":{\"role_attr\":{\"role_id\":\"$request.long_value\",\"name\":\"Ayla\",\"level\":12,\"occupation\":1},\"battle_attr\":{\"life\":1200},\"hang_scene_id\":901}}\n" +
        "C2S_ENTER:PBLong S2C_CRESH_ENTER_GAME_HALL -\n" +
        "C2S_HANG_OFFLINE_ACTION S2C_HANG_OFFLINE_ACTION S2CHang {\"scene_id\":901,\"total_count\":6,\"action_count\":6,\"interval\":60,\"left_time\":0,\"monster\":[{\"monster_id\":3002,\"count\":3}]}\n" +
        "C2S_HANG_OFFLINE_ACTION S2C_OFFLINE_EXP PBLong {\"long_value\":120}\n")
    {
        // The client singleton outlives the test, so Dispose removes these handlers.
        Singleton<Client>.Instance.OfflineExp += OnOfflineExp;
        Singleton<Client>.Instance.HangOfflineAction += OnHangOfflineAction;
    }

    public override void Dispose()
    {
        Singleton<Client>.Instance.OfflineExp -= OnOfflineExp;
        Singleton<Client>.Instance.HangOfflineAction -= OnHangOfflineAction;
        base.Dispose();
    }

    protected override void OnLevelLoaded(string name)
    {
        // Records only the first hall load; reloads leave the count alone.
        if (name == "GameHall" && m_ExpBeforeCity < 0)
        {
            m_ExpBeforeCity = m_Exp.Count;
        }
        base.OnLevelLoaded(name);
    }

    private void OnOfflineExp(long exp)
    {
        m_Exp.Add(exp);
    }

    private void OnHangOfflineAction(int sceneid, int totalcount, int actioncount, int interval, int lefttime, List<PBHangAward> awards, List<PBMonsterCount> monster)
    {
        m_HangScenes.Add(sceneid);
    }

    [Fact]
    public void EnteringTheCityHandsOverTheOfflineExpAndReportsTheHangScenesMonstersOnce()
    {
        EnterHall();
        // The 3600 from the enter reply was not handed over before the city loaded.
        Assert.Equal(0, m_ExpBeforeCity);
        RunUntil(delegate() { return m_HangScenes.Count == 1 && m_Exp.Count == 2; });
        Assert.Equal(new List<long> { 3600, 120 }, m_Exp);
        Assert.Equal(901, m_HangScenes[0]);
        // The report request lists the monsters 3001, 3002 and 3003 with their counts.
        Assert.Contains("C2SHangOfflineAction {\"monsters\":[{\"id\":3001,\"count\":2,\"count2\":0},{\"id\":3002,\"count\":3,\"count2\":0},{\"id\":3003,\"count\":1,\"count2\":0}]}", ServerLog());

        // A second hall load enters the city again but sends no second hang report and hands over
        // no more experience.
        int entries = Requests("C2S_CITY_ENTER");
        Singleton<Client>.Instance.AsyncLoadLevel("GameHall", EClientState.E_CS_Hall);
        RunUntil(delegate() { return Requests("C2S_CITY_ENTER") == entries + 1; });
        RunFor(1f, 0.1f);
        Assert.Equal(1, Requests("C2S_HANG_OFFLINE_ACTION"));
        Assert.Equal(2, m_Exp.Count);
    }
}
