/*
 * Tests for the alchemy panel, the honour shop and the sea-voyage board (StoreHouse), run against
 * a scripted server. The constructor registers the prefabs these screens instantiate. Loading the
 * StoreHouse level builds the board, and SailToStoreHouse waits until the board has fetched its
 * state. Each test drives a screen with SendMessage. It checks the labels, sprites and positions
 * shown, and counts requests in the server log to show which actions reached the server.
 */
using System.Threading;
using net_protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// Alchemy, the shops and the sea-voyage board: what each screen asks the server and shows of its answer.
/// </summary>
[Collection("Game singletons")]
public class EconomyTests : GameSession
{
    /// <summary>
    /// Each line pairs a client request with the reply message, its type and its JSON body. The two
    /// S2C_AUTHUR_DATA_LOAD entries give a small-sea board (life 2, position 2) and a great-sea
    /// board (life 4, buff, position 7). Position is 1-based: 2 puts the boat on room 1 and 7 on
    /// room 6. The red-diamond balance starts at 45 and the pay reply sets it to 25, which is 20
    /// less, the price the life-buy box shows.
    /// </summary>
    private const string Replies =
        "C2S_ENTER:PBLong  S2C_ALCHEMY  S2CAlchemy  {\"max_count\":3,\"use_count\":1,\"money\":0}\n" +
        "C2S_ENTER:PBLong  S2C_VIP_LEVEL_UPDATE  PBLong  {\"long_value\":5}\n" +
        "C2S_ENTER:PBLong  S2C_MEDAL_CHANGE  PBLong  {\"long_value\":640}\n" +
        "C2S_ENTER:PBLong  S2C_DIAMOND_BALANCE  S2CBalance  {\"balance\":[{\"subject\":1,\"amount\":45}]}\n" +
        "C2S_ENTER:PBLong  S2C_AUTHUR_DATA_LOAD  S2CAuthurMapRecoveryNotify  {\"isBigBoat\":0,\"life\":2,\"buff\":0,\"position\":2,\"recovery\":0}\n" +
        "C2S_ENTER:PBLong  S2C_AUTHUR_DATA_LOAD  S2CAuthurMapRecoveryNotify  {\"isBigBoat\":1,\"life\":4,\"buff\":1,\"position\":7,\"recovery\":0}\n" +
        "C2S_ALCHEMY       S2C_ALCHEMY  S2CAlchemy  {\"max_count\":3,\"use_count\":3,\"money\":1500}\n" +
        "C2S_AUTHUR_MAP_RECOVERY_NOTIFY  S2C_ENTER_STORE_HOUSE  S2CAuthurMapRecoveryNotify  {\"isBigBoat\":0,\"life\":1,\"buff\":0,\"position\":2,\"recovery\":0}\n" +
        "C2S_AUTHUR_MAP            S2C_PLAY_BOULT  S2CAuthurMap  {\"awardId\":5,\"count\":3,\"awardValue\":100,\"dam\":1,\"buff\":0,\"buffAward\":0,\"endBatch\":0}\n" +
        "C2S_AUTHUR_MAP_PAY        S2C_BUY_BOAT_HP  PBInt  {\"int_value\":5}\n" +
        "C2S_AUTHUR_MAP_PAY        S2C_DIAMOND_BALANCE  S2CBalance  {\"balance\":[{\"subject\":1,\"amount\":25}]}\n" +
        "C2S_AUTHUR_MAP_END_BATCH  S2C_AUTHUR_MAP_END_BATCH  S2CAuthurMapAwardList  {\"awards\":[{\"item_id\":0,\"item_count\":300}]}\n" +
        "C2S_AUTHUR_MAP_LIST_AWARD  S2C_AUTHUR_MAP_LIST_AWARD  S2CAuthurMapAwardList  {\"awards\":[{\"item_id\":0,\"item_count\":100},{\"item_id\":0,\"item_count\":120},{\"item_id\":0,\"item_count\":80}]}\n" +
        "C2S_AUTHUR_MAP_COUNT_AWARD  S2C_AUTHUR_MAP_COUNT_AWARD  S2CAuthurMapAwardList  {\"awards\":[{\"item_id\":0,\"item_count\":300},{\"item_id\":99,\"item_count\":3}]}\n";

