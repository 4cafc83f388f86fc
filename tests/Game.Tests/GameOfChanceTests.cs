/*
 * Drives the hall's games of chance and the convoy map against canned server replies. Each test
 * enters the hall, waits until the diamond balance is known, and builds one screen from bare
 * GameObjects whose fields are wired while the screen is inactive. It then sends UI messages,
 * ticks the engine and checks labels, tips and the server log. Requests are counted in the log by
 * their name followed by " (", the form in which a request line is written with its id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using net_protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// The games of chance of the hall (tarot cards, slot machine, roulette) and the convoy map: their costs, free
/// counts, confirmations and countdowns.
/// </summary>
[Collection("Game singletons")]
public class GameOfChanceTests : GameSession
{
    /// <summary>
    /// Each line names a request (with its body type after a colon), the reply name, the reply type
    /// and a JSON body, or "-" for none. Lines that share a request are all sent back for it, in
    /// order. "$request.op_code" and "$request.long_value" echo fields of the request. The balance
    /// entry with subject 1 gives the 8 red diamonds that EnterInHall waits for.
    /// </summary>
    private static readonly string Replies =
        "C2S_TL_SHOW S2C_TL_SHOW S2CTLCardList " + TarotBoard() + "\n" +
        "C2S_TL_OPEN:PBInt S2C_TL_OPEN S2CTLCard {\"group\":0,\"itemId\":50002,\"count\":3,\"bopen\":true,\"isavailable\":false}\n" +
        "C2S_TL_SELL S2C_TL_SELL -\n" +
        "C2S_TL_REFRESH S2C_TL_REFRESH S2CTLCardList {\"refreshCount\":3,\"refreshLtd\":3}\n" +
        "C2S_ENTER:PBLong S2C_DAILY_DATA_RESET S2CDailyDataReset {\"alchemy\":{\"max_count\":0,\"use_count\":0,\"money\":0},\"day_count\":{\"day_count\":[{\"type\":1,\"count\":1},{\"type\":2,\"count\":0},{\"type\":3,\"count\":0},{\"type\":6,\"count\":1},{\"type\":7,\"count\":2}]},\"scene_day_count\":{}}\n" +
        "C2S_ENTER:PBLong S2C_DIAMOND_BALANCE S2CBalance {\"balance\":[{\"subject\":1,\"amount\":8},{\"subject\":2,\"amount\":20}]}\n" +
        "C2S_ENTER:PBLong S2C_VIP_LEVEL_UPDATE PBLong {\"long_value\":2}\n" +
        "C2S_SLOT_MACHINE_BATCH_COST S2C_SLOT_MACHINE_BATCH_COST S2CSlotMachineBatchCost {\"blue_diamond\":10,\"red_diamond\":5}\n" +
        "C2S_SLOT_SINGLE_OPER S2C_SLOT_SINGLE_OPER S2CSlotSingleOper {\"awardType\":0,\"awardCount\":800,\"isContinue\":true}\n" +
        "C2S_SLOT_MACHINE_STATUS S2C_SLOT_MACHINE_STATE S2CSlotMachineStatus {\"status\":0}\n" +
        "C2S_SLOT_MACHINE_STATUS S2C_SLOT_MACHINE_PRICE S2CSlotMachinePrice {\"start_price\":{\"type\":5,\"value\":12},\"price_list\":[{\"type\":1,\"value\":5},{\"type\":5,\"value\":10},{\"type\":1,\"value\":30}]}\n" +
        "C2S_SLOTMACHINE_NEW S2C_SLOT_MACHINE_NEW_OPER S2CSlotMachineNewOper {\"slot\":5,\"op\":\"$request.op_code\"}\n" +
        "C2S_SLOTMACHINE_NEW S2C_DAY_COUNT_UPDATE PBDayCount {\"type\":1,\"count\":0}\n" +
        "C2S_ROULETTE_SHOW S2C_ROULETTE_SHOW S2CRouletteShow " + RouletteWheel() + "\n" +
        "C2S_ROULETTE_BUY S2C_ROULETTE_BUY S2CRouletteBuy {\"posStart\":1,\"posEnd\":4,\"direct\":0,\"awardList\":[{\"type\":3,\"param1\":50002,\"param2\":2},{\"type\":7,\"param1\":10,\"param2\":0}]}\n" +
        "C2S_ROULETTE_BUY S2C_DAY_COUNT_UPDATE PBDayCount {\"type\":2,\"count\":1}\n" +
        "C2S_ROULETTE_BUY S2C_ROULETTE_SCORE PBInt {\"int_value\":40}\n" +
        "C2S_CONVOY_ENTER S2C_CONVOY_ENTER S2CConvoyPlayers {\"player\":{\"role_id\":10001,\"role_name\":\"Ayla\",\"role_level\":12,\"convoy_id\":7,\"convoy_obj\":2,\"state\":1,\"left_time\":125,\"wrest_count\":1},\"convoy_players\":[{\"role_id\":10001,\"role_name\":\"Ayla\",\"role_level\":12,\"convoy_id\":7,\"convoy_obj\":2,\"state\":1,\"left_time\":125,\"wrest_count\":1},{\"role_id\":20005,\"role_name\":\"Borin\",\"role_level\":14,\"convoy_id\":9,\"convoy_obj\":3,\"state\":1,\"left_time\":300,\"wrest_count\":0}]}\n" +
        "C2S_CONVOY_WREST:PBLong S2C_CONVOY_WREST S2CConvoyWrest {\"convoy_obj\":3,\"player_attr\":{\"role_id\":\"$request.long_value\",\"name\":\"Borin\",\"level\":14,\"occupation\":1}}\n" +
        "C2S_CONVOY_REFRESH S2C_CONVOY_REFRESH S2CConvoyPlayers {\"convoy_players\":[]}\n" +
        "C2S_CONVOY_DIRECT_COMPLETE S2C_CONVOY_DIRECT_COMPLETE PBConvoyPlayer {\"role_id\":10001,\"role_name\":\"Ayla\",\"role_level\":12,\"convoy_id\":7,\"convoy_obj\":2,\"state\":2,\"left_time\":0,\"wrest_count\":1}\n";

    public GameOfChanceTests() : base(Replies)
    {
    }

    /// <summary>
    /// Sixteen cards, the first one (a set card of group 1) already open; three refreshes a day.
    /// </summary>
    private static string TarotBoard()
    {
        // Only the first card starts open, and as a set card (group 1); the countdown test waits
        // for its collider to be off as the sign that the board has loaded.
        StringBuilder cards = new StringBuilder("{\"group\":1,\"itemId\":95001,\"count\":1,\"bopen\":true,\"isavailable\":false}");
        // Starting at 1 adds 15 closed cards to the first, so the board holds 16 and card
        // positions 1 to 16 match child indexes 0 to 15.
        for (int i = 1; i < 16; i++)
        {
            cards.Append(",{\"group\":0,\"itemId\":95000,\"count\":0,\"bopen\":false,\"isavailable\":false}");
        }
        // The 15 of singleCardPrice is the gold named in the sell confirmation; refreshCount 0 of
        // refreshLtd 3 leaves refreshes available.
        return "{\"cards\":[" + cards + "],\"refreshCost\":20,\"refreshCount\":0,\"refreshLtd\":3,\"singleCardPrice\":15}";
    }

    /// <summary>
    /// Eight slots from the cursor at slot 1; slot 4 is a lucky slot (type 2); one free spin a day, then 20 diamonds.
    /// </summary>
    private static string RouletteWheel()
    {
        // Slot ids run 1 to 8, which matches the grid ids BuildRoulette gives, so the server's
        // posStart and posEnd name grids directly.
        StringBuilder items = new StringBuilder();
        for (int pos = 1; pos <= 8; pos++)
        {
            // A comma goes before every slot but the first, keeping the JSON array valid.
            items.Append(pos > 1 ? "," : string.Empty);
            items.Append("{\"pos\":" + pos + ",\"type\":" + (pos == 4 ? 2 : 0) + ",\"itemId\":50002,\"name\":\"Slot " + pos + "\",\"des\":\"\"}");
        }
        // freeTime 1 shows as "Free spins 1/1", score 30 as "Points: 30", and cost 20 with
        // maxPayTime 10 as the paid-spin text once the free spin is used.
        return "{\"pos\":1,\"freeTime\":1,\"cost\":20,\"maxPayTime\":10,\"score\":30,\"itemList\":[" + items + "]}";
    }

    [Fact]
    public void TheRouletteCursorRunsTwoLapsFromTheServersStartToItsPrizeSlowingAtBothEnds()
    {
        EnterInHall();
        // The result tip is instantiated from this resource path, so a prefab with a Text label
        // must exist before the spin ends.
        GameObject tip = new GameObject("TextTip");
        Widget<UILabel>(tip, "Text");
        Resources.AddPrefab("Prefab/UI/TextTip", tip);
        RouletteController roulette = BuildRoulette();
        // The score label is the first sign that the show reply has been applied; the cursor then
        // sits on the server's start slot 1.
        RunUntil(delegate() { return roulette.m_myScore.text == "Points: 30"; });
        Assert.Equal("Free spins 1/1", roulette.m_freeTips.text);
        Assert.Equal(new List<int> { 1 }, Lit(roulette));

        // The second press comes while the spin is running, and the single buy request counted
        // later shows it sends nothing.
        roulette.SendMessage("StartRoulette");
        roulette.SendMessage("StartRoulette");
        // Waiting for slot 2 makes the first recorded step the one that leaves the start.
        RunUntil(delegate() { return Lit(roulette).Count == 1 && Lit(roulette)[0] == 2; });
        List<int> path = new List<int> { 2 };
        List<float> times = new List<float> { Time.time };
        string result = null;
        // A step is recorded only when exactly one cursor is lit and it differs from the last one,
        // so each slot enters the path once per pass. The loop ends when the result tip shows or
        // after 2000 frames of 5 ms.
        for (int frame = 0; frame < 2000 && result == null; frame++)
        {
            Engine.Tick(0.005f);
            List<int> lit = Lit(roulette);
            if (lit.Count == 1 && path[path.Count - 1] != lit[0])
            {
                path.Add(lit[0]);
                times.Add(Time.time);
            }
            // The tip is sought under the begin button, where the spin's result is shown.
            TextTip shown = roulette.m_BeginButton.GetComponentInChildren<TextTip>();
            if (shown != null)
            {
                result = shown.m_Label.text;
            }
        }

        // From start 1 to prize 4: slots 2 to 8, two full laps, then 1 to 4, which is 27 steps.
        List<int> expected = new List<int> { 2, 3, 4, 5, 6, 7, 8 };
        for (int lap = 0; lap < 2; lap++)
        {
            expected.AddRange(new int[] { 1, 2, 3, 4, 5, 6, 7, 8 });
        }
        expected.AddRange(new int[] { 1, 2, 3, 4 });
        // The whole path is compared, so a skipped slot or an extra lap fails the test.
        Assert.Equal(expected, path);
        // The steps at indexes 1 to 2 (slot 3 to 4) take about 0.25 s at the start, 10 to 11 (4 to
        // 5 of the first lap) about 0.05 s at full speed, and 25 to 26 (3 to 4 before the prize)
        // about 0.4 s. The ±6 ms margin covers the 5 ms tick.
        Assert.InRange(times[2] - times[1], 0.249f, 0.261f);
        Assert.InRange(times[11] - times[10], 0.049f, 0.061f);
        Assert.InRange(times[26] - times[25], 0.399f, 0.411f);
        // One line per award of the buy reply: the item at count 2 and the 10 roulette points.
        Assert.Equal("You got Healing Draught x2\n Roulette points x10", result);
        Assert.Equal("A lucky slot!", roulette.m_gridTips.text);
        // The score reply of 40 arrives with the buy; the day-count update to 1 uses the free
        // spin, so the text turns to the 20-diamond price.
        RunUntil(delegate() { return roulette.m_myScore.text == "Points: 40"; });
        Assert.Equal("Spin for 20 diamonds (10/10 left today)", roulette.m_freeTips.text);
        Assert.Equal(1, Count(ServerLog(), "C2S_ROULETTE_BUY ("));

        string tooltip = null;
        // The tooltip is raised through a Client event rather than a screen, so the handler is
        // attached only around the click.
        Client.OnLoginAwardToolTips onTooltip = delegate(string content, Vector3 position, float offset) { tooltip = content; };
        Singleton<Client>.Instance.LoginAwardToolTips += onTooltip;
        // m_grids[3] is slot 4, since BuildRoulette stores slot id i + 1 at index i.
        roulette.m_grids[3].SendMessage("OnClick");
        Singleton<Client>.Instance.LoginAwardToolTips -= onTooltip;
        Assert.Contains("content=\"Slot 4\"", tooltip);

        // After the spin has finished, another press sends a second buy request.
        roulette.SendMessage("StartRoulette");
        RunUntil(delegate() { return Count(ServerLog(), "C2S_ROULETTE_BUY (") == 2; });
    }

    [Fact]
    public void TheConvoyCountdownRunsDownAndRefreshesTheMapWhenItExpires()
    {
        EnterInHall();
        GuardianShipController convoy = BuildConvoy();
        // left_time 125 s shows as 00:02:05. Waiting for it confirms the enter reply has been
        // applied.
        RunUntil(delegate() { return convoy.m_TimeLabel.text == "Time left: 00:02:05"; });
        Assert.Equal("Convoys today: 1/3", convoy.m_ConvoyNumLabel.text);
        Assert.Equal("Robberies today: 2/5", convoy.m_RobOtherNumLabel.text);
        Assert.Equal("Robbed: 1/2", convoy.m_RobMeNumLabel.text);
        Assert.True(convoy.m_ClearCDBtn.activeSelf);
        Assert.False(convoy.m_AwardBtn.enable);
        // The reply lists Ayla as the player and again in convoy_players, plus Borin, and three
        // active flags are expected, the first being Ayla's.
        PeopleFlagController[] flags = convoy.m_wayParent.GetComponentsInChildren<PeopleFlagController>(false);
        Assert.Equal(3, flags.Length);
        Assert.Equal("Ayla", flags[0].NameLabel.text);

        // Sixty half-second ticks are 30 s of game time.
        for (int i = 0; i < 60; i++)
        {
            Engine.Tick(0.5f);
        }
        // The label has dropped to 96 s, and no refresh is asked before the countdown ends.
        Assert.Equal("Time left: 00:01:36", convoy.m_TimeLabel.text);
        Assert.Equal(0, Count(ServerLog(), "C2S_CONVOY_REFRESH ("));
        // Up to 100 more seconds are ticked, stopping at the first tip, which is the arrival
        // message.
        for (int i = 0; i < 200 && m_Tips.Count == 0; i++)
        {
            Engine.Tick(0.5f);
        }
        Assert.Equal(new List<string> { "Your convoy has arrived." }, m_Tips);
        // At arrival the countdown text, the robbed count, the clear-cooldown button and the award
        // button all switch, and a map refresh is then requested.
        Assert.Equal("Time left: not escorting", convoy.m_TimeLabel.text);
        Assert.Equal("Robbed: 0/2", convoy.m_RobMeNumLabel.text);
        Assert.False(convoy.m_ClearCDBtn.activeSelf);
        Assert.True(convoy.m_AwardBtn.enable);
        RunUntil(delegate() { return Count(ServerLog(), "C2S_CONVOY_REFRESH (") == 1; });
    }

    [Fact]
    public void ClearingTheConvoyCooldownCostsEachStartedMinuteAndWaitsForTheConfirmation()
    {
        EnterInHall();
        GuardianShipController convoy = BuildConvoy();
        RunUntil(delegate() { return convoy.m_TimeLabel.text == "Time left: 00:02:05"; });

        // 125 s spans three started minutes, and the price of 6 diamonds is 2 per started minute.
        convoy.SendMessage("OnClearCD");
        UIMessageBoxController box = convoy.GetComponentInChildren<UIMessageBoxController>();
        Assert.Equal("Finish the convoy now for 6 diamonds?", box.Message);
        // Cancelling sends nothing; the count of complete requests is checked as 0 below.
        box.SendMessage("OnClickCancel");
        // Ten half-second ticks bring the time left down to two started minutes, so the second
        // confirmation asks 4 diamonds.
        for (int i = 0; i < 10; i++)
        {
            Engine.Tick(0.5f);
        }
        convoy.SendMessage("OnClearCD");
        box = convoy.GetComponentInChildren<UIMessageBoxController>();
        Assert.Equal("Finish the convoy now for 4 diamonds?", box.Message);
        Assert.Equal(0, Count(ServerLog(), "C2S_CONVOY_DIRECT_COMPLETE ("));

        // Only the OK sends the complete request; its reply has state 2 and left_time 0, which
        // ends the convoy as arrival does and then asks for a refresh.
        box.SendMessage("OnClickOK");
        RunUntil(delegate() { return m_Tips.Count == 1; });
        Assert.True(convoy.m_AwardBtn.enable);
        Assert.False(convoy.m_ClearCDBtn.activeSelf);
        RunUntil(delegate() { return Count(ServerLog(), "C2S_CONVOY_REFRESH (") == 1; });
        Assert.Equal(1, Count(ServerLog(), "C2S_CONVOY_DIRECT_COMPLETE ("));
    }

    [Fact]
    public void ClickingAnotherConvoyRobsItInAFightWithItsEscort()
    {
        EnterInHall();
        GuardianShipController convoy = BuildConvoy();
        RunUntil(delegate() { return convoy.m_TimeLabel.text == "Time left: 00:02:05"; });
        PeopleFlagController[] flags = convoy.m_wayParent.GetComponentsInChildren<PeopleFlagController>(false);
        // Two flags are clicked, but only one rob request goes out, carrying Borin's id 20005.
        flags[2].SendMessage("OnClick");
        flags[1].SendMessage("OnClick");
        RunUntil(delegate() { return Application.loadedLevelName == "PvPScene"; });
        Assert.Equal(1, Count(ServerLog(), "C2S_CONVOY_WREST ("));
        Assert.Contains("PBLong {\"long_value\":20005}", ServerLog());
        // The rob reply's player_attr becomes the opponent list, and its convoy_obj 3 is stored
        // for the fight.
        Assert.Equal(EClientState.E_CS_PVPAsync, Singleton<Client>.Instance.CurrentState);
        Assert.Equal("Borin", Client.PlayerList[0].name);
        Assert.Equal(3, Client.CSMgr.ConvoyObject);
    }

    /// <summary>
    /// The way point, flag and person objects serve as prefabs that the controller copies onto the
    /// map.
    /// </summary>
    private GuardianShipController BuildConvoy()
    {
        GameObject point = NewObject("WayPointPrefab");
        point.AddComponent<UISprite>();
        GameObject flag = NewObject("WayFlagPrefab");
        flag.AddComponent<UISprite>();
        GameObject people = NewObject("PeoplePrefab");
        PeopleFlagController person = people.AddComponent<PeopleFlagController>();
        person.NameLabel = Widget<UILabel>(people, "Name");
        person.LevelLabel = Widget<UILabel>(people, "Level");
        person.ConvoySprite = Widget<UISprite>(people, "Convoy");

        // The screen stays inactive until every field is set, so the controller's start-up sees a
        // complete screen.
        GameObject screen = NewObject("Convoy");
        screen.SetActive(false);
        GuardianShipController convoy = screen.AddComponent<GuardianShipController>();
        convoy.m_ConvoyPeopleUI = Child(screen, "PeopleUI");
        convoy.m_ConvoyLogUI = Child(screen, "LogUI");
        convoy.m_TimeLabel = Widget<UILabel>(screen, "Time");
        convoy.m_ConvoyNumLabel = Widget<UILabel>(screen, "ConvoyNum");
        convoy.m_RobMeNumLabel = Widget<UILabel>(screen, "RobMeNum");
        convoy.m_RobOtherNumLabel = Widget<UILabel>(screen, "RobOtherNum");
        convoy.m_ClearCDBtn = Child(screen, "ClearCD");
        convoy.m_AwardBtn = Child(screen, "Award").AddComponent<UIImageButton>();
        convoy.m_background = Widget<UITexture>(screen, "Background");
        // The background texture gets a material before activation.
        convoy.m_background.material = new Material((Shader)null);
        convoy.m_wayPointPrefab = point;
        convoy.m_wayFlagPrefab = flag;
        convoy.m_peoplePrefab = people;
        convoy.m_wayParent = Child(screen, "Map");
        screen.SetActive(true);
        return convoy;
    }

    /// <summary>
    /// Returns the ids of every grid whose cursor is active; the roulette test treats exactly one
    /// entry as a single lit slot.
    /// </summary>
    private static List<int> Lit(RouletteController roulette)
    {
        List<int> lit = new List<int>();
        foreach (RouletteItemController grid in roulette.m_grids)
        {
            if (grid.m_cursor.activeSelf)
            {
                lit.Add(grid.m_gridID);
            }
        }
        return lit;
    }

    private RouletteController BuildRoulette()
    {
        GameObject screen = NewObject("Roulette");
        screen.SetActive(false);
        RouletteController roulette = screen.AddComponent<RouletteController>();
        roulette.m_myScore = Widget<UILabel>(screen, "Score");
        roulette.m_gridTips = Widget<UILabel>(screen, "GridTips");
        roulette.m_freeTips = Widget<UILabel>(screen, "FreeTips");
        roulette.m_BeginButton = Child(screen, "Begin");
        roulette.m_awardLog = Child(screen, "AwardLog");
        roulette.m_awards = Child(screen, "Awards");
        // Eight grids to match the eight slots of RouletteWheel.
        roulette.m_grids = new RouletteItemController[8];
        for (int i = 0; i < 8; i++)
        {
            RouletteItemController grid = Child(screen, "Grid" + (i + 1)).AddComponent<RouletteItemController>();
            grid.m_gridID = i + 1;
            grid.m_cursor = Child(grid.gameObject, "Cursor");
            grid.m_logo = Widget<UITexture>(grid.gameObject, "Logo");
            roulette.m_grids[i] = grid;
        }
        screen.SetActive(true);
        return roulette;
    }

    /// <summary>
    /// Card 5 opens with no confirmation. Once the table asks a cost for card 6, the request waits
    /// for OK.
    /// </summary>
    [Fact]
    public void ATarotCardOpensFreeUntilTheTableAsksACostWhichNeedsAConfirmation()
    {
        EnterInHall();
        TaLuoUIController tarot = BuildTarot();
        // Card 1 was sent open, so its collider turning off shows that the board has been built.
        RunUntil(delegate() { return !Card(tarot, 1).GetComponent<BoxCollider>().enabled; });

        Card(tarot, 5).SendMessage("OnClick");
        RunUntil(delegate() { return m_Tips.Count == 1; });
        Assert.Null(tarot.GetComponentInChildren<UIMessageBoxController>());
        // The open reply always gives item 50002 at count 3, so each opened card shows the same
        // award tip.
        Assert.Equal("You got [ffffff]Healing Draught[-][00ff00]x3[-]", m_Tips[0]);

        Card(tarot, 6).SendMessage("OnClick");
        UIMessageBoxController box = tarot.GetComponentInChildren<UIMessageBoxController>();
        Assert.Equal("Opening this card costs 10 diamonds.", box.Message);
        // Card 6 has not been requested yet while its confirmation is open.
        Assert.Equal(1, Count(ServerLog(), "C2S_TL_OPEN ("));
        box.SendMessage("OnClickOK");
        RunUntil(delegate() { return m_Tips.Count == 2; });
        // Forty 20 ms ticks let the opened card finish showing before its count and collider are
        // read.
        for (int i = 0; i < 40; i++)
        {
            Engine.Tick(0.02f);
        }
        Assert.Equal("3", Card(tarot, 6).GetComponent<TaLuoCellController>().Lbl_Count.text);
        Assert.False(Card(tarot, 6).GetComponent<BoxCollider>().enabled);

        string log = ServerLog();
        // The request carries the 1-based position clicked: Card(tarot, 5) is child 4 and sends 5.
        Assert.Contains("C2S_TL_OPEN (101013) PBInt {\"int_value\":5}", log);
        Assert.Contains("C2S_TL_OPEN (101013) PBInt {\"int_value\":6}", log);
    }

    /// <summary>
    /// The second tap comes before the first reply, and both cards end opened without any
    /// confirmation being answered.
    /// </summary>
    [Fact]
    public void TwoTarotCardsTappedBeforeTheFirstReplyBothOpen()
    {
        EnterInHall();
        TaLuoUIController tarot = BuildTarot();
        RunUntil(delegate() { return !Card(tarot, 1).GetComponent<BoxCollider>().enabled; });

        Card(tarot, 5).SendMessage("OnClick");
        Card(tarot, 6).SendMessage("OnClick");
        RunUntil(delegate() { return m_Tips.Count == 2; });
        Assert.False(Card(tarot, 5).GetComponent<BoxCollider>().enabled);
        Assert.False(Card(tarot, 6).GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void TarotSellsOnlyOpenSetCardsAndRefreshesWithinTheDailyLimit()
    {
        EnterInHall();
        TaLuoUIController tarot = BuildTarot();
        RunUntil(delegate() { return !Card(tarot, 1).GetComponent<BoxCollider>().enabled; });

        // The only open set card is card 1, so the confirmation names the 15 gold of
        // singleCardPrice.
        tarot.SendMessage("OnSellBtn");
        UIMessageBoxController box = tarot.GetComponentInChildren<UIMessageBoxController>();
        Assert.Equal("The open set cards sell for 15 gold.", box.Message);
        box.SendMessage("OnClickOK");
        UITexture logo = Card(tarot, 1).GetComponent<TaLuoCellController>().ItemLogo;
        // The sold card's logo darkening is the sign that the sell reply was applied.
        RunUntil(delegate() { return logo.color.r < 0.5f; });
        tarot.SendMessage("OnSellBtn");
        // With no open set card left, the second sell press gives a tip and sends no request.
        Assert.Equal(new List<string> { "No set card to sell." }, m_Tips);

        // The refresh reply sets refreshCount to refreshLtd, 3 of 3, and the board comes back with
        // card 1 clickable.
        tarot.SendMessage("OnRefreshBtn");
        tarot.GetComponentInChildren<UIMessageBoxController>().SendMessage("OnClickOK");
        RunUntil(delegate() { return Card(tarot, 1).GetComponent<BoxCollider>().enabled; });
        // Right after a refresh, no card has been opened, so refreshing is refused with a tip.
        tarot.SendMessage("OnRefreshBtn");
        Card(tarot, 2).SendMessage("OnClick");
        RunUntil(delegate() { return m_Tips.Count == 3; });
        // Card 2 is now open, but 3 of 3 refreshes are used, so only the limit tip appears and no
        // confirmation opens.
        tarot.SendMessage("OnRefreshBtn");
        Assert.Equal(new List<string> { "No set card to sell.", "Open a card before refreshing.", "You got [ffffff]Healing Draught[-][00ff00]x3[-]", "No refreshes left today." }, m_Tips);
        Assert.Null(tarot.GetComponentInChildren<UIMessageBoxController>());

        string log = ServerLog();
        Assert.Equal(1, Count(log, "C2S_TL_SELL ("));
        Assert.Equal(1, Count(log, "C2S_TL_REFRESH ("));
        Assert.Contains("C2S_TL_OPEN (101013) PBInt {\"int_value\":2}", log);
    }

    /// <summary>
    /// The free round is played reel by reel, then a second press adds no request.
    /// </summary>
    [Fact]
    public void TheSlotMachineSpinsItsFreeRoundReelByReelThenAsksThePriceOfItsType()
    {
        EnterInHall();
        TigerMachine tiger = BuildTiger();
        // The third price, 30, on its label shows that the price reply has been applied.
        RunUntil(delegate() { return tiger.Lbl_Input_3.text == "30"; });
        Assert.Equal("Free spins left: 1", tiger.Times.GetComponentsInChildren<UILabel>(true)[0].text);
        // Price types 1, 5 and 1 show the sprites dymond, dymond_red and dymond.
        Assert.Equal(new string[] { "dymond", "dymond_red", "dymond" }, new string[] { tiger.CostSprite_1.spriteName, tiger.CostSprite_2.spriteName, tiger.CostSprite_3.spriteName });

        // Pressing start uses the free spin: the free-spin counter hides and the diamond cost
        // takes its place.
        tiger.StartBtnController.SendMessage("OnClick");
        RunUntil(delegate() { return tiger.CossBlueDiamondy.activeSelf && !tiger.Times.activeSelf; });
        // Each reel is stopped only once the handle is live and the reel is looping, and the next
        // reel is handled only after this one stops.
        for (int reel = 0; reel < 4; reel++)
        {
            GroupMoving group = tiger.Groups[reel];
            RunUntil(delegate() { return tiger.Trigger.enabled && group.RollState == GroupMoving.State.Loop; });
            tiger.SendMessage("OnStopGroupMove");
            RunUntil(delegate() { return group.IsStop(); });
            // mImages[1] is the middle of the three cells built for each reel.
            Assert.Equal("10000", group.mImages[1].GetComponent<TigerSpriteController>().spriteLable.text);
        }
        RunUntil(delegate() { return tiger.StartBtnController.IsStartState(); });
        Assert.False(tiger.Trigger.enabled);

        tiger.StartBtnController.SendMessage("OnClick");
        Engine.Tick(0.02f);
        string log = ServerLog();
        // The five requests are one start (10024) and one each of 10025 to 10028, so the later
        // press adds none.
        Assert.Equal(1, Count(log, "C2SSlotMachineNew {\"op_code\":10024}"));
        for (int op = 10025; op <= 10028; op++)
        {
            Assert.Equal(1, Count(log, "C2SSlotMachineNew {\"op_code\":" + op + "}"));
        }
        Assert.Equal(5, Count(log, "C2S_SLOTMACHINE_NEW ("));
    }

    [Fact]
    public void AMultiplierIsPaidWithBlueOrRedDiamondsForType1AndRedOnlyForType5()
    {
        EnterInHall();
        TigerMachine tiger = BuildTiger();
        RunUntil(delegate() { return tiger.Lbl_Input_3.text == "30"; });
        // The balance reply gives 8 red diamonds, which decides which stakes can be paid.
        Assert.Equal(8, Client.RedDiamond);

        // The stake buttons are addressed by their local x (-100, 0, 100). Button 1 costs 10 of
        // type 5, more than the 8 red diamonds. Button 2 costs 30 of type 1, more than 8 red plus
        // the 20 of the other balance entry, which is 28.
        tiger.gameObject.SendMessage("OnMachineButton", (object)tiger.Check[1].transform.localPosition.x);
        tiger.gameObject.SendMessage("OnMachineButton", (object)tiger.Check[2].transform.localPosition.x);
        Engine.Tick(0.02f);
        // Neither refused stake sends a request.
        Assert.Equal(0, Count(ServerLog(), "C2S_SLOTMACHINE_NEW ("));
        // Button 0 costs 5 of type 1 and is affordable, so it raises the stake to 2 and sends op
        // code 10029.
        tiger.gameObject.SendMessage("OnMachineButton", (object)tiger.Check[0].transform.localPosition.x);
        RunUntil(delegate() { return tiger.mAddInputTimes == 2; });
        Assert.Equal("Stake X 2", tiger.Award.text);
        Assert.True(tiger.Check[0].okSprite.gameObject.activeSelf);
        Assert.False(tiger.Check[1].okSprite.gameObject.activeSelf);
        Assert.Equal(1, Count(ServerLog(), "C2SSlotMachineNew {\"op_code\":10029}"));
    }

    [Fact]
    public void VipAutoPlayRunsTheConfiguredRoundsAtEightfoldAfterTheCostIsConfirmed()
    {
        EnterInHall();
        TigerMachine tiger = BuildTiger();
        GameObject vipButton = tiger.StartBtnController.VipBtn.gameObject;
        // The VIP button is wired while inactive so its label reads the configured 20 rounds when
        // it starts.
        vipButton.SetActive(false);
        Widget<UILabel>(vipButton, "Label");
        TigerVipStart vip = vipButton.AddComponent<TigerVipStart>();
        vip.Target = tiger;
        // The block collider is enabled while auto-play runs, and the test waits for it to go off
        // as the sign that all rounds are done.
        vip.m_Block = Child(tiger.gameObject, "Block").AddComponent<BoxCollider>();
        vipButton.SetActive(true);
        Assert.Equal("Auto-play 20 rounds", vipButton.GetComponentsInChildren<UILabel>(true)[0].text);

        vipButton.SendMessage("OnClick");
        RunUntil(delegate() { return vipButton.GetComponentInChildren<UIMessageBoxController>() != null; });
        UIMessageBoxController box = vipButton.GetComponentInChildren<UIMessageBoxController>();
        // The message names the batch cost reply's 10 and its 5 red diamonds.
        Assert.StartsWith("Play 20 rounds at x8 for 10", box.Message);
        Assert.EndsWith("[ff0000]5 red diamonds[-]?", box.Message);
        box.SendMessage("OnClickOK");
        Assert.True(vip.m_Block.enabled);
        string award = null;
        // The award text is sampled on every 0.05 s step because it is replaced by "Stake X 0"
        // once the run ends.
        RunUntil(delegate()
        {
            if (tiger.Award.text.StartsWith("You got"))
            {
                award = tiger.Award.text;
            }
            return !vip.m_Block.enabled;
        }, 0.05f);
        // Twenty rounds send twenty single-spin requests.
        Assert.Equal(20, Count(ServerLog(), "C2S_SLOT_SINGLE_OPER ("));
        // The reply's awardCount of 800 shows as 100 x 8 = 800.
        Assert.Equal("You got100X8=800 gold", award);
        Assert.Equal("Stake X 0", tiger.Award.text);
        Assert.True(tiger.StartBtnController.IsStartState());
    }

    /// <summary>
    /// Waiting for a red balance above 0 makes every game test start after the enter replies have
    /// set the diamonds.
    /// </summary>
    private void EnterInHall()
    {
        EnterHall();
        RunUntil(delegate() { return Client.RedDiamond > 0; });
    }

    /// <summary>
    /// A sprite with the flashing animation attached, used for the stake and start buttons.
    /// </summary>
    private static BoultAnimation Animation(GameObject parent, string name)
    {
        BoultAnimation animation = Widget<UISprite>(parent, name).gameObject.AddComponent<BoultAnimation>();
        return animation;
    }

    /// <summary>
    /// Four reels with three cells each and four left and right speed triangles; every reference
    /// the machine reads is wired before activation.
    /// </summary>
    private TigerMachine BuildTiger()
    {
        GameObject screen = NewObject("Tiger");
        screen.SetActive(false);
        TigerMachine tiger = screen.AddComponent<TigerMachine>();
        tiger.Times = Child(screen, "Times");
        Widget<UILabel>(tiger.Times, "Label");
        tiger.Award = Widget<UILabel>(screen, "Award");
        tiger.Trigger = Child(screen, "Handle").AddComponent<BoxCollider>();
        tiger.CossBlueDiamondy = Child(screen, "Cost");
        Widget<UILabel>(tiger.CossBlueDiamondy, "Price");
        Widget<UISprite>(tiger.CossBlueDiamondy, "Diamond");
        tiger.mTriangle = Child(screen, "Triangle").AddComponent<SpeedTriangle>();
        tiger.mTriangle.left = new UISprite[4];
        tiger.mTriangle.right = new UISprite[4];
        for (int i = 0; i < 4; i++)
        {
            tiger.mTriangle.left[i] = Widget<UISprite>(tiger.mTriangle.gameObject, "Left" + i);
            tiger.mTriangle.right[i] = Widget<UISprite>(tiger.mTriangle.gameObject, "Right" + i);
            tiger.mTriangle.left[i].spriteName = "triangle_no";
            tiger.mTriangle.right[i].spriteName = "triangle_no";
            GroupMoving group = Child(screen, "Reel" + i).AddComponent<GroupMoving>();
            for (int j = 0; j < 3; j++)
            {
                TigerSpriteController cell = Child(group.gameObject, "Cell" + j).AddComponent<TigerSpriteController>();
                cell.spriteLable = Widget<UILabel>(cell.gameObject, "Count");
                cell.spriteCell = Widget<UISprite>(cell.gameObject, "Prize");
                group.mImages[j] = cell.gameObject;
            }
            // Acceleration and slowing at 50 with a limit of 100 keep each reel's start and stop
            // short in game time.
            group.ASpeed = 50f;
            group.DesSpeed = 50f;
            group.LimitEnd = 100f;
            tiger.Groups[i] = group;
        }
        for (int i = 0; i < 3; i++)
        {
            TigerMachineButtonClick check = Child(screen, "Check" + i).AddComponent<TigerMachineButtonClick>();
            // The x positions -100, 0 and 100 are the values the multiplier test sends to pick a
            // stake button.
            check.transform.localPosition = new Vector3(-100f + 100f * i, -200f, 0f);
            check.normalSprite = Widget<UISprite>(check.gameObject, "Normal");
            check.checkSprite = Widget<UISprite>(check.gameObject, "Checked");
            check.okSprite = Widget<UISprite>(check.gameObject, "OK");
            check.SpriteAnimation = Animation(check.gameObject, "Flash");
            // Clicks on a stake button go to the machine's screen.
            check.eventReceiver = screen;
            tiger.Check[i] = check;
        }
        tiger.TigerTips = Child(screen, "Tips").AddComponent<UIPanel>();
        tiger.StartBtnController = Child(screen, "Start").AddComponent<TigerStartBtnController>();
        tiger.StartBtnController.NormalSprite = Widget<UISprite>(tiger.StartBtnController.gameObject, "Normal");
        tiger.StartBtnController.CheckSprite = Widget<UISprite>(tiger.StartBtnController.gameObject, "Checked");
        tiger.StartBtnController.SpriteAnimation = Animation(tiger.StartBtnController.gameObject, "Flash");
        tiger.StartBtnController.Target = screen;
        tiger.StartBtnController.VipBtn = Child(screen, "Vip").AddComponent<UIImageButton>();
        tiger.Lbl_Input_1 = Widget<UILabel>(screen, "Input1");
        tiger.Lbl_Input_2 = Widget<UILabel>(screen, "Input2");
        tiger.Lbl_Input_3 = Widget<UILabel>(screen, "Input3");
        tiger.CostSprite_1 = Widget<UISprite>(screen, "Cost1");
        tiger.CostSprite_2 = Widget<UISprite>(screen, "Cost2");
        tiger.CostSprite_3 = Widget<UISprite>(screen, "Cost3");
        screen.SetActive(true);
        return tiger;
    }

    /// <summary>
    /// Card positions are 1-based and map to child index position - 1.
    /// </summary>
    private static GameObject Card(TaLuoUIController tarot, int position)
    {
        return tarot.parentGo.transform.GetChild(position - 1).gameObject;
    }

    private TaLuoUIController BuildTarot()
    {
        GameObject cell = NewObject("TarotCellPrefab");
        TaLuoCellController card = cell.AddComponent<TaLuoCellController>();
        card.ItemLogo = Widget<UITexture>(cell, "Logo");
        card.Lbl_Count = Widget<UILabel>(cell, "Count");
        card.desSpeed = 10f;
        // The collider on the card prefab is what the tests read to tell a clickable card from an
        // opened one.
        cell.AddComponent<BoxCollider>();
        GameObject awardCell = NewObject("TarotAwardCellPrefab");
        TaLuoAwardCellController award = awardCell.AddComponent<TaLuoAwardCellController>();
        award.Lbl_Group = Widget<UILabel>(awardCell, "Group");
        award.Lbl_Award = Widget<UILabel>(awardCell, "Award");

        GameObject screen = NewObject("Tarot");
        // The screen stays inactive while the prefabs and parents are assigned, so the controller
        // builds the board only once they are in place.
        screen.SetActive(false);
        TaLuoUIController tarot = screen.AddComponent<TaLuoUIController>();
        tarot.parentGo = Widget<UIWidget>(screen, "Cards").gameObject;
        tarot.TaLuoCellPrafab = cell;
        tarot.AwardUI = Widget<UIWidget>(screen, "AwardUI").gameObject;
        tarot.TarotAwardParent = Widget<UIWidget>(tarot.AwardUI, "SetCards").gameObject;
        tarot.AwardParent = Widget<UIWidget>(tarot.AwardUI, "Awards").gameObject;
        tarot.TaLuoAwardCellPrafab = awardCell;
        tarot.Lbl_RefreshNum = Widget<UILabel>(screen, "RefreshNum");
        tarot.ResetBtn = Widget<UISprite>(screen, "Reset").gameObject;
        screen.SetActive(true);
        return tarot;
    }
}
