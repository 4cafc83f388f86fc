/*
 * Drives the client through scripted server replies and checks how main quests, daily quests and
 * achievements reach their managers and screens. Each test calls EnterInHall first, which waits
 * until the quest lists and the coin balance have arrived. Only then are the screens built from
 * hand-wired prefabs: the city and its NPC dialog, the quest guide, the quest screen with its two
 * tables, and the achievement panel. Most actions are sent as UI messages. Where a server reply
 * must come back first, the test waits with RunUntil. Log checks then confirm which requests were
 * sent and how often.
 */
using System;
using System.Collections.Generic;
using net_protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// Main and daily quests: the server's quest lists fill QuestManager and the quest screen's two lists, the guide
/// leads to the quest's NPC, and the daily quest rows keep to one active quest and to the VIP rights and coin their
/// paid actions need.
/// </summary>
[Collection("Game singletons")]
public class QuestTests : GameSession
{
    /// <summary>
    /// Each line names a request (with its body type), then the message and body the scripted
    /// server answers with. A request listed twice gets both answers. For example, completing a
    /// main quest returns its new state and also a batch of achievements. The enter request alone
    /// sets up the starting data: role, quest lists, VIP level, daily counts and diamond balance.
    /// </summary>
    private const string Replies =
        "C2S_ENTER:PBLong S2C_ENTER S2CEnterResp {\"result\":0,\"data\":{\"role_attr\":{\"role_id\":\"$request.long_value\",\"name\":\"Ayla\",\"level\":12,\"occupation\":1},\"battle_attr\":{\"life\":1200}," +
            "\"quests\":{\"quests\":[{\"quest_id\":1001,\"state\":4},{\"quest_id\":1002,\"state\":3},{\"quest_id\":1004,\"state\":0}]}," +
            "\"daily_quest\":{\"quests\":[{\"quest_id\":2001,\"state\":1,\"level\":2},{\"quest_id\":2002,\"state\":1,\"level\":3}]}," +
            "\"completeAchi\":{\"achievements\":[{\"id\":1,\"time\":1700000000},{\"id\":3,\"time\":1700000100}]}}}\n" +
        "C2S_ENTER:PBLong S2C_VIP_LEVEL_UPDATE PBLong {\"long_value\":1}\n" +
        "C2S_ENTER:PBLong S2C_DAILY_DATA_RESET S2CDailyDataReset {\"alchemy\":{},\"day_count\":{\"day_count\":[{\"type\":4,\"count\":1},{\"type\":5,\"count\":5}]},\"scene_day_count\":{}}\n" +
        "C2S_ENTER:PBLong S2C_DIAMOND_BALANCE S2CBalance {\"balance\":[{\"subject\":1,\"amount\":8}]}\n" +
        "C2S_QUEST_TAKE_QUEST:PBInt S2C_QUEST_STATE PBQuestState {\"quest_id\":\"$request.int_value\",\"state\":2}\n" +
        "C2S_QUEST_COMPLETE_QUEST:PBInt S2C_QUEST_STATE PBQuestState {\"quest_id\":\"$request.int_value\",\"state\":4}\n" +
        "C2S_QUEST_COMPLETE_QUEST:PBInt S2C_ACHI_COMPLETE S2CAchievements {\"achievements\":[{\"id\":2,\"time\":\"$now\"},{\"id\":1,\"time\":\"$now\"}]}\n" +
        "C2S_QUEST_TAKE_DAILY_QUEST:PBInt S2C_DAILY_QUEST_STATE PBQuestState {\"quest_id\":\"$request.int_value\",\"state\":2}\n" +
        "C2S_QUEST_FINISH_DAILY_QUEST_DIRECT:PBInt S2C_DAILY_QUEST_STATE PBQuestState {\"quest_id\":\"$request.int_value\",\"state\":4}\n" +
        "C2S_QUEST_DAILY_QUEST_FULLSTAR:PBInt S2C_DAILY_QUEST_REFRESH PBQuestState {\"quest_id\":\"$request.int_value\",\"state\":2,\"level\":5}\n" +
        "C2S_QUEST_UPDATE_LEVEL:PBInt S2C_DAILY_QUEST_REFRESH PBQuestState {\"quest_id\":\"$request.int_value\",\"state\":2,\"level\":4}\n";

    public QuestTests() : base(Replies)
    {
    }