    /// <summary>
    /// These are set by BuildStoreHouse when the StoreHouse level loads and stay null before that.
    /// SailToStoreHouse waits on m_Board for this reason.
    /// </summary>
    private StoreHouseUI m_Board;
    private AutoRideClick m_AutoRide;
    private AutoRideTenClick m_AutoRideTen;

    /// <summary>
    /// Registers the tip, award-box and award-log-row prefabs under the resource paths the screens
    /// load. A screen can then instantiate them with their labels already wired.
    /// </summary>
    public EconomyTests() : base(Replies)
    {
        GameObject tip = new GameObject("TextTip");
        tip.AddComponent<TextTip>().m_Label = Widget<UILabel>(tip, "Label");
        Resources.AddPrefab("Prefab/UI/TextTip", tip);
        GameObject box = new GameObject("StoreHouseBox");
        StoreHouseBoxController controller = box.AddComponent<StoreHouseBoxController>();
        controller.boxContent = Widget<UILabel>(box, "Content");
        controller.hpContent = Widget<UILabel>(box, "Hp");
        controller.titleLabel = Widget<UILabel>(box, "Title");
        Resources.AddPrefab("Prefab/UI/StoreHouseBox", box);
        GameObject row = new GameObject("AwardLogCell");
        AwardLogCell cell = row.AddComponent<AwardLogCell>();
        cell.m_name = Widget<UILabel>(row, "Name");
        cell.m_count = Widget<UILabel>(row, "Count");
        row.AddComponent<UIDragObject>();
        Resources.AddPrefab("Prefab/UI/AwardLogCell", row);
    }

    protected override void OnLevelLoaded(string name)
    {
        base.OnLevelLoaded(name);
        if (name == "StoreHouse")
        {
            BuildStoreHouse();
        }
    }

    /// <summary>
    /// Rooms sit 100 apart on x at y 50 and start with sprite "sea". The tests can then compare the
    /// boat and circle positions with room positions and watch room sprites change. Each auto-ride
    /// button holds both buttons so it can disable the other while it runs. Both send their
    /// messages to the board root.
    /// </summary>
    private void BuildStoreHouse()
    {
        NewObject("BackMusic").AddComponent<BackMusic>();
        GameObject root = NewObject("StoreHouseUI");
        root.SetActive(false);
        m_Board = root.AddComponent<StoreHouseUI>();
        m_Board.m_boat = Widget<UISprite>(root, "Boat").gameObject;
        m_Board.m_littleBoat = Widget<UISprite>(root, "LittleBoat").gameObject;
        m_Board.m_bigBoat = Widget<UISprite>(root, "BigBoat").gameObject;
        m_Board.m_bigBoat.AddComponent<BoxCollider>();
        m_Board.m_RuleTips = Widget<UISprite>(root, "RuleTips").gameObject;
        AwardLog log = Widget<AwardLog>(root, "LogUI");
        log.m_CellList = Widget<UISprite>(log.gameObject, "Cells").gameObject;
        m_Board.m_LogUI = log.gameObject;
        m_Board.m_HpSprite = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            m_Board.m_HpSprite[i] = Widget<UISprite>(root, "Hp" + i).gameObject;
        }
        m_Board.m_RoomSprite = new UISprite[8];
        for (int i = 0; i < 8; i++)
        {
            m_Board.m_RoomSprite[i] = Widget<UISprite>(root, "Room" + i);
            m_Board.m_RoomSprite[i].transform.localPosition = new Vector3(100f * i, 50f, 0f);
            m_Board.m_RoomSprite[i].spriteName = "sea";
        }
        m_Board.m_boult = Widget<BoultAnimation>(root, "Boult");
        m_Board.m_boult.gameObject.AddComponent<UISprite>();
        m_Board.m_boult.gameObject.AddComponent<BoxCollider>();
        m_Board.m_circle = Widget<UISprite>(root, "Circle").gameObject;
        m_Board.m_Buff = Widget<UISprite>(root, "Buff").gameObject;
        m_Board.m_ChangeBtn = Widget<UIImageButton>(root, "ChangeBtn");
        Widget<UILabel>(m_Board.m_ChangeBtn.gameObject, "Label");
        m_Board.m_background = Widget<UITexture>(root, "Background");

