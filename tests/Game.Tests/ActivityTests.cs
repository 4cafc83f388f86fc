/*
 * Drives the hall's bonus buttons, the activity manager and the New-Year festival screen against a
 * table of scripted server replies. The constructor hands that table to GameSession and registers
 * a TextTip prefab. Each test enters the hall, builds its screen's object tree by hand while it is
 * inactive, activates it, then ticks with RunUntil until a condition holds. It then checks labels,
 * positions and the requests written to the server log. The Game singletons collection keeps these
 * tests from running in parallel with the other classes that share the client singletons.
 */
using net_protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// The hall's bonus buttons and award rings, the running activities and the New-Year festival screen.
/// </summary>
[Collection("Game singletons")]
public class ActivityTests : GameSession
{
    /// <summary>
    /// Each line names a client request, with its body type after the colon, then the reply opcode,
    /// the reply type and a JSON body; a request with several lines gets several replies, and
    /// "$request.int_value" stands for the value the client sent. The C2S_ENTER lines arrive as the
    /// hall is entered: activities 6 and 9 start, then 9 ends, and the daily reset sets day count
    /// type 1 to 2. The exchange answers with lantern counts 3002:2 and 3003:1, and the tiger buy
    /// lowers day count type 1 to 1.
    /// </summary>
    private const string Replies =
        "C2S_ENTER:PBLong  S2C_DAILY_DATA_RESET  S2CDailyDataReset  {\"alchemy\":{\"max_count\":3,\"use_count\":0,\"money\":0},\"day_count\":{\"day_count\":[{\"type\":1,\"count\":2}]},\"scene_day_count\":{\"scene_day_count\":[]}}\n" +
        "C2S_ENTER:PBLong  S2C_LEVEL_DAY_AWARD  S2CLevelAwardUpdate  {\"elemList\":[{\"awardId\":1,\"status\":2},{\"awardId\":2,\"status\":1}],\"awardId\":0}\n" +
        "C2S_ENTER:PBLong  S2C_SEVEN_DAY_AWARD  S2C7DayAwardUpdate  {\"elemList\":[{\"awardId\":1,\"status\":2},{\"awardId\":2,\"status\":0}],\"awardId\":0}\n" +
        "C2S_ENTER:PBLong  S2C_EARLY_ACTIVITY_BTN_DISPLAY  PBInt  {\"int_value\":1}\n" +
        "C2S_ENTER:PBLong  S2C_ACTIVITY_LIST  S2CActivity  {\"activity\":[{\"activity_id\":6},{\"activity_id\":9}]}\n" +
        "C2S_ENTER:PBLong  S2C_ACTIVITY_WILL_END  PBActivity  {\"activity_id\":6}\n" +
        "C2S_ENTER:PBLong  S2C_ACTIVITY_END  PBActivity  {\"activity_id\":9}\n" +
        "C2S_GIFTPKG_CONTENT  S2C_GIFT_INFO_CONTENT  PBString  {\"str_value\":\"Gifts for the first days of the server\"}\n" +
        "C2S_NEW_YEAR_GIFT  S2C_NEW_YEAR_GIFT  S2CNewYearGift  {\"gifts\":[{\"giftId\":3002,\"count\":4},{\"giftId\":3009,\"count\":7}]}\n" +
        "C2S_NEW_YEAR_GIFT_EXCHANGE:PBInt  S2C_NEW_YEAR_GIFT_EXCHANGE_SUCC  PBInt  {\"int_value\":\"$request.int_value\"}\n" +
        "C2S_NEW_YEAR_GIFT_EXCHANGE:PBInt  S2C_NEW_YEAR_GIFT  S2CNewYearGift  {\"gifts\":[{\"giftId\":3002,\"count\":2},{\"giftId\":3003,\"count\":1}]}\n" +
        "C2S_NEWTIGER_BUY:PBInt  S2C_NEW_TIGER_BUY  PBInt  {\"int_value\":\"$request.int_value\"}\n" +
        "C2S_NEWTIGER_BUY:PBInt  S2C_DAY_COUNT_UPDATE  PBDayCount  {\"type\":1,\"count\":1}\n";