    [Fact]
    public void TheServersQuestListFillsTheListsAndTheGuideWalksToTheQuestsNpc()
    {
        // Quest 1001 arrives with state 4, 1002 with state 3 and 1004 with state 0, and each lands
        // in a different list. Quest 1003 is not in the reply at all; it first shows up once 1002
        // is handed in.
        EnterInHall();
        Assert.Equal(new List<int> { 1001 }, Client.QuestMgr.FinishedQuests);
        Assert.Equal(new List<int> { 1002 }, Client.QuestMgr.FinishableQuests);
        Assert.Equal(new List<int> { 1004 }, Client.QuestMgr.CannotAcceptQuests);
        Assert.Equal(new List<int> { 2001, 2002 }, Client.QuestMgr.DailyQuests);
        NpcDialog dialog = BuildCity();
        UILabel label;
        // Right after it is enabled, the guide's label names 1002, the quest waiting to be handed
        // in.
        QuestGuide guide = BuildGuide(out label);
        Assert.Equal("The Elder's Errand", label.text);
        QuestUI screen = BuildQuestScreen();
        // The screen is opened here so its main list has built its rows before the hand-in changes
        // them.
        screen.gameObject.SetActive(true);

        guide.SendMessage("OnClick");
        Assert.True(dialog.gameObject.activeSelf);
        Assert.Equal("Captain Ilse", dialog.NameLabel.text);
        Assert.Equal("Report, soldier.", dialog.DialogLabel.text);
        // The quest can only be handed in, so the dialog offers the hand-in button and hides the
        // take button.
        Assert.False(dialog.TakeButton.activeSelf);

        dialog.HandInButton.SendMessage("OnClick");
        Assert.False(dialog.gameObject.activeSelf);
        // The completion reply sets 1002 to state 4, and the guide then moves to 1003. The reply
        // is handled asynchronously, so the test polls for the label to change.
        RunUntil(delegate() { return label.text == "Beyond the Walls"; });
        Assert.Equal(new List<int> { 1001, 1002 }, Client.QuestMgr.FinishedQuests);
        QuestItem walls = Row<QuestItem>(screen.m_QuestTableView, 0);
        // Row 0 now shows 1003, not yet taken, with the Accept button.
        Assert.StartsWith("[6fff20][Main] Beyond the Walls[-]", walls.m_QuestName.text);
        Assert.Equal("Accept", walls.m_Button.text);
        guide.SendMessage("OnClick");
        Assert.Equal("Harbor Guard Tomas", dialog.NameLabel.text);
        Assert.False(dialog.HandInButton.activeSelf);
        // Taking 1003 sends its id, and the scripted reply puts it in state 2. The row's button
        // then reads Go.
        dialog.TakeButton.SendMessage("OnClick");
        RunUntil(delegate() { return Client.QuestMgr.AcceptedQuests.Contains(1003); });
        Assert.Equal("Go", Row<QuestItem>(screen.m_QuestTableView, 0).m_Button.text);
        Assert.Contains("C2S_QUEST_TAKE_QUEST (100166) PBInt {\"int_value\":1003}", ServerLog());
        // Only the single hand-in may have produced a completion request; the guide and dialog
        // clicks must not add more.
        Assert.Equal(1, Count(ServerLog(), "C2S_QUEST_COMPLETE_QUEST ("));
    }

    [Fact]
    public void TheGuideTakesTheQuestFurthestOnAndOtherwiseShowsTheNextUnlockLevel()
    {
        EnterInHall();
        BuildCity();
        UILabel label;
        QuestGuide guide = BuildGuide(out label);
        QuestManager quests = Client.QuestMgr;

        // SetState is called directly, without any server round trip.
        quests.SetState(1002, QuestState.QS_Acceptable);
        quests.SetState(1003, QuestState.QS_Accepted);
        Assert.Equal(QuestState.QS_Acceptable, quests.GetQuest(1002).State);
        // With 1002 acceptable and 1003 accepted, the guide points at 1003, the quest further
        // along.
        Assert.Equal(1003, quests.GuideQuestId);
        quests.SetState(1003, QuestState.QS_Acceptable);
        // Moving 1003 back to acceptable hands the guide to 1002, and the manager marks 1003 as
        // not yet acceptable.
        Assert.Equal(1002, quests.GuideQuestId);
        Assert.Equal(QuestState.QS_CanotAccept, quests.GetQuest(1003).State);

        quests.SetState(1002, QuestState.QS_Finished);
        quests.SetState(1003, QuestState.QS_Finished);
        // Once 1002 and 1003 are finished, 1004 stays not acceptable, so there is no quest to
        // guide to and GuideQuestId is 0.
        Assert.Equal(QuestState.QS_CanotAccept, quests.GetQuest(1004).State);
        Assert.Equal(0, quests.GuideQuestId);
        // The guide only re-reads the manager on OnGuideUpdate, so the message is sent before its
        // label is checked.
        guide.SendMessage("OnGuideUpdate");
        Assert.Equal(string.Empty, label.text);
        guide.SendMessage("OnClick");
        // Clicking the empty guide shows a tip naming the level that unlocks the next quest
        // instead of opening a dialog.
        Assert.Equal(new List<string> { "Reach level 30 to unlock Ruins of Vel." }, m_Tips);
    }