        UIImageButton autoButton = Widget<UIImageButton>(root, "AutoRide");
        Widget<UILabel>(autoButton.gameObject, "Label");
        UIImageButton tenButton = Widget<UIImageButton>(root, "AutoRideTen");
        Widget<UILabel>(tenButton.gameObject, "Label");
        m_AutoRide = autoButton.gameObject.AddComponent<AutoRideClick>();
        m_AutoRide.m_AutoRideBtn = autoButton;
        m_AutoRide.m_AutoRideTenBtn = tenButton;
        m_AutoRide.target = root;
        m_AutoRide.functionName1 = "OnStartAutoRide";
        m_AutoRide.functionName2 = "OnEndAutoRide";
        m_AutoRideTen = tenButton.gameObject.AddComponent<AutoRideTenClick>();
        m_AutoRideTen.m_AutoRideBtn = autoButton;
        m_AutoRideTen.m_AutoRideTenBtn = tenButton;
        m_AutoRideTen.target = root;
        m_AutoRideTen.functionName = "OnAutoRideTen";
        root.SetActive(true);
    }

    /// <summary>
    /// The first recovery notify lowers the lives from 2 to 1. The board is ready once one life
    /// sprite is lit.
    /// </summary>
    private void SailToStoreHouse()
    {
        EnterHall();
        Singleton<Client>.Instance.AsyncLoadLevel("StoreHouse", EClientState.E_CS_StoreHouse);
        RunUntil(delegate() { return m_Board != null && Count(ServerLog(), "C2S_AUTHUR_MAP_RECOVERY_NOTIFY (") == 1; });
        RunUntil(delegate() { return ActiveHp() == 1; });
    }

    /// <summary>
    /// Runs frames for a tenth of a second, long enough for a request sent to reach the server's log.
    /// </summary>
    private static void Settle()
    {
        for (int i = 0; i < 20; i++)
        {
            Engine.Tick(0.02f);
            Thread.Sleep(5);
        }
    }

    /// <summary>
    /// The number of lit life sprites, which is the lives the board shows.
    /// </summary>
    private int ActiveHp()
    {
        int count = 0;
        foreach (GameObject hp in m_Board.m_HpSprite)
        {
            if (hp.activeSelf)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// The day starts with 1 of 3 uses. One press makes the server report 3 used and 1500 gold. A
    /// further press is refused locally with a message box, and no second C2S_ALCHEMY is sent.
    /// </summary>
    [Fact]
    public void AlchemyTurnsDiamondsIntoGoldUntilTheDayIsUsedUp()
    {
        EnterHall();
        GameObject panel = NewObject("Dymond2Money");
        panel.SetActive(false);
        Dymond2Money alchemy = panel.AddComponent<Dymond2Money>();
        alchemy.m_Dymond = Widget<Gold>(panel, "Dymond");
        alchemy.m_Dymond.Lbl_Gold = Widget<UILabel>(alchemy.m_Dymond.gameObject, "Label");
        alchemy.m_Moneny = Widget<Gold>(panel, "Money");
        alchemy.m_Moneny.Lbl_Gold = Widget<UILabel>(alchemy.m_Moneny.gameObject, "Label");
        alchemy.Back_tex = Widget<UITexture>(panel, "Back");
        alchemy.Back_tex.material = new Material(Shader.Find("Unlit/Texture"));
        panel.SetActive(true);
        Engine.Tick(0.02f);

        Assert.Equal(1, Singleton<Client>.Instance.CurAlchemyCountOfDay);
        // At 1 use the diamond cost is 4 and the gold is 1500. After the reply reports 3 uses, the
        // cost label reads 8.
        Assert.Equal("4", alchemy.m_Dymond.Lbl_Gold.text);
        Assert.Equal("1500", alchemy.m_Moneny.Lbl_Gold.text);

        alchemy.SendMessage("OnClickOK");
        RunUntil(delegate() { return Singleton<Client>.Instance.CurAlchemyCountOfDay == 3; });
        Assert.Equal("8", alchemy.m_Dymond.Lbl_Gold.text);
        Assert.Equal("You got 1500 gold.", panel.GetComponentInChildren<TextTip>().m_Label.text);

        alchemy.SendMessage("OnClickOK");
        Assert.Equal("No alchemy left today.", MessageBoxShown().Message);
        Settle();
        Assert.Equal(1, Count(ServerLog(), "C2S_ALCHEMY ("));

        // Reactivating the panel refreshes it. At level 95 the offered gold is 3000, so the amount
        // depends on the role level.
        Client.ClientRole.level = 95;
        panel.SetActive(false);
        panel.SetActive(true);
        Assert.Equal("3000", alchemy.m_Moneny.Lbl_Gold.text);
    }

    /// <summary>
    /// The boat starts on room 1 (position 2). A roll of 3 moves the circle to room 4 (2 + 3 = 5,
    /// index 4) and opens the award box. The damage 1 takes the last life. The next roll then asks
    /// to buy a life, and the 5-life reply makes further rolls free of charge.
    /// </summary>
    [Fact]
    public void StoreHouseRollSailsTheBoatToTheServersRoomAndNeedsALife()
    {
        SailToStoreHouse();
        Assert.Equal(m_Board.m_RoomSprite[1].transform.localPosition, m_Board.m_boat.transform.localPosition);

        m_Board.SendMessage("OnPlayBoult");
        // The dice collider stays off until the award box is confirmed, so a second roll can't
        // start mid-move.
        Assert.False(m_Board.m_boult.collider.enabled);
        RunUntil(delegate() { return m_Board.GetComponentInChildren<StoreHouseBoxController>() != null; });
        StoreHouseBoxController award = m_Board.GetComponentInChildren<StoreHouseBoxController>();
        Assert.Equal("You found 100 gold.", award.boxContent.text);
        Assert.Equal("The boat lost a life.", award.hpContent.text);
        Assert.False(m_Board.m_boat.activeSelf);
        Assert.Equal(m_Board.m_RoomSprite[4].transform.localPosition, m_Board.m_circle.transform.localPosition);
        Assert.Equal("room_gold_open", m_Board.m_RoomSprite[4].spriteName);
        Assert.Equal("room_gold", m_Board.m_RoomSprite[2].spriteName);
        award.SendMessage("OnOKClicked");
        Assert.Equal(0, ActiveHp());
        Assert.True(m_Board.m_boult.collider.enabled);

        // With 0 lives, a roll first offers a life for 20 diamonds. Accepting sends the pay
        // request, whose reply sets 5 lives.
        m_Board.SendMessage("OnPlayBoult");
        UIMessageBoxController buy = MessageBoxShown();
        Assert.Equal("Buy a life for 20 diamonds?", buy.Message);
        buy.SendMessage("OnClickOK");
        RunUntil(delegate() { return ActiveHp() == 5; });
        // With lives left, OnBuyHp shows no box and sends nothing: the pay count below is still 1.
        m_Board.SendMessage("OnBuyHp");
        Assert.Null(MessageBoxShown());
        m_Board.SendMessage("OnPlayBoult");
        RunUntil(delegate() { return Count(ServerLog(), "C2S_AUTHUR_MAP (") == 2; });
        Assert.Equal(1, Count(ServerLog(), "C2S_AUTHUR_MAP_PAY ("));
    }

    /// <summary>
    /// The small-sea board offers a switch to the great sea and a 3-ride button. The run sends one
    /// start-batch, three rolls and one end-batch. The first roll takes the only life, so one life
    /// is bought, leaving 45 - 20 = 25 diamonds. The single auto-ride button stays disabled until
    /// the run ends.
    /// </summary>
    [Fact]
    public void AutoRideTenBuysLivesWithRedDiamondsAndEndsAfterTheConfiguredRides()
    {
        SailToStoreHouse();
        Assert.True(m_Board.m_ChangeBtn.gameObject.activeSelf);
        Assert.Equal("Great sea", m_Board.m_ChangeBtn.GetComponentInChildren<UILabel>().text);
        Assert.True(m_AutoRideTen.gameObject.activeSelf);
        Assert.Equal("Ride 3 times", m_AutoRideTen.GetComponentInChildren<UILabel>().text);

        m_AutoRideTen.SendMessage("OnClick");
        Assert.False(m_AutoRide.m_AutoRideBtn.enable);
        RunUntil(delegate() { return Count(ServerLog(), "C2S_AUTHUR_MAP_END_BATCH (") == 1; });
        RunUntil(delegate() { return m_AutoRide.m_AutoRideBtn.enable; });

        string log = ServerLog();
        Assert.Equal(1, Count(log, "C2S_AUTHUR_MAP_START_BATCH ("));
        Assert.Equal(3, Count(log, "C2S_AUTHUR_MAP ("));
        Assert.Equal(1, Count(log, "C2S_AUTHUR_MAP_PAY ("));
        Assert.Equal(25, Client.RedDiamond);
        Assert.True(m_Board.m_boult.collider.enabled);

        // The summary log shows the count-award reply. Item 0 is listed as 300 gold, and the entry
        // with count 3 as "Rides: 3".
        m_Board.SendMessage("OnViewSumLog");
        Assert.True(m_Board.m_LogUI.activeSelf);
        RunUntil(delegate() { return m_Board.m_LogUI.GetComponentsInChildren<AwardLogCell>(true).Length == 2; });
        AwardLogCell[] rows = m_Board.m_LogUI.GetComponentsInChildren<AwardLogCell>(true);
        Assert.Equal("Gold", rows[0].m_name.text);
        Assert.Equal("300", rows[0].m_count.text);
        Assert.Equal("Rides: 3", rows[1].m_count.text);

        // The plain log lists the three list-award rows, the third being 80 gold.
        m_Board.SendMessage("OnViewLog");
        RunUntil(delegate() { return m_Board.m_LogUI.GetComponentsInChildren<AwardLogCell>(true).Length == 3; });
        rows = m_Board.m_LogUI.GetComponentsInChildren<AwardLogCell>(true);
        Assert.Equal("Gold", rows[2].m_name.text);
        Assert.Equal("80", rows[2].m_count.text);
    }

    /// <summary>
    /// Switching to the great sea loads the second data-load state: 4 lives, the buff, the boat on
    /// room 6, and deep rooms. Another recovery notify then drops the lives to 1. An auto ride
    /// rolls once and loses that life. A life there costs 200, more than the 45 red diamonds held,
    /// so the board ends the run with no pay request and the label goes back to "Auto ride".
    /// </summary>
    [Fact]
    public void GreatSeaBoardHasItsOwnShipAndEndsAnAutoRideWhenALifeCostsMoreThanTheRedDiamonds()
    {
        SailToStoreHouse();
        Assert.Equal("room_gold", m_Board.m_RoomSprite[0].spriteName);

        m_Board.SendMessage("OnChangeStatusClick");
        Assert.False(Client.StoreHouseMgr.isEasy);
        Assert.Equal("Small sea", m_Board.m_ChangeBtn.GetComponentInChildren<UILabel>().text);
        Assert.Equal("superbigboat", m_Board.m_bigBoat.GetComponent<UISprite>().spriteName);
        Assert.Equal(4, ActiveHp());
        Assert.True(m_Board.m_Buff.activeSelf);
        Assert.Equal(m_Board.m_RoomSprite[6].transform.localPosition, m_Board.m_boat.transform.localPosition);
        Assert.Equal("deep_gold", m_Board.m_RoomSprite[0].spriteName);
        Assert.Equal(200, Client.StoreHouseMgr.GetDiamondNumber());
        RunUntil(delegate() { return ActiveHp() == 1; });
        Assert.Equal(2, Count(ServerLog(), "C2S_AUTHUR_MAP_RECOVERY_NOTIFY ("));

        m_AutoRide.SendMessage("OnClick");
        Assert.Equal("Stop", m_AutoRide.GetComponentInChildren<UILabel>().text);
        Assert.False(m_AutoRide.m_AutoRideTenBtn.enable);
        RunUntil(delegate() { return m_AutoRide.m_AutoRideTenBtn.enable; });
        string log = ServerLog();
        Assert.Equal(1, Count(log, "C2S_AUTHUR_MAP ("));
        Assert.Equal(0, Count(log, "C2S_AUTHUR_MAP_PAY ("));
        Assert.Equal(1, Count(log, "C2S_AUTHUR_MAP_END_BATCH ("));
        Assert.Equal("Auto ride", m_AutoRide.GetComponentInChildren<UILabel>().text);
    }

    /// <summary>
    /// After the board ends an auto ride, the next click starts a new batch instead of treating the
    /// ride as still running.
    /// </summary>
    [Fact]
    public void AnAutoRideThatTheBoardEndedStartsAgainOnTheNextClick()
    {
        SailToStoreHouse();
        m_Board.SendMessage("OnChangeStatusClick");
        RunUntil(delegate() { return Count(ServerLog(), "C2S_AUTHUR_MAP_RECOVERY_NOTIFY (") == 2 && ActiveHp() == 1; });
        m_AutoRide.SendMessage("OnClick");
        RunUntil(delegate() { return m_AutoRide.m_AutoRideTenBtn.enable; });

        m_AutoRide.SendMessage("OnClick");
        Assert.Equal("Stop", m_AutoRide.GetComponentInChildren<UILabel>().text);
        RunUntil(delegate() { return Count(ServerLog(), "C2S_AUTHUR_MAP_START_BATCH (") == 2; });
    }

    /// <summary>
    /// The shop is opened from the final-battle screen's honour button, pressed twice, and it ends
    /// up shown. It lists ten goods for this role: nine on the first page and one on the second.
    /// The medal balance is 640.
    /// </summary>
    [Fact]
    public void TheHonourShopListsTheGoodsForTheRolesProfessionVipAndLevelEachTimeItOpens()
    {
        EnterHall();
        // This holder stays inactive so that the page and cell prefabs kept under it never run.
        GameObject prefabs = NewObject("Prefabs");
        prefabs.SetActive(false);
        GameObject pagePrefab = Widget<UIDragXPage>(prefabs, "ShopPage").gameObject;
        ShopItemCell cellPrefab = Widget<ShopItemCell>(prefabs, "ShopCell");
        cellPrefab.m_ItemName = Widget<UILabel>(cellPrefab.gameObject, "Name");
        cellPrefab.m_ItemLogo = Widget<UITexture>(cellPrefab.gameObject, "Logo");
        cellPrefab.m_ItemExpend = Widget<UILabel>(cellPrefab.gameObject, "Price");
        cellPrefab.m_ExpendLogo = Widget<UISprite>(cellPrefab.gameObject, "CostIcon");

        GameObject mainPanel = NewObject("MainUIPanel");
        mainPanel.AddComponent<UIViewController>();
        GameObject screen = Widget<UISprite>(mainPanel, "ShopUI").gameObject;
        screen.SetActive(false);
        ShopUI shop = screen.AddComponent<ShopUI>();
        shop.m_UIPageController = Widget<UIPageController>(screen, "Pages");
        shop.m_UIPageController.EventReceiver = screen;
        shop.m_PreButton = Widget<UISprite>(screen, "Pre").gameObject;
        shop.m_NextButton = Widget<UISprite>(screen, "Next").gameObject;
        shop.m_ShopPagePrefab = pagePrefab;
        shop.m_ShopCellPrefab = cellPrefab.gameObject;
        shop.m_PlayerMoney = Widget<UISprite>(screen, "PlayerMoney").gameObject;
        shop.m_moneyNumber = Widget<UILabel>(shop.m_PlayerMoney, "Number");
        shop.m_ShopLabel = Widget<UILabel>(screen, "ShopLabel");
        shop.m_TitleLabel = Widget<UILabel>(screen, "Title");
        // Cell positions start at (-200, 100) and step 200 across and 120 down. Cell 5 at (200,
        // -20) fits three columns: column 2 gives -200 + 400, and row 1 gives 100 - 120.
        shop.posX = -200;
        shop.posY = 100;
        shop.offsetX = 200;
        shop.offsetY = 120;

        GameObject finals = NewObject("PvsFinalBattleUI");
        finals.SetActive(false);
        PvsFinalBattleUIController final = finals.AddComponent<PvsFinalBattleUIController>();
        final.Support = Widget<UISprite>(finals, "Support").gameObject;
        final.PageContent = Widget<UISprite>(finals, "Bracket").gameObject;
        final.Lbl_Tishi = Widget<UILabel>(finals, "Hint");
        final.Lbl_Time = Widget<UILabel>(finals, "Time");
        final.BeginBtn = Widget<UIImageButton>(finals, "Begin");
        finals.SetActive(true);
        // The same message is sent twice, and the shop is still active afterwards.
        final.SendMessage("OnHonorBtn");
        final.SendMessage("OnHonorBtn");
        Assert.True(screen.activeSelf);
        Assert.Equal("Element shop", shop.m_TitleLabel.text);
        Assert.Equal("Goods for medals", shop.m_ShopLabel.text);
        Assert.True(shop.m_PlayerMoney.activeSelf);
        Assert.Equal("640", shop.m_moneyNumber.text);
        GameObject[] pages = shop.m_UIPageController.pages;
        Assert.Equal(2, pages.Length);
        Assert.Equal(2, shop.m_UIPageController.GetComponentsInChildren<UIDragXPage>(true).Length);
        Assert.True(pages[0].activeSelf);
        Assert.False(pages[1].activeSelf);
        ShopItemCell[] first = pages[0].GetComponentsInChildren<ShopItemCell>(true);
        ShopItemCell[] second = pages[1].GetComponentsInChildren<ShopItemCell>(true);
        Assert.Equal(9, first.Length);
        Assert.Single(second);
        Assert.Contains("Iron Sword", first[0].m_ItemName.text);
        Assert.Equal("120", first[0].m_ItemExpend.text);
        Assert.Equal("diamond", first[0].m_ExpendLogo.spriteName);
        Assert.Contains("Healing Potion", first[1].m_ItemName.text);
        Assert.Equal("gold", first[1].m_ExpendLogo.spriteName);
        Assert.Contains("Iron Shield", first[2].m_ItemName.text);
        Assert.Equal(new Vector3(200f, -20f, 0f), first[5].transform.localPosition);
        Assert.Contains("Travel Cape", second[0].m_ItemName.text);
        Assert.Equal(new Vector3(-200f, 100f, 0f), second[0].transform.localPosition);

        CItemProto shown = null;
        // The handler only records the item. It is removed in finally so that the shared client
        // does not keep it for later tests.
        Client.OnShopItemToolTips tooltip = delegate(CItemProto item, Vector3 position, float offset) { shown = item; };
        Singleton<Client>.Instance.ShopItemToolTips += tooltip;
        try
        {
            first[0].SendMessage("OnClick");
        }
        finally
        {
            Singleton<Client>.Instance.ShopItemToolTips -= tooltip;
        }
        // The first cell is item 2001, sold under the PvP stride shop type.
        Assert.Equal(2001, shown.GetID());
        Assert.Equal((int)ShopTypes.ST_PVPStride, ((CItem)shown).m_shopType);
    }
}
