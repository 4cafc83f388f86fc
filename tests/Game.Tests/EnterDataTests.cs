/*
 * Checks that the data carried by the enter reply reaches the screens that read it, and that
 * entering the city delivers quests, level, VIP and rank updates. The base session replays the
 * scripted replies passed to its constructor. Game entry sends the enter data and the activity
 * list, and city entry sends the rest. The constructor hooks three Client events and Dispose
 * unhooks them, so the collected lists hold only what arrives during one test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// What the enter reply carries reaches the screens that read it, and what entering the game and the city starts:
/// the reminder of the running activities, the quest list that the guide follows, the level that the server raises and the role's marks over its head in the
/// city (whose display nothing in src creates, so the test looks at the events).
/// </summary>
[Collection("Game singletons")]
public class EnterDataTests : HallLevelSession
{
    /// <summary>
    /// Texts of the centred reminders, in arrival order; the city test compares the whole list, so
    /// any extra reminder fails it.
    /// </summary>
    private List<string> m_Pretty = new List<string>();
    /// <summary>
    /// Created on the first GameHall load only; the null check stops a second hall load from
    /// building a second quest bar.
    /// </summary>
    private QuestButtonOpen m_DailyButton;
    /// <summary>
    /// One entry per VIP or rank event, written as "roleId vip level" or "roleId ranks status", so
    /// both the order and the role id are checked.
    /// </summary>
    private List<string> m_CityDisplay = new List<string>();
    private UILabel m_GuideLabel;

    /// <summary>
    /// The enter reply's role_id is the placeholder that refers to the request's long_value, so the
    /// reply carries the id the client sent.
    /// </summary>
    public EnterDataTests() : base(
        "C2S_ENTER:PBLong S2C_ENTER S2CEnterResp {\"result\":0,\"data\":{\"role_attr\":{\"role_id\":\"$request.long_value\",\"name\":\"Ayla\",\"level\":12,\"occupation\":1},"
        + "\"battle_attr\":{\"life\":1200},\"enchantAttr\":{\"process\":2,\"enchantPower\":1500},"
        + "\"data_count\":{\"data_count\":[{\"id\":3,\"count\":4}]}}}\n"
        + "C2S_ENTER:PBLong S2C_ACTIVITY_LIST S2CActivity {\"activity\":[{\"activity_id\":9},{\"activity_id\":77}]}\n"
        + "C2S_CITY_ENTER S2C_QUEST_LIST S2CQuests {\"quests\":[{\"quest_id\":1001,\"state\":4},{\"quest_id\":1002,\"state\":3}]}\n"
        + "C2S_CITY_ENTER S2C_DAILY_QUEST S2CDailyQuest {\"quests\":[{\"quest_id\":2001,\"state\":1,\"level\":2}]}\n"
        + "C2S_CITY_ENTER S2C_ROLE_EXP_LEVEL RoleAttr {\"level\":13,\"exp\":40}\n"
        + "C2S_CITY_ENTER S2C_VIP_LEVEL_UPDATE PBLong {\"long_value\":7}\n"
        + "C2S_CITY_ENTER S2C_RANK_STATE PBInt {\"int_value\":3}\n")
    {
        // Subscribed before any level loads, so reminders and city events raised during EnterHall
        // are caught.
        Singleton<Client>.Instance.PrettyTishiCentreDisplay += OnPretty;
        Singleton<Client>.Instance.UpdateCityVip += OnCityVip;
        Singleton<Client>.Instance.UpdateCityRankStatus += OnCityRankStatus;
    }

    /// <summary>
    /// Client is a singleton shared by every test in the collection, so handlers left attached
    /// would keep writing into a finished test's lists.
    /// </summary>
    public override void Dispose()
    {
        Singleton<Client>.Instance.PrettyTishiCentreDisplay -= OnPretty;
        Singleton<Client>.Instance.UpdateCityVip -= OnCityVip;
        Singleton<Client>.Instance.UpdateCityRankStatus -= OnCityRankStatus;
        base.Dispose();
    }

    /// <summary>
    /// Only the text is kept; the text id and colour are not checked.
    /// </summary>
    private void OnPretty(int textId, string text, int color)
    {
        m_Pretty.Add(text);
    }

    private void OnCityVip(long roleId, int vipLv)
    {
        m_CityDisplay.Add(roleId + " vip " + vipLv);
    }

    /// <summary>
    /// The rank list itself is dropped; only the status reaches the record.
    /// </summary>
    private void OnCityRankStatus(long roleId, List<net_protocol.PBRank> ranks, int rankStatus)
    {
        m_CityDisplay.Add(roleId + " ranks " + rankStatus);
    }

    protected override void OnLevelLoaded(string name)
    {
        if (name == "GameHall" && m_DailyButton == null)
        {
            // The quest bar and guide are built before the base handling of the load, so they
            // exist when the city data arrives.
            GameObject bar = NewObject("QuestBar");
            m_DailyButton = Widget<QuestButtonOpen>(bar, "DailyQuestBtn");
            GameObject guide = NewObject("QuestGuide");
            // The guide is wired while inactive, so its component starts only after the portrait
            // material and name label are in place.
            guide.SetActive(false);
            guide.AddComponent<QuestGuide>();
            Widget<UITexture>(guide, "Portrait").material = new Material((Shader)null);
            m_GuideLabel = Widget<UILabel>(guide, "Name");
            guide.SetActive(true);
        }
        base.OnLevelLoaded(name);
    }

    [Fact]
    public void EnterDataShowsOnItsScreens()
    {
        EnterHall();
        // The crystal screen is built after the enter reply is applied, so it can only show the
        // enchant values through data stored earlier.
        GameObject screen = NewObject("CrystalUI");
        screen.SetActive(false);
        CrystalUI crystal = screen.AddComponent<CrystalUI>();
        crystal.enchantPowerNum = Widget<UILabel>(screen, "Power");
        crystal.enchantPowerNum2 = Widget<UILabel>(screen, "Power2");
        screen.SetActive(true);
        // One frame lets the screen's start-up fill its labels.
        Engine.Tick(0.02f);

        Assert.Equal("1500", crystal.enchantPowerNum.text);
        Assert.Equal(2, Singleton<Client>.Instance.enchantProcess);
        Assert.Equal(4, Singleton<Client>.Instance.QueryDataCountByEnum((DataCountEnum)3));
    }

    [Fact]
    public void TheCityRemindsOfTheRunningActivitiesAndALevelUpOpensTheDailyQuests()
    {
        EnterHall();
        // The city-enter level reply raises the level from 12 to 13, which is the signal that the
        // city data has been processed.
        RunUntil(delegate() { return Client.ClientRole.level == 13; });
        Assert.Equal(new List<string> { "Twilight Arena has started!" }, m_Pretty);
        Assert.Equal("The Elder's Errand", m_GuideLabel.text);
        Assert.True(m_DailyButton.gameObject.activeSelf);
        Assert.Equal(40, Client.ClientRole.exp);
        // The VIP and rank events may come after the level update, so the test waits for both
        // entries; 10002 is the id the session logs in with.
        RunUntil(delegate() { return m_CityDisplay.Count == 2; });
        Assert.Equal(new List<string> { "10002 vip 7", "10002 ranks 3" }, m_CityDisplay);
    }
}