    [Fact]
    public void OnlyOneDailyQuestIsActiveAndPaidActionsNeedTheVipRightAndTheCoin()
    {
        EnterInHall();
        QuestUI screen = BuildQuestScreen();
        // The daily quest button opens the quest screen on its daily list.
        NewObject("DailyQuestButton").AddComponent<QuestButtonOpen>().SendMessage("OnClick");
        // Row 0 of the daily table is the header, so quest 2001 (Wolf Hunt) is row 1.
        QuestDailyItem wolves = Row<QuestDailyItem>(screen.m_DailyQuestTableView, 1);
        Assert.True(wolves.m_AcceptBtn.activeSelf);

        wolves.SendMessage("OnAcceptBtnClick");
        // Accepting replies with state 2, which swaps the accept button for the abandon button.
        // The row is fetched again by index because the list may hand out a different cell after
        // it refreshes.
        RunUntil(delegate() { return Row<QuestDailyItem>(screen.m_DailyQuestTableView, 1).m_AbandonBtn.activeSelf; });
        wolves = Row<QuestDailyItem>(screen.m_DailyQuestTableView, 1);
        QuestDailyItem herbs = Row<QuestDailyItem>(screen.m_DailyQuestTableView, 2);
        Assert.True(Client.QuestMgr.AcceptedQuests.Contains(2001));
        Assert.False(herbs.m_AbandonBtn.activeSelf);
        // With 2001 already taken, accepting 2002 is refused locally with a tip, and no second
        // take request is sent.
        herbs.SendMessage("OnAcceptBtnClick");
        Assert.Equal(new List<string> { "Only one daily quest can be taken at a time." }, m_Tips);
        Assert.Equal(1, Count(ServerLog(), "C2S_QUEST_TAKE_DAILY_QUEST ("));

        // Level 2 from the enter reply lights 2 star sprites on the row.
        Assert.Equal(2, CountLit(wolves));
        Assert.True(wolves.m_DiamondBtn.activeSelf);
        Assert.False(wolves.m_FullBtn.activeSelf);
        Assert.True(wolves.m_AbandonBtn.activeSelf);

        // With the VIP level of 1 from the replies, neither the full-star nor the diamond action
        // opens a message box. The log checks at the end show that neither sends a request.
        wolves.SendMessage("OnFullBtnClick");
        wolves.SendMessage("OnDiamondBtnClick");
        Assert.Null(wolves.GetComponentInChildren<UIMessageBoxController>());

        // The refresh is paid in diamonds here: the balance is 8, and the box asks for 5.
        // Confirming sends the update request, and the reply raises the level from 2 to 4,
        // lighting 4 stars.
        wolves.SendMessage("OnRefreshBtnClick");
        UIMessageBoxController box = wolves.GetComponentInChildren<UIMessageBoxController>();
        Assert.Equal("Spend 5 diamonds to Refresh stars?", box.Message);
        box.SendMessage("OnClickOK");
        RunUntil(delegate() { return Client.QuestMgr.GetQuest(2001).Level == 4; });
        Assert.Equal(4, CountLit(wolves));

        CContainer bag = Client.Inventory.GetMainBag();
        // One slot is added to the main bag and filled with two of item 50001. After that, the
        // refresh prompt offers to use one of that item instead of diamonds.
        bag.IncreaseCapability(1);
        CItem biscuit = new CItem();
        biscuit.Init(50001, 2, 0, string.Empty);
        bag.SetItem(0, biscuit);
        wolves.SendMessage("OnRefreshBtnClick");
        box = wolves.GetComponentInChildren<UIMessageBoxController>();
        Assert.Equal("Use 1 Star Biscuit to refresh the stars?", box.Message);
        // Cancelling must send nothing, so the update-level request stays at the one sent for the
        // diamond refresh.
        box.SendMessage("OnClickCancel");

        string log = ServerLog();
        Assert.Contains("C2S_QUEST_UPDATE_LEVEL (100167) PBInt {\"int_value\":2001}", log);
        Assert.Equal(1, Count(log, "C2S_QUEST_UPDATE_LEVEL ("));
        Assert.Equal(0, Count(log, "C2S_QUEST_FINISH_DAILY_QUEST_DIRECT ("));
        Assert.Equal(0, Count(log, "C2S_QUEST_DAILY_QUEST_FULLSTAR ("));
    }

