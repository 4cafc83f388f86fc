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
    private static readonly string Replies =
        "C2S_TL_SHOW S2C_TL_SHOW S2CTLCardList " + TarotBoard() + "\n" +
        "C2S_TL_OPEN:PBInt S2C_TL_OPEN S2CTLCard {\"group\":0,\"itemId\":50002,\"count\":3,\"bopen\":true,\"isavailable\":false}\n" +
        "C2S_TL_SELL S2C_TL_SELL -\n" +
        "C2S_TL_REFRESH S2C_TL_REFRESH S2CTLCardList {\"refreshCount\":3,\"refreshLtd\":3}\n";

    public GameOfChanceTests() : base(Replies)
    {
    }

    /// <summary>
    /// Sixteen cards, the first one (a set card of group 1) already open; three refreshes a day.
    /// </summary>
    private static string TarotBoard()
    {
        StringBuilder cards = new StringBuilder("{\"group\":1,\"itemId\":95001,\"count\":1,\"bopen\":true,\"isavailable\":false}");
        for (int i = 1; i < 16; i++)
        {
            cards.Append(",{\"group\":0,\"itemId\":95000,\"count\":0,\"bopen\":false,\"isavailable\":false}");
        }
        return "{\"cards\":[" + cards + "],\"refreshCost\":20,\"refreshCount\":0,\"refreshLtd\":3,\"singleCardPrice\":15}";
    }

    [Fact]
    public void ATarotCardOpensFreeUntilTheTableAsksACostWhichNeedsAConfirmation()
    {
        EnterInHall();
        TaLuoUIController tarot = BuildTarot();
        RunUntil(delegate() { return !Card(tarot, 1).GetComponent<BoxCollider>().enabled; });

        Card(tarot, 5).SendMessage("OnClick");
        RunUntil(delegate() { return m_Tips.Count == 1; });
        Assert.Null(tarot.GetComponentInChildren<UIMessageBoxController>());
        Assert.Equal("You got [ffffff]Healing Draught[-][00ff00]x3[-]", m_Tips[0]);

        Card(tarot, 6).SendMessage("OnClick");
        UIMessageBoxController box = tarot.GetComponentInChildren<UIMessageBoxController>();
        Assert.Equal("Opening this card costs 10 diamonds.", box.Message);
        Assert.Equal(1, Count(ServerLog(), "C2S_TL_OPEN ("));
        box.SendMessage("OnClickOK");
        RunUntil(delegate() { return m_Tips.Count == 2; });
        for (int i = 0; i < 40; i++)
        {
            Engine.Tick(0.02f);
        }
        Assert.Equal("3", Card(tarot, 6).GetComponent<TaLuoCellController>().Lbl_Count.text);
        Assert.False(Card(tarot, 6).GetComponent<BoxCollider>().enabled);

        string log = ServerLog();
        Assert.Contains("C2S_TL_OPEN (101013) PBInt {\"int_value\":5}", log);
        Assert.Contains("C2S_TL_OPEN (101013) PBInt {\"int_value\":6}", log);
    }

    [Fact]
    public void TarotSellsOnlyOpenSetCardsAndRefreshesWithinTheDailyLimit()
    {
        EnterInHall();
        TaLuoUIController tarot = BuildTarot();
        RunUntil(delegate() { return !Card(tarot, 1).GetComponent<BoxCollider>().enabled; });

        tarot.SendMessage("OnSellBtn");
        UIMessageBoxController box = tarot.GetComponentInChildren<UIMessageBoxController>();
        Assert.Equal("The open set cards sell for 15 gold.", box.Message);
        box.SendMessage("OnClickOK");
        UITexture logo = Card(tarot, 1).GetComponent<TaLuoCellController>().ItemLogo;
        RunUntil(delegate() { return logo.color.r < 0.5f; });
        tarot.SendMessage("OnSellBtn");
        Assert.Equal(new List<string> { "No set card to sell." }, m_Tips);

        tarot.SendMessage("OnRefreshBtn");
        tarot.GetComponentInChildren<UIMessageBoxController>().SendMessage("OnClickOK");
        RunUntil(delegate() { return Card(tarot, 1).GetComponent<BoxCollider>().enabled; });
        tarot.SendMessage("OnRefreshBtn");
        Card(tarot, 2).SendMessage("OnClick");
        RunUntil(delegate() { return m_Tips.Count == 3; });
        tarot.SendMessage("OnRefreshBtn");
        Assert.Equal(new List<string> { "No set card to sell.", "Open a card before refreshing.", "You got [ffffff]Healing Draught[-][00ff00]x3[-]", "No refreshes left today." }, m_Tips);
        Assert.Null(tarot.GetComponentInChildren<UIMessageBoxController>());

        string log = ServerLog();
        Assert.Equal(1, Count(log, "C2S_TL_SELL ("));
        Assert.Equal(1, Count(log, "C2S_TL_REFRESH ("));
        Assert.Contains("C2S_TL_OPEN (101013) PBInt {\"int_value\":2}", log);
    }

    protected override void OnLevelLoaded(string name)
    {
        base.OnLevelLoaded(name);
        if (name == "GameHall")
        {
            GameObject hall = NewObject("GameHall");
            hall.AddComponent<ChatWindow>();
            hall.AddComponent<ScreenEffect>();
            hall.AddComponent<GameHall>();
        }
    }

    private void EnterInHall()
    {
        EnterHall();
        RunUntil(delegate() { return Application.loadedLevelName == "GameHall"; });
        TestPrefabs.Register("Prefab/UI/MessageBox", TestPrefabs.MessageBox(NewObject("MessageBoxPrefab")));
    }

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
        cell.AddComponent<BoxCollider>();
        GameObject awardCell = NewObject("TarotAwardCellPrefab");
        TaLuoAwardCellController award = awardCell.AddComponent<TaLuoAwardCellController>();
        award.Lbl_Group = Widget<UILabel>(awardCell, "Group");
        award.Lbl_Award = Widget<UILabel>(awardCell, "Award");

        GameObject screen = NewObject("Tarot");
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
