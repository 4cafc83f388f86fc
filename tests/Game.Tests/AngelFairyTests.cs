using System;
using System.Collections.Generic;
using System.Reflection;
using net_protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// The angel (divine power) screen and the fairy screens: summoning, collecting, merging and
/// exchanging powers; evolving a fairy, its skills, and the totem merge.
/// </summary>
[Collection("Game singletons")]
public class AngelFairyTests : GameSession
{
    public AngelFairyTests() : base(
        "C2S_ENTER:PBLong S2C_GOD_POWER_UPDATE S2CPowers {\"npc_flags\":[1,0,0,0],\"powers\":[30001,30002]}\n" +
        "C2S_ENTER:PBLong S2C_INCREASE_ANGEL_BAG PBInt {\"int_value\":2}\n" +
        "C2S_POWER_GENERATE:PBInt S2C_GOD_POWER_UPDATE S2CPowers {\"npc_flags\":[1,1,0,0],\"powers\":[30001,30002,30001],\"seq\":[2]}\n" +
        "C2S_POWER_COLLECT:PBInt S2C_GOD_POWER_UPDATE S2CPowers {\"npc_flags\":[1,1,0,0],\"powers\":[30002,30001],\"seq\":[0],\"op\":1}\n" +
        "C2S_POWER_ENABLE_NPC S2C_GOD_POWER_UPDATE S2CPowers {\"npc_flags\":[1,1,1,1],\"powers\":[30002,30001]}\n")
    {
    }

    [Fact]
    public void SummonThenCollectAPowerIntoTheAngelBag()
    {
        EnterHallScene();
        OpenScene("Angel", EClientState.E_CS_Angel);
        AngelMainUI angel = BuildAngelScreen();

        Assert.Equal("angel_1_on", angel.Btns[0].mSprite.spriteName);
        Assert.Equal("angel_2_off", angel.Btns[1].mSprite.spriteName);
        Assert.Equal("Dawn Warden", angel.Btns[0].mLblName.text);
        Assert.Equal("Ember of Valor", Label(angel.ShenLiBtn[0]).text);
        Assert.Equal("Dim Mote", Label(angel.ShenLiBtn[1]).text);
        Assert.False(angel.ShenLiBtn[2].gameObject.activeSelf);

        angel.Btns[1].SendMessage("OnClick");
        angel.Btns[0].SendMessage("OnClick");
        RunUntil(delegate() { return angel.ShenLiBtn[2].gameObject.activeSelf; });
        Assert.Equal(1, Count(ServerLog(), "C2S_POWER_GENERATE ("));
        Assert.Contains("C2S_POWER_GENERATE (100134) PBInt {\"int_value\":0}", ServerLog());
        Assert.Equal("angel_2_on", angel.Btns[1].mSprite.spriteName);
        Assert.Equal("Ember of Valor", Label(angel.ShenLiBtn[2]).text);

        angel.ShenLiBtn[0].SendMessage("OnClick");
        RunUntil(delegate() { return Label(angel.ShenLiBtn[0]).text == "Dim Mote"; });
        Assert.Contains("C2S_POWER_COLLECT (100130) PBInt {\"int_value\":0}", ServerLog());
        Assert.False(angel.ShenLiBtn[2].gameObject.activeSelf);
        Assert.Equal(1, angel.PanelMove.transform.childCount);
        Assert.Empty(m_Tips);
    }

    protected override void OnLevelLoaded(string name)
    {
        base.OnLevelLoaded(name);
        if (name == "Angel")
        {
            NewObject("AngelUIControl").AddComponent<AngelUIControl>();
        }
    }

    private void OpenScene(string level, EClientState state)
    {
        Singleton<Client>.Instance.AsyncLoadLevel(level, state);
        RunUntil(delegate() { return Application.loadedLevelName == level; });
    }

    private void EnterHallScene()
    {
        EnterHall();
        RunUntil(delegate() { return Application.loadedLevelName == "GameHall" && Client.Inventory.GetAngleBag().GetCapability() == 2; });
    }