    [Fact]
    public void TheDailyQuestButtonOpensTheQuestScreenOnItsDailyList()
    {
        EnterInHall();
        QuestUI quests = BuildQuestScreen();

        // The screen was built inactive. The button activates it and shows only the daily list.
        NewObject("DailyQuestButton").AddComponent<QuestButtonOpen>().SendMessage("OnClick");
        Assert.True(quests.gameObject.activeSelf);
        Assert.True(quests.m_DailyQuestList.activeSelf);
        Assert.False(quests.m_QuestList.activeSelf);
        QuestDailyItem header = Row<QuestDailyItem>(quests.m_DailyQuestTableView, 0);
        // The 1/5 in the header comes from the day counts in the daily reset reply.
        Assert.Equal("Daily quests today: 1/5", header.m_TodayCount.text);
        Assert.Equal("[6fff20]Wolf Hunt[-]", Row<QuestDailyItem>(quests.m_DailyQuestTableView, 1).m_QuestName.text);
        Assert.Equal("[6fff20]Herb Gathering[-]", Row<QuestDailyItem>(quests.m_DailyQuestTableView, 2).m_QuestName.text);
        // Only the header and the two daily quests from the enter reply produce rows, so index 3
        // has none.
        Assert.Null(Row<QuestDailyItem>(quests.m_DailyQuestTableView, 3));
        // The main list shows only 1002, which is ready to hand in. Finished 1001 and
        // not-yet-acceptable 1004 get no row, so index 1 is empty.
        QuestItem errand = Row<QuestItem>(quests.m_QuestTableView, 0);
        Assert.Equal("[6fff20][Main] The Elder's Errand[-] : Bring the letter to Captain Ilse.", errand.m_QuestName.text);
        Assert.Equal("Hand in", errand.m_Button.text);
        Assert.Null(Row<QuestItem>(quests.m_QuestTableView, 1));
    }

    [Fact]
    public void AMainQuestEntryFoldedBackTakesItsShortHeightAgain()
    {
        EnterInHall();
        QuestUI quests = BuildQuestScreen();
        quests.gameObject.SetActive(true);
        QuestItem errand = Row<QuestItem>(quests.m_QuestTableView, 0);
        LKUITableViewCell cell = errand.GetComponent<LKUITableViewCell>();

        // The first click unfolds the entry: it shows the request label and grows the cell to
        // paddedScaleY.
        errand.SendMessage("OnClick");
        RunUntil(delegate() { return errand.m_Request.gameObject.activeSelf && cell.cellSize.y == errand.paddedScaleY; });
        errand.SendMessage("OnClick");
        // The second click plays the back sprite's TweenScale in reverse. The cell height is read
        // one tick after the tween ends, because that is when it returns to shrinkedScaleY.
        RunUntil(delegate() { return !errand.m_Back.GetComponent<TweenScale>().enabled; });
        Engine.Tick(0.02f);
        Assert.Equal(errand.shrinkedScaleY, cell.cellSize.y);
    }