    public ActivityTests() : base(Replies)
    {
        // The trade and gift tips are read back through a TextTip's m_Label, so the prefab
        // registered under this path carries a Label child.
        GameObject tip = new GameObject("TextTip");
        tip.AddComponent<TextTip>().m_Label = Widget<UILabel>(tip, "Label");
        Resources.AddPrefab("Prefab/UI/TextTip", tip);
    }

    [Fact]
    public void BonusButtonsLineUpByIndexAndRingTheAwardsThatAreReady()
    {
        EnterHall();
        // Waits for the single gift package text request; the last assert checks that building the
        // buttons does not ask for it again.
        RunUntil(delegate() { return Count(ServerLog(), "C2S_GIFTPKG_CONTENT (") == 1; });
        GameObject column = NewObject("MarketBtns");
        // The column is built inactive so its controllers start only once Btns and every ring's
        // m_showType and m_Circle are set, at the SetActive(true) below.
        column.SetActive(false);
        MarketBtnController market = column.AddComponent<MarketBtnController>();
        market.Btns = new GameObject[3];
        CircleEffectController[] rings = new CircleEffectController[3];
        // Button 0 rings for the big gift, 1 for the level award and 2 for the seven-day award. Of
        // the two award replies, only the level list holds an entry with status 1, and of rings 1
        // and 2 only ring 1 is expected lit.
        CircleType[] types = new CircleType[] { CircleType.CT_BigGift, CircleType.CT_LevelAward, CircleType.CT_SevenDayAward };
        for (int i = 0; i < 3; i++)
        {
            rings[i] = Widget<CircleEffectController>(column, "Btn" + i);
            rings[i].m_showType = types[i];
            rings[i].m_Circle = Widget<UISprite>(column, "Circle" + i).gameObject;
            rings[i].m_Circle.SetActive(false);
            market.Btns[i] = rings[i].gameObject;
        }
        column.SetActive(true);
        RunUntil(delegate() { return rings[0].m_Circle.activeSelf; });
        // Shown buttons stack 100 apart from y -125 in index order. Alone, button 0 sits at -125;
        // with panels 1 and 2 open, button 1 is at -225 and button 2 at -325. Button 1 starts
        // hidden because no panel of index 1 is open yet.
        Assert.Equal(new Vector3(50f, -125f, 1f), market.Btns[0].transform.localPosition);
        Assert.False(market.Btns[1].activeSelf);

        GameObject[] panels = new GameObject[3];
        // The loop starts at 1, so panels[0] stays null; each SendNotifyCation carries the index
        // of the button it should bring up.
        for (int i = 1; i < 3; i++)
        {
            panels[i] = NewObject("BonusPanel" + i);
            panels[i].SetActive(false);
            panels[i].AddComponent<SendNotifyCation>().index = i;
        }
        // Panel 2 opens before panel 1, yet the positions checked below still follow the indices,
        // not the opening order.
        panels[2].SetActive(true);
        panels[1].SetActive(true);
        RunUntil(delegate() { return rings[1].m_Circle.activeSelf && market.Btns[2].transform.localPosition.y == -325f; });
        Assert.Equal(new Vector3(50f, -225f, 1f), market.Btns[1].transform.localPosition);
        // The ring takes its button's x and y, but z -1 against the button's 1.
        Assert.Equal(new Vector3(50f, -225f, -1f), rings[1].m_Circle.transform.localPosition);
        Assert.False(rings[2].m_Circle.activeSelf);

        // Closing panel 1 hides button 1 within the same call, while button 2 needs frames to move
        // up into the freed -225.
        panels[1].SetActive(false);
        Assert.False(market.Btns[1].activeSelf);
        RunUntil(delegate() { return market.Btns[2].transform.localPosition.y == -225f; });
        Assert.Equal(new Vector3(50f, -125f, 1f), market.Btns[0].transform.localPosition);
        Assert.Equal(1, Count(ServerLog(), "C2S_GIFTPKG_CONTENT ("));
    }