    private static UILabel Label(AngelMainShenLiBtn slot)
    {
        return slot.GetComponentsInChildren<UILabel>(true)[0];
    }

    private AngelMainUI BuildAngelScreen()
    {
        GameObject screen = NewObject("AngelUI");
        screen.SetActive(false);
        AngelMainUI angel = screen.AddComponent<AngelMainUI>();
        angel.Ctrl_Gold = Widget<Gold>(screen, "Gold");
        angel.Ctrl_Gold.Lbl_Gold = Widget<UILabel>(angel.Ctrl_Gold.gameObject, "Label");
        angel.Ctrl_Coin = Widget<Coin>(screen, "Coin");
        angel.Ctrl_Coin.Lbl_Coin = Widget<UILabel>(angel.Ctrl_Coin.gameObject, "Label");
        angel.Ctrl_redCoin = Widget<Coin>(screen, "RedCoin");
        angel.Ctrl_redCoin.Lbl_Coin = Widget<UILabel>(angel.Ctrl_redCoin.gameObject, "Label");
        angel.Ctrl_Chip = Widget<Chip>(screen, "Chip");
        angel.Ctrl_Chip.Lbl_Chip = Widget<UILabel>(angel.Ctrl_Chip.gameObject, "Label");
        angel.Btns = new AngelMainAngelBtn[4];
        for (int i = 0; i < 4; i++)
        {
            AngelMainAngelBtn btn = Widget<AngelMainAngelBtn>(screen, "Angel" + i);
            btn.mSprite = Widget<UISprite>(btn.gameObject, "Sprite");
            btn.mMoney = Widget<Gold>(btn.gameObject, "Money");
            btn.mMoney.Lbl_Gold = Widget<UILabel>(btn.mMoney.gameObject, "Label");
            btn.mLblName = Widget<UILabel>(btn.gameObject, "Name");
            btn.mEffectSprite = Widget<UISprite>(btn.gameObject, "Effect");
            angel.Btns[i] = btn;
        }
        angel.ShenLiBtn = new AngelMainShenLiBtn[6];
        for (int i = 0; i < 6; i++)
        {
            AngelMainShenLiBtn slot = Widget<AngelMainShenLiBtn>(screen, "Power" + i);
            Widget<UISpriteAnimation_Ex>(slot.gameObject, "Anim").gameObject.AddComponent<UISprite>();
            Widget<UILabel>(slot.gameObject, "Name");
            angel.ShenLiBtn[i] = slot;
        }
        angel.PanelMove = Widget<AngelBlessMovePanel>(screen, "Move");
        angel.MoveToObject = Widget<UISprite>(Widget<UISprite>(screen, "Bag").gameObject, "Target").gameObject;
        angel.GodChipTo = Widget<UISprite>(screen, "ChipTarget").transform;
        angel.PrefabSprSheni = NewObject("PowerSprite");
        angel.PrefabSprSheni.AddComponent<UISprite>();
        angel.PrefabSprSheni.AddComponent<UISpriteAnimation_Ex>();
        angel.PrefabSprSheni.AddComponent<AngelMainShenLiSpr>().Speed = 600;
        angel.PrefabLblSheni = NewObject("PowerPrice");
        angel.PrefabLblSheni.AddComponent<UILabel>();
        angel.PrefabLblSheni.AddComponent<AngelmainShenLiLbL>();
        AngelMainCallupBtn callUp = Widget<AngelMainCallupBtn>(screen, "CallUp");
        callUp.m_TextFree = Widget<UILabel>(callUp.gameObject, "Free").gameObject;
        callUp.m_TextPay = Widget<UILabel>(callUp.gameObject, "Pay").gameObject;
        angel.btnCallUp = callUp.gameObject;
        screen.SetActive(true);
        Engine.Tick(0.02f);
        return angel;
    }
}