    [Fact]
    public void AchievementsCountPointsOnceAndFoldOutOneCategoryAtATime()
    {
        EnterInHall();
        // Achievements 1 and 3 from the enter reply give a completed count of 2 before the panel
        // is built.
        RunUntil(delegate() { return Client.AchiMgr.CompleteCount == 2; });
        AchiUIController achievements = BuildAchievements();
        // Two of five achievements give 40 points and 2/5 = 40%.
        Assert.Equal("40", achievements.label_CurrentAchiPoint.text);
        Assert.Equal("2/5", achievements.label_CurrentCompletedValue.text);
        Assert.Equal("40%", achievements.label_CurrentCompletedPercent.text);
        AchiOneController[] rows = achievements.achi_node_moveable.GetComponentsInChildren<AchiOneController>(false);
        Assert.Equal(new string[] { "First Steps", "Errand Runner" }, new string[] { rows[0].achi_name.text, rows[1].achi_name.text });
        Assert.Equal(new string[] { "Finished", "In progress" }, new string[] { rows[0].achi_finished.text, rows[1].achi_finished.text });

        NpcDialog dialog = BuildCity();
        UILabel label;
        // Handing in 1002 makes the server report achievements 2 and 1. Achievement 1 was already
        // complete, so only 2 counts. The count goes from 2 to 3, not 4, the points from 40 to 60,
        // and the share to 3/5 = 60%.
        BuildGuide(out label).SendMessage("OnClick");
        dialog.HandInButton.SendMessage("OnClick");
        RunUntil(delegate() { return achievements.label_CurrentAchiPoint.text == "60"; });
        // The completed and percent labels are checked one tick after the points label changes, so
        // they have had a frame to catch up.
        Engine.Tick(0.02f);
        Assert.Equal(3, Client.AchiMgr.CompleteCount);
        Assert.Equal("3/5", achievements.label_CurrentCompletedValue.text);
        Assert.Equal("60%", achievements.label_CurrentCompletedPercent.text);
        rows = achievements.achi_node_moveable.GetComponentsInChildren<AchiOneController>(false);
        Assert.Equal("Finished", rows[1].achi_finished.text);

        AchiType1Controller first = (AchiType1Controller)achievements.achi_type1[0];
        AchiType1Controller second = (AchiType1Controller)achievements.achi_type1[1];
        // The first category starts folded out with its 4 rows active while the second shows none.
        Assert.Equal(4, ActiveRows(first));
        Assert.Equal(0, ActiveRows(second));
        // Clicking the second category folds the first one in. The 30 ticks of 0.02 s give the
        // fold animation 0.6 s to finish before the rows are counted.
        second.SendMessage("OnClick");
        for (int i = 0; i < 30; i++)
        {
            Engine.Tick(0.02f);
        }
        Assert.Equal(0, ActiveRows(first));
        Assert.Equal(2, ActiveRows(second));
        Assert.True(second.GetType2Opened());
        Assert.False(first.GetType2Opened());
    }

