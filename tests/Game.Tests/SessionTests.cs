/*
 * Covers session upkeep on a live connection: the heartbeat and its timeouts, the server time
 * samples, the choice of server by time zone, and ending the session. The last includes the
 * server's own notices that force a return to the login screen. Each class builds on a hall
 * session with its own scripted replies. Tests drive frames with Engine.Tick, RunFor and RunUntil,
 * then check the request counts, the client state and the levels that were loaded.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// Session upkeep: the heartbeat and its timeouts, the server time sync, losing the connection and quitting back
/// to the login screen.
/// </summary>
[Collection("Game singletons")]
public class SessionTests : HallLevelSession
{
    private int m_Pongs;

    public SessionTests() : base(string.Empty)
    {
        // The client is a shared singleton, so the handler added here is removed in Dispose.
        // Otherwise later tests in the same collection would call into this finished instance.
        Singleton<Client>.Instance.PingTimeResp += OnPingTime;
    }

    public override void Dispose()
    {
        Singleton<Client>.Instance.PingTimeResp -= OnPingTime;
        base.Dispose();
    }

    private void OnPingTime(long time, long serverTime)
    {
        m_Pongs++;
    }

    [Fact]
    public void HeartbeatPingsFiveSecondsAfterEachReplyAndCountsUnansweredIntervals()
    {
        EnterHall();
        Client client = Singleton<Client>.Instance;
        RunUntil(delegate() { return m_Pongs == 1; });
        int pings = Requests("C2S_PING_TIME");

        // After the first pong, 4.5 s pass without a new ping; the ping is sent only once the next
        // 0.5 s completes the 5 s.
        RunFor(4.5f, 0.5f);
        Assert.Equal(pings, Requests("C2S_PING_TIME"));
        Engine.Tick(0.5f);
        RunUntil(delegate() { return m_Pongs == 2; });
        Assert.Equal(pings + 1, Requests("C2S_PING_TIME"));

        // No reply is taken in while the test holds the lock on m_ServerLog. sBadtime stays 0 for
        // 29 s after the next ping, becomes 1 at 30 s and 2 at 60 s. The message box is still not
        // shown at that point.
        lock (m_ServerLog)
        {
            RunFor(5f, 0.5f);
            Engine.Tick(29f);
            Assert.Equal(0, client.sBadtime);
            Engine.Tick(1f);
            Assert.Equal(1, client.sBadtime);
            Assert.Null(MessageBoxShown());
            Engine.Tick(30f);
            Assert.Equal(2, client.sBadtime);
        }
        // Once the lock is released, replies come in again and sBadtime returns to 0, but the
        // connection error box is shown afterwards.
        RunUntil(delegate() { return client.sBadtime == 0 && Requests("C2S_PING_TIME") == pings + 4; });

        UIMessageBoxController box = MessageBoxShown();
        Assert.Equal(Singleton<InnerLocalization>.Instance.GetLocalizationText("ConnectError1", string.Empty), box.Message);
        // Confirming the box goes from GameHall straight to LoginUI and puts the client back in
        // the login state.
        box.SendMessage("OnClickOK");
        Engine.Tick(0.02f);
        Assert.Equal("LoginUI", Application.loadedLevelName);
        Assert.Equal("GameHall", m_Levels[m_Levels.Count - 2]);
        Assert.Equal(EClientState.E_CS_Login, client.CurrentState);
    }

    [Fact]
    public void ServerTimeIsTakenFromFiveSamplesAndThenNoLongerAsked()
    {
        EnterHall();
        RunUntil(delegate() { return Requests("C2S_GET_SERVER_TIME") >= 1; });
        // Requests are polled in 0.3 s steps until five time samples have been asked for. Ten more
        // seconds must add none.
        RunUntil(delegate() { return Requests("C2S_GET_SERVER_TIME") == 5; }, 0.3f);
        RunFor(10f, 0.3f);
        Assert.Equal(5, Requests("C2S_GET_SERVER_TIME"));
        FServerTime time = Singleton<Client>.Instance.Info.ServerTime;
        Assert.InRange((time.GetServerTime() - DateTime.UtcNow).TotalSeconds, -2.0, 2.0);
        Assert.InRange(time.NetWorkDeltaMills, 0L, 1000L);
    }

    [Fact]
    public void StartConnectsToTheRecommendedServerOfTheAreaNearestTheDeviceTimeZone()
    {
        // Far sits 6 hours from the local offset, Near 2 hours behind and AsNear 2 hours ahead.
        // For a local offset of 1, the areas are at 7, -1 and 3, at distances 6, 2 and 2. Near is
        // expected to win this tie, and its recommended server 3 is the only one whose address
        // points at the test server.
        int local = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).Hours;
        File.WriteAllText(Path.Combine(m_DataFolder, "serverlist.xml"), string.Format(
            "<?xml version=\"1.0\" encoding=\"utf-8\"?><config><serverlist version=\"1.0.0\" updateserver=\"\" linkurl=\"\">" +
            "<server server_name=\"West\" server_ID=\"1\" new=\"0\" game=\"{1}\"/>" +
            "<server server_name=\"Old\" server_ID=\"2\" new=\"0\" game=\"{1}\"/>" +
            "<server server_name=\"New\" server_ID=\"3\" new=\"1\" game=\"{0}\"/>" +
            "<server server_name=\"East\" server_ID=\"4\" new=\"0\" game=\"{1}\"/>" +
            "</serverlist><serverarea>" +
            "<area area_name=\"Far\" time_zone=\"{2}\" recommend=\"1\" servers=\"1\"/>" +
            "<area area_name=\"Near\" time_zone=\"{3}\" recommend=\"3\" servers=\"2,3\"/>" +
            "<area area_name=\"AsNear\" time_zone=\"{4}\" recommend=\"4\" servers=\"4\"/>" +
            "</serverarea></config>",
            "127.0.0.1:" + m_Server.Port, "127.0.0.1:1", local + 6, local - 2, local + 2));
        Boot();
        Assert.Equal(3, PlayerPrefs.GetInt("lastServerID"));
        Assert.Equal("Near", Singleton<Client>.Instance.ServerlistResult.GetMatchAreaName());
    }

    [Fact]
    public void LostConnectionOpensTheDisconnectScreenAndQuitReturnsToLogin()
    {
        Boot();
        GameObject panel = NewObject("MainUIPanel");
        panel.AddComponent<UIViewController>();
        GameObject screen = Widget<UISprite>(panel, "disconnect").gameObject;
        screen.SetActive(false);
        Client client = Singleton<Client>.Instance;

        // A quit while connected sends one logout and loads LoginUI exactly once.
        client.QuitGame();
        RunUntil(delegate() { return Requests("C2S_PLAYER_LOGOUT") == 1; });
        Engine.Tick(0.02f);
        Assert.Single(m_Levels.FindAll(delegate(string level) { return level == "LoginUI"; }));

        // Stopping the server opens the disconnect screen under the main panel and puts the client
        // into the reconnect state.
        m_Server.Stop();
        RunUntil(delegate() { return screen.activeSelf; });
        Assert.Equal(EClientState.E_CS_Reconect, client.CurrentState);

        // Quitting from the reconnect state goes to LoginUI through LoadingScene.
        client.QuitGame();
        RunUntil(delegate() { return client.CurrentState == EClientState.E_CS_Login && Application.loadedLevelName == "LoginUI" && m_Levels.Count > 2; });
        Assert.Equal(new string[] { "LoadingScene", "LoginUI" }, m_Levels.GetRange(m_Levels.Count - 2, 2).ToArray());
    }
}

/// <summary>
/// The server's notice of a changed version, on the login screen and in the hall.
/// </summary>
[Collection("Game singletons")]
public class SessionNoticeTests : HallLevelSession
{
    /// <summary>
    /// Both the login and the city-enter requests are answered with a version-difference notice
    /// that has no body.
    /// </summary>
    public SessionNoticeTests() : base(
        "C2S_AUTH S2C_VERSION_DIFF -\n" +
        "C2S_CITY_ENTER S2C_VERSION_DIFF -\n")
    {
    }

    [Fact]
    public void VersionChangeIsToldOnTheLoginScreenAndLeavesTheHallForIt()
    {
        EnterHall();
        // Text 9041 is shown as a tip. The client then goes back to the login state and, through
        // LoadingScene, to LoginUI.
        Assert.Contains(CDataMgr.GetText(9041), m_Tips);
        RunUntil(delegate() { return Singleton<Client>.Instance.CurrentState == EClientState.E_CS_Login; });
        RunUntil(delegate() { return Application.loadedLevelName == "LoginUI"; });
        Assert.Equal("LoadingScene", m_Levels[m_Levels.Count - 2]);
    }
}

/// <summary>
/// The same account logging in elsewhere sends the hall back to the login screen.
/// </summary>
[Collection("Game singletons")]
public class LoginElsewhereTests : HallLevelSession
{
    /// <summary>
    /// The server answers entering the city with the notice that the account logged in elsewhere,
    /// which sends the hall back to LoginUI.
    /// </summary>
    public LoginElsewhereTests() : base("C2S_CITY_ENTER S2C_LOGIN_IN_OTHER_PLACE -\n")
    {
    }

    [Fact]
    public void LoggingInElsewhereLeavesTheHallForTheLoginScreen()
    {
        EnterHall();
        RunUntil(delegate() { return Application.loadedLevelName == "LoginUI" && m_Levels.Count > 2; });
        Assert.Equal("GameHall", m_Levels[m_Levels.Count - 2]);
        Assert.Equal(EClientState.E_CS_Login, Singleton<Client>.Instance.CurrentState);
    }
}

/// <summary>
/// The tip display: the server's broadcasts show in the centre, its notices of type 2 at the bottom left.
/// </summary>
[Collection("Game singletons")]
public class TipTests : GameSession
{
    /// <summary>
    /// Both notices answer the login request, so they arrive in the same exchange.
    /// </summary>
    public TipTests() : base(
        "C2S_AUTH S2C_BROADCAST PBString {\"str_value\":\"Maintenance at noon\"}\n" +
        "C2S_AUTH S2C_SERVER_DO_TISHI_CENTER S2CNotice {\"type\":2,\"message_id\":6301,\"param\":[\"Dara\"]}\n")
    {
    }

    /// <summary>
    /// Adds a tip line under parent with its label wired in.
    /// </summary>
    private static TishiCentreUIController TipLine(GameObject parent, string name)
    {
        TishiCentreUIController line = Widget<TishiCentreUIController>(parent, name);
        line.m_Label = Widget<UILabel>(line.gameObject, "Label");
        return line;
    }

    [Fact]
    public void BroadcastsShowInTheCentreAndNoticesAtTheBottomLeft()
    {
        Boot();
        GameObject tips = NewObject("Tips");
        // The tip display stays inactive until both lines are wired, so it finds them when it
        // wakes.
        tips.SetActive(false);
        TishiCentreUI ui = tips.AddComponent<TishiCentreUI>();
        ui.CentreTip = TipLine(tips, "Centre");
        ui.LeftBottomTip = TipLine(tips, "LeftBottom");
        tips.SetActive(true);
        LogIn(BuildLoginPage(), "Tester", "secret1");
        // The test waits for the notice with parameter "Dara" to fill the bottom-left line. By
        // then the broadcast sent in the same exchange is expected in the centre line, which must
        // also be visible.
        RunUntil(delegate() { return ui.LeftBottomTip.m_Label.text == "Dara came online."; });
        Assert.Equal("Maintenance at noon", ui.CentreTip.m_Label.text);
        Assert.True(ui.CentreTip.gameObject.activeSelf);
    }
}