    [Fact]
    public void RunningActivitiesFollowTheServersListStartsAndEnds()
    {
        EnterHall();
        // The end of activity 9 arrives after the list that started it, so the test waits for that
        // end. Activity 6 was only warned of its end and still runs, which leaves a count of 1.
        RunUntil(delegate() { return !Client.ActivityMgr.HasRunActivity(9); });
        Assert.True(Client.ActivityMgr.HasRunActivity(6));
        Assert.False(Client.ActivityMgr.AttackCity.BDoing);
        Assert.False(Client.ActivityMgr.PvpZSZZBeDoing);
        Assert.Equal(1, Client.ActivityMgr.RunActivityCount());
    }

    [Fact]
    public void FestivalShowsTheLanternsHeldAndGivesTheTigersGiftsWhileTheDayAllows()
    {
        EnterHall();
        // The templates live under an inactive holder so they never start on their own; the
        // lantern page clones them into its grids.
        GameObject prefabs = NewObject("Prefabs");
        prefabs.SetActive(false);
        TaLuoCellController lanternCell = Widget<TaLuoCellController>(prefabs, "LanternCell");
        lanternCell.ItemLogo = Widget<UITexture>(lanternCell.gameObject, "Logo");
        lanternCell.Lbl_Count = Widget<UILabel>(lanternCell.gameObject, "Count");
        TaLuoAwardCellController awardCell = Widget<TaLuoAwardCellController>(prefabs, "AwardCell");
        awardCell.Lbl_Group = Widget<UILabel>(awardCell.gameObject, "Group");
        awardCell.Lbl_Award = Widget<UILabel>(awardCell.gameObject, "Award");
        Widget<UIImageButton>(awardCell.gameObject, "Trade");

        GameObject screen = NewObject("ActivityYear");
        screen.SetActive(false);
        ChinaNewYearController festival = screen.AddComponent<ChinaNewYearController>();
        festival.m_UIPageController = Widget<UIPageController>(screen, "Pages");
        GameObject lanternPage = Widget<UISprite>(festival.m_UIPageController.gameObject, "LanternPage").gameObject;
        GameObject tigerPage = Widget<UISprite>(festival.m_UIPageController.gameObject, "NewYearPage").gameObject;
        // The tiger page sits at x 960, to the right of the lantern page at 0; after
        // OnNewYearBtnActive the page controller reports page 1.
        tigerPage.transform.localPosition = new Vector3(960f, 0f, 0f);
        festival.m_UIPageController.pages = new GameObject[] { lanternPage, tigerPage };
        LanternChangeController lanterns = lanternPage.AddComponent<LanternChangeController>();
        lanterns.m_ItemParent = Widget<UIGrid>(lanternPage, "Lanterns").gameObject;
        lanterns.m_ItemCell = lanternCell.gameObject;
        lanterns.m_AwardParent = Widget<UIGrid>(lanternPage, "Awards").gameObject;
        lanterns.m_AwardCell = awardCell.gameObject;
        NewTigerController tiger = tigerPage.AddComponent<NewTigerController>();
        tiger.m_tigerCount = Widget<UILabel>(tigerPage, "Count");
        tiger.m_tigerGifts = new NewTigerCellController[4];
        for (int i = 0; i < 4; i++)
        {
            NewTigerCellController gift = Widget<NewTigerCellController>(tigerPage, "Gift" + i);
            gift.m_tigerCost = Widget<UILabel>(gift.gameObject, "Cost");
            gift.m_logo = Widget<UITexture>(gift.gameObject, "Logo");
            gift.m_diamond = Widget<UISprite>(gift.gameObject, "Diamond");
            gift.m_btn = Widget<UIImageButton>(gift.gameObject, "Obtain").gameObject;
            tiger.m_tigerGifts[i] = gift;
        }
        screen.SetActive(true);

        // The cells are 3001 to 3003, not the reply's items. 3009, held 7 times, gets no cell.
        // 3001, held none, shows a blank count and a gray logo, and 3002 shows its 4 in white.
        RunUntil(delegate() { return lanterns.m_ItemParent.GetComponentsInChildren<TaLuoCellController>(true).Length == 3; });
        TaLuoCellController[] held = lanterns.m_ItemParent.GetComponentsInChildren<TaLuoCellController>(true);
        Assert.Equal(new int[] { 3001, 3002, 3003 }, new int[] { held[0].CurItemId, held[1].CurItemId, held[2].CurItemId });
        Assert.Equal(string.Empty, held[0].Lbl_Count.text);
        Assert.Equal(Color.gray, held[0].ItemLogo.color);
        Assert.Equal("4", held[1].Lbl_Count.text);
        Assert.Equal(Color.white, held[1].ItemLogo.color);
        TaLuoAwardCellController[] prizes = lanterns.m_AwardParent.GetComponentsInChildren<TaLuoAwardCellController>(true);
        Assert.Equal(2, prizes.Length);
        Assert.Equal("Red Lantern x3", prizes[0].Lbl_Group.text);
        Assert.Equal("Festival Chest x1", prizes[0].Lbl_Award.text);
        Assert.Equal(2, prizes[1].CurIndex);

        // After the confirmation, prize row 2 sends its CurIndex, 2, in the exchange request. The
        // replies set 3002 to 2 and 3003 to 1, and the grid still holds three cells, so the update
        // rewrites the cells instead of adding more.
        prizes[1].SendMessage("OnAwardBtn");
        UIMessageBoxController trade = MessageBoxShown();
        Assert.Equal("Trade these lanterns for the prize?", trade.Message);
        trade.SendMessage("OnClickOK");
        RunUntil(delegate() { return held[2].Lbl_Count.text == "1"; });
        Assert.Contains("C2S_NEW_YEAR_GIFT_EXCHANGE (" + NetOpcodes_C2SEnum.C2S_NEW_YEAR_GIFT_EXCHANGE + ") PBInt {\"int_value\":2}", ServerLog());
        Assert.Equal("2", held[1].Lbl_Count.text);
        Assert.Equal(3, lanterns.m_ItemParent.GetComponentsInChildren<TaLuoCellController>(true).Length);
        Assert.Equal("Traded!", prizes[1].GetComponentInChildren<TextTip>().m_Label.text);

        // The tiger page shows the day count of 2 from the daily reset. Gift 0 has no cost and no
        // diamond; gift 1 costs 30 with the diamond shown.
        festival.SendMessage("OnNewYearBtnActive");
        Assert.Equal(1, festival.m_UIPageController.GetLastPage());
        Assert.Equal("Festival gifts left today: 2", tiger.m_tigerCount.text);
        Assert.Equal(string.Empty, tiger.m_tigerGifts[0].m_tigerCost.text);
        Assert.False(tiger.m_tigerGifts[0].m_diamond.enabled);
        Assert.Equal("30", tiger.m_tigerGifts[1].m_tigerCost.text);
        Assert.True(tiger.m_tigerGifts[1].m_diamond.enabled);

        // Gift 3 is pressed first, yet only one buy request is logged. The buy reply lowers day
        // count type 1 to 1, and a TextTip under gift 0's button names the gift received.
        tiger.m_tigerGifts[3].SendMessage("OnObtainGift");
        tiger.m_tigerGifts[0].SendMessage("OnObtainGift");
        RunUntil(delegate() { return tiger.m_tigerCount.text == "Festival gifts left today: 1"; });
        Assert.Equal("You received [ffffff]Lucky Coin[-]!", tiger.m_tigerGifts[0].m_btn.GetComponentInChildren<TextTip>().m_Label.text);
        string log = ServerLog();
        Assert.Equal(1, Count(log, "C2S_NEWTIGER_BUY ("));
        Assert.Contains("PBInt {\"int_value\":1}", log);
    }
}