    /// <summary>
    /// Counts a category's sub-rows that are active themselves, which is how an open category
    /// shows.
    /// </summary>
    private static int ActiveRows(AchiType1Controller category)
    {
        int count = 0;
        foreach (GameObject row in category.achi_type2)
        {
            if (row.activeSelf)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Wires the three achievement prefabs (sub-row, category, achievement node) and the panel that
    /// uses them. The back sprites' y scales of 30 and 40 and the -40 start and spacing set each
    /// row's height and position.
    /// </summary>
    private AchiUIController BuildAchievements()
    {
        GameObject type2 = NewObject("AchiType2Prefab");
        type2.AddComponent<UIDragObject>();
        UIRadioLableButton radio = type2.AddComponent<UIRadioLableButton>();
        radio.label = Widget<UILabel>(type2, "Label");
        Widget<UISprite>(type2, "Back").transform.localScale = new Vector3(1f, 30f, 1f);

        GameObject type1 = NewObject("AchiType1Prefab");
        type1.AddComponent<UIDragObject>();
        AchiType1Controller category = type1.AddComponent<AchiType1Controller>();
        Widget<UILabel>(type1, "Label");
        category.bg = Widget<UISprite>(type1, "Back");
        category.bg.transform.localScale = new Vector3(1f, 40f, 1f);
        category.type_collect = Widget<UIWidget>(type1, "Rows").gameObject;
        category.type2_prefeb = type2;
        category.type2_start_postion = -40f;
        category.type2_space = -40f;

        GameObject node = NewObject("AchiNodePrefab");
        node.AddComponent<UIDragObject>();
        AchiOneController one = node.AddComponent<AchiOneController>();
        one.achi_icon = Widget<UISprite>(node, "Icon");
        one.achi_name = Widget<UILabel>(node, "Name");
        one.achi_desc = Widget<UILabel>(node, "Desc");
        one.achi_finished = Widget<UILabel>(node, "Finished");
        one.achi_point = Widget<UILabel>(node, "Point");
        one.achi_point_bg = Widget<UISprite>(node, "PointBack");

        GameObject screen = NewObject("Achievement");
        // The panel stays inactive while its fields are set, because AddComponent on an inactive
        // object runs Awake only once the object is activated. The tick after activation lets it
        // build its categories and rows.
        screen.SetActive(false);
        AchiUIController ui = screen.AddComponent<AchiUIController>();
        ui.achi_type1_prefeb = type1;
        ui.achi_node = node;
        ui.panel = screen.AddComponent<UIPanel>();
        ui.left_box_moveable = Widget<UIWidget>(screen, "Left").transform;
        ui.achi_node_moveable = Widget<UIWidget>(screen, "Right").transform;
        ui.label_CurrentAchiPoint = Widget<UILabel>(screen, "Point");
        ui.label_CurrentCompletedValue = Widget<UILabel>(screen, "Completed");
        ui.label_CurrentCompletedPercent = Widget<UILabel>(screen, "Percent");
        ui.slider_AchiPointPercent = Widget<UISlider>(screen, "Slider");
        screen.SetActive(true);
        Engine.Tick(0.02f);
        return ui;
    }

    /// <summary>
    /// Enters the hall, then waits for both the daily quest list and a non-zero coin balance. Both
    /// arrive in later replies than the enter reply itself.
    /// </summary>
    private void EnterInHall()
    {
        EnterHall();
        RunUntil(delegate() { return Client.QuestMgr.DailyQuests.Count > 0 && Client.ClientRole.coin > 0; });
        // Registers a star prefab, with a lit and an unlit sprite, under that resource path before
        // any daily row is built.
        GameObject star = new GameObject("QuestStar");
        QuestStarDisplay display = star.AddComponent<QuestStarDisplay>();
        display.m_Star = Widget<UISprite>(star, "Star");
        display.m_NoStar = Widget<UISprite>(star, "NoStar");
        Resources.AddPrefab("prefab/UI/QuestStar", star);
    }

    /// <summary>
    /// GetComponentsInChildren(false) skips inactive objects, so only the lit "Star" sprites are
    /// counted, not the unlit ones.
    /// </summary>
    private static int CountLit(QuestDailyItem row)
    {
        int count = 0;
        foreach (UISprite sprite in row.GetComponentsInChildren<UISprite>(false))
        {
            if (sprite.name == "Star")
            {
                count++;
            }
        }
        return count;
    }

    private NpcDialog BuildCity()
    {
        GameObject city = NewObject("City");
        // The city and dialog are kept inactive until the dialog is wired in, so their Awake sees
        // the fields already set. The tick lets the city start before the dialog is used.
        city.SetActive(false);
        CityControl control = city.AddComponent<CityControl>();
        GameObject dialogObject = NewObject("NpcDialog");
        dialogObject.SetActive(false);
        NpcDialog dialog = dialogObject.AddComponent<NpcDialog>();
        dialog.NameLabel = Widget<UILabel>(dialogObject, "Name");
        dialog.DialogLabel = Widget<UILabel>(dialogObject, "Dialog");
        dialog.TakeButton = Widget<UIImageButton>(dialogObject, "Take").gameObject;
        dialog.HandInButton = Widget<UIImageButton>(dialogObject, "HandIn").gameObject;
        control.NpcDialog = dialog;
        city.SetActive(true);
        Engine.Tick(0.02f);
        return dialog;
    }

    /// <summary>
    /// The guide object is activated only after its portrait and name label exist, so it finds them
    /// when it wakes.
    /// </summary>
    private QuestGuide BuildGuide(out UILabel label)
    {
        GameObject go = NewObject("QuestGuide");
        go.SetActive(false);
        QuestGuide guide = go.AddComponent<QuestGuide>();
        Widget<UITexture>(go, "Portrait").material = new Material((Shader)null);
        label = Widget<UILabel>(go, "Name");
        go.SetActive(true);
        return guide;
    }

    /// <summary>
    /// Searches inactive cells too, but returns only an active cell whose cellIndex matches. It
    /// returns null when the table shows no row at that index, which the tests use to check how
    /// many rows there are.
    /// </summary>
    private static T Row<T>(LKUITableView table, int index) where T : Component
    {
        foreach (LKUITableViewCell cell in table.GetComponentsInChildren<LKUITableViewCell>(true))
        {
            if (cell.gameObject.activeSelf && cell.cellIndex == index)
            {
                return cell.GetComponent<T>();
            }
        }
        return null;
    }

    /// <summary>
    /// The quest screen under the main panel, closed, with its main list shown and its two row prefabs.
    /// </summary>
    private QuestUI BuildQuestScreen()
    {
        // The screen is a child of an object carrying a UIViewController.
        GameObject panel = NewObject("MainUIPanel");
        panel.AddComponent<UIViewController>();
        GameObject screen = Child(panel, "Quest");
        screen.SetActive(false);
        QuestUI quests = screen.AddComponent<QuestUI>();
        quests.m_QuestTableView = Widget<QuestTableView>(screen, "Main");
        quests.m_DailyQuestTableView = Widget<QuestTableView>(screen, "Daily");
        quests.m_QuestTableView.tableType = TableType.Advance;
        quests.m_DailyQuestTableView.tableType = TableType.Advance;
        quests.m_QuestList = quests.m_QuestTableView.gameObject;
        quests.m_DailyQuestList = quests.m_DailyQuestTableView.gameObject;
        // The daily list starts hidden, so the screen opens on the main list unless something
        // switches it.
        quests.m_DailyQuestList.SetActive(false);
        quests.m_QuestItemPrefab = BuildMainRow();
        quests.m_QuestDailyItemPrefab = BuildDailyRow();
        return quests;
    }

    /// <summary>
    /// Builds the main quest row prefab with the cell identifier the table uses and the labels,
    /// sprites and collider the row reads.
    /// </summary>
    private GameObject BuildMainRow()
    {
        GameObject go = Prefab("QuestItem");
        go.AddComponent<LKUITableViewCell>().identifier = "QuestItem";
        go.AddComponent<BoxCollider>();
        QuestItem row = go.AddComponent<QuestItem>();
        row.m_Back = Widget<UISlicedSprite>(go, "Back");
        row.m_Button = Widget<UILabel>(go, "Button");
        row.m_QuestName = Widget<UILabel>(go, "QuestName");
        row.m_RequestTitle = Widget<UILabel>(go, "RequestTitle");
        row.m_AwardTitle = Widget<UILabel>(go, "AwardTitle");
        row.m_Request = Widget<UILabel>(go, "Request");
        row.m_Award = Widget<UILabel>(go, "Award");
        row.m_Line1 = Widget<UISprite>(go, "Line1");
        row.m_Line3 = Widget<UISprite>(go, "Line3");
        return go;
    }

    private GameObject BuildDailyRow()
    {
        GameObject go = Prefab("QuestDailyItem");
        go.AddComponent<LKUITableViewCell>().identifier = "QuestDailyItem";
        QuestDailyItem row = go.AddComponent<QuestDailyItem>();
        row.m_Back = Widget<UISlicedSprite>(go, "Back");
        row.m_BackGround = Widget<UISlicedSprite>(go, "BackGround");
        // These are sprite names the row switches between, not widgets.
        row.m_BigSprite = "quest_big";
        row.m_ActiveSprite = "quest_small";
        row.m_TodayCount = Widget<UILabel>(go, "TodayCount");
        row.m_QuestName = Widget<UILabel>(go, "QuestName");
        row.m_Award = Widget<UILabel>(go, "Award");
        row.m_AwardTitle = Widget<UILabel>(go, "AwardTitle");
        row.m_QuestDesc = Widget<UILabel>(go, "QuestDesc");
        row.m_Button = Widget<UILabel>(go, "Button");
        row.m_DiamondBtn = Widget<UISprite>(go, "DiamondBtn").gameObject;
        row.m_AbandonBtn = Widget<UISprite>(go, "AbandonBtn").gameObject;
        row.m_AcceptBtn = Widget<UISprite>(go, "AcceptBtn").gameObject;
        row.m_RefreshBtn = Widget<UISprite>(go, "RefreshBtn").gameObject;
        row.m_FullBtn = Widget<UISprite>(go, "FullBtn").gameObject;
        row.m_Line = Widget<UISprite>(go, "Line");
        return go;
    }
}
