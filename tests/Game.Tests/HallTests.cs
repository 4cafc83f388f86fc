using System.Collections.Generic;
using net_protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// The main hall: its root objects, the other players in the city, the role's values in the top bar, and the
/// offline experience and offline hang report handed over on entering it.
/// </summary>
[Collection("Game singletons")]
public class HallTests : HallLevelSession
{
    private CityControl m_City;
    private Coin m_RedDiamonds;

    public HallTests() : base(
        "C2S_ENTER:PBLong S2C_DIAMOND_BALANCE S2CBalance {\"balance\":[{\"subject\":1,\"amount\":120},{\"subject\":2,\"amount\":30}]}\n" +
        "C2S_CITY_ENTER S2C_DISPLAY_NET_PLAYER S2CCityEnter {\"players\":[{\"role_id\":20001,\"name\":\"Cato\",\"occupation\":2,\"level\":20},{\"role_id\":20002,\"name\":\"Dara\",\"occupation\":0,\"level\":31}]}\n" +
        "C2S_CITY_ENTER S2C_CITY_ENTER_NOTIFY PlayerAttr {\"role_id\":20003,\"name\":\"Eli\",\"occupation\":1,\"level\":9}\n" +
        "C2S_CITY_ENTER S2C_CITY_QUIT PBLong {\"long_value\":20001}\n" +
        "C2S_CITY_ENTER S2C_CITY_WALK_NOTIFY S2CCityMoveNotify {\"role_id\":20002,\"position\":{\"x\":300,\"y\":120,\"z\":0}}\n" +
        "C2S_CITY_ENTER S2C_DIAMOND_BALANCE S2CBalance {\"balance\":[{\"subject\":1,\"amount\":95}]}\n" +
        "C2S_CITY_ENTER S2C_DIAMOND_BALANCE S2CBalance {\"balance\":[{\"subject\":2,\"amount\":40}]}\n")
    {
    }

    protected override void OnLevelLoaded(string name)
    {
        base.OnLevelLoaded(name);
        if (name != "GameHall")
        {
            return;
        }
        GameObject city = NewObject("City");
        city.SetActive(false);
        m_City = city.AddComponent<CityControl>();
        m_City.Players = new GameObject("Players");
        m_City.Players.transform.parent = city.transform;
        city.SetActive(true);

        GameObject bar = NewObject("RoleInfo");
        bar.SetActive(false);
        RoleCoinAndMoney money = bar.AddComponent<RoleCoinAndMoney>();
        m_RedDiamonds = Widget<Coin>(bar, "RedDiamond");
        m_RedDiamonds.Lbl_Coin = Widget<UILabel>(m_RedDiamonds.gameObject, "Label");
        money.m_RedDymondWidget = m_RedDiamonds;
        bar.SetActive(true);
    }

    [Fact]
    public void EnteringTheHallShowsTheRolesDiamondsAndKeepsTheCityPlayersInStep()
    {
        EnterHallLevel();
        Assert.Equal("120", m_RedDiamonds.Lbl_Coin.text);
        RunUntil(delegate() { return m_RedDiamonds.Lbl_Coin.text == "95" && Client.ClientRole.coin == 135; });

        Assert.Equal(1, Requests("C2S_CITY_ENTER"));
        Assert.Same(m_City, CityControl.GetCitySceneControl());
        Assert.False(GameObject.Find("GameHall").GetComponent<ChatWindow>().enabled);
        List<long> ids = Client.NetCityPlayerList.ConvertAll(delegate(PlayerAttr p) { return p.role_id; });
        Assert.Equal(new List<long> { 20002, 20003 }, ids);
        PlayerAttr dara = Client.GetPlayer(20002);
        Assert.Equal(300f, dara.cityPosition.x);
        Assert.Equal(120f, dara.cityPosition.y);
        Assert.Equal(HideNetPlayer.NET_PLAYER_HIDDEN_OFF, Client.HideNetPlayer);
    }

    [Fact]
    public void GoldIsShownInTenThousandsFromAHundredThousandAndVipLevelInOneOrTwoDigits()
    {
        EnterHallLevel();
        GameObject bar = NewObject("TopBar");
        bar.SetActive(false);
        Gold gold = bar.AddComponent<Gold>();
        gold.Lbl_Gold = Widget<UILabel>(bar, "Gold");
        PlayerVip vip = bar.AddComponent<PlayerVip>();
        vip.m_vip1 = Widget<UISprite>(bar, "Vip1");
        vip.m_vip2 = Widget<UISprite>(bar, "Vip2");
        bar.SetActive(true);
        Assert.Equal("500", gold.Lbl_Gold.text);
        Assert.False(vip.m_vip1.enabled);

        gold.Money = 99999;
        Assert.Equal("99999", gold.Lbl_Gold.text);
        gold.Money = 123456;
        Assert.Equal(string.Format(Client.GetText(5208), 12), gold.Lbl_Gold.text);
        Assert.Equal("120k", gold.Lbl_Gold.text);

        vip.SetVipLevel(7);
        Assert.False(vip.m_vip1.enabled);
        Assert.Equal("vipnb_7", vip.m_vip2.spriteName);
        Assert.Equal(30f, vip.m_vip2.transform.localPosition.x);
        vip.SetVipLevel(23);
        Assert.True(vip.m_vip1.enabled);
        Assert.Equal("vipnb_2", vip.m_vip1.spriteName);
        Assert.Equal("vipnb_3", vip.m_vip2.spriteName);
        Assert.Equal(45f, vip.m_vip2.transform.localPosition.x);
        vip.SetVipLevel(0);
        Assert.False(vip.m_vip1.enabled);
    }
}
