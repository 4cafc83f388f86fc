/*
 * Exercises the help screen, the GM support panel, the new-player guide with its hint box, and the
 * sound settings through the shared GameSession harness, driving each scene with Engine.Tick and
 * RunUntil. Each test builds its UI by hand from Widget and NewObject pieces, wires a controller's
 * fields while its object is inactive, then activates it and asserts on what the controller
 * showed, clicked or stored. PlayerPrefs key Guide10002 and the mute settings are global and
 * persist, so they are reset around every test. The class sits in the "Game singletons"
 * collection, so xUnit runs it serially with the other tests that touch the same singletons.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The help screen, the GM support panel, the new-player guide, and the sound settings.
/// </summary>
[Collection("Game singletons")]
public class GuideSettingsTests : GameSession
{
    /// <summary>
    /// Incremented by the delegates that BuildHallButtons attaches to ShopBtn and QuestBtn, so the
    /// tests can tell which button the guide or hint box actually pressed, and how many times.
    /// </summary>
    private int m_ShopClicks;
    private int m_QuestClicks;

    /// <summary>
    /// The base script string includes a role attribute with level 20; the level-gated guide test
    /// waits for Client.ClientRole.level to reach that value.
    /// </summary>
    public GuideSettingsTests() : base("C2S_PING_TIME:PBLong S2C_ROLE_EXP_LEVEL RoleAttr {\"level\":20,\"exp\":0}\n")
    {
        // Guide10002 holds the guide steps already done; clearing it makes every test start as a
        // new player unless the test presets it.
        PlayerPrefs.SetString("Guide10002", string.Empty);
    }

    /// <summary>
    /// PlayerPrefs and AudioListener.volume outlive this instance, so the guide progress, the mute
    /// flag and the volume are put back before the base session is torn down.
    /// </summary>
    public override void Dispose()
    {
        PlayerPrefs.SetString("Guide10002", string.Empty);
        PlayerPrefs.SetInt("Mute", 0);
        AudioListener.volume = 1f;
        base.Dispose();
    }

    /// <summary>
    /// The panel stays inactive while HelpUIControlerNew is added and its two parents are assigned,
    /// so Unity defers Awake and OnEnable until SetActive(true) and the component starts with both
    /// references set. HelpUI itself stays hidden until a test calls DoUINodeShow.
    /// </summary>
    private HelpUIControlerNew BuildHelpScreen(GameObject mainPanel)
    {
        AddHelpPrefabs();

        GameObject helpUI = Widget<UISprite>(mainPanel, "HelpUI").gameObject;
        helpUI.SetActive(false);
        GameObject panel = Widget<UISprite>(helpUI, "HelpPanel").gameObject;
        panel.SetActive(false);
        HelpUIControlerNew help = panel.AddComponent<HelpUIControlerNew>();
        help.HelpTabParent = Widget<UISprite>(panel, "Tabs").gameObject;
        help.MainPageParent = Widget<UISprite>(Widget<UISprite>(panel, "Page").gameObject, "MainPage").gameObject;
        panel.SetActive(true);
        return help;
    }

    /// <summary>
    /// Passing false skips inactive cells, so rows hidden by another tab are not counted; tests
    /// index the result in hierarchy order.
    /// </summary>
    private static HelpInfoCellNew[] Cells(HelpUIControlerNew help)
    {
        return help.MainPageParent.GetComponentsInChildren<HelpInfoCellNew>(false);
    }

    private static string IconName(HelpInfoCellNew cell)
    {
        // Returns null while the icon texture is not yet loaded, which lets RunUntil poll for the
        // download.
        Texture icon = cell.GetComponentInChildren<ItemCellImageData>().m_Texture.material.mainTexture;
        return icon == null ? null : icon.name;
    }

    private static List<string> Names(HelpUIControlerNew help)
    {
        List<string> names = new List<string>();
        foreach (HelpInfoCellNew cell in Cells(help))
        {
            names.Add(cell.NameLabel.text);
        }
        return names;
    }

    /// <summary>
    /// Hall is entered first so the help entries can open screens and change scenes. ShopUI starts
    /// inactive so the Shop entry's effect can be seen.
    /// </summary>
    [Fact]
    public void HelpEntriesOpenTheirScreenOrSceneWithinTheirGates()
    {
        EnterHall();
        GameObject mainPanel = NewObject("MainUIPanel");
        mainPanel.AddComponent<UIViewController>();
        GameObject shop = Widget<UISprite>(mainPanel, "ShopUI").gameObject;
        shop.SetActive(false);
        HelpUIControlerNew help = BuildHelpScreen(mainPanel);
        Client.DoUINodeShow("HelpUI", true);
        Engine.Tick(0.02f);

        RadioPveRankBtn[] tabs = help.HelpTabParent.GetComponentsInChildren<RadioPveRankBtn>(false);
        // The first of the ten tabs is selected by default and lists three rows in this order.
        Assert.Equal(10, tabs.Length);
        Assert.Equal(CDataMgr.GetText(10340), tabs[0].TextLable.text);
        Assert.True(tabs[0].CheckSprite.gameObject.activeSelf);
        Assert.Equal(new List<string> { "Pet training", "Shop", "Tower" }, Names(help));
        HelpInfoCellNew pet = Cells(help)[0];
        // Pet training carries a level gate of 10, shown with the localized level mark, while the
        // Shop row hides its level label.
        Assert.Equal(Singleton<InnerLocalization>.Instance.LevelMark + " 10", pet.LvLabel.text);
        HelpLabelAndStars[] awards = pet.GetComponentsInChildren<HelpLabelAndStars>(false);
        Assert.Equal(2, awards.Length);
        Assert.Equal(CDataMgr.GetText(10422), awards[1].TextLabel.text);
        // The second award row lights its third star and the first does not, so the star count
        // differs per award.
        Assert.True(awards[1].Stars[2].activeSelf);
        Assert.False(awards[0].Stars[2].activeSelf);
        Assert.False(Cells(help)[1].LvLabel.gameObject.activeSelf);

        Cells(help)[1].SendMessage("OnBtnClick");
        Assert.True(shop.activeSelf);
        // Tower does not open anything here; it only records text 1100 as a tip in m_Tips.
        Cells(help)[2].SendMessage("OnBtnClick");
        Assert.Equal(new List<string> { CDataMgr.GetText(1100) }, m_Tips);

        // Switching tabs clears the first tab's check sprite and rebuilds the rows. The Daily
        // quests entry then adds a second tip.
        tabs[1].SendMessage("OnClick");
        Engine.Tick(0.02f);
        Assert.False(tabs[0].CheckSprite.gameObject.activeSelf);
        Assert.Equal(new List<string> { "Daily quests" }, Names(help));
        Cells(help)[0].SendMessage("OnBtnClick");
        Assert.Equal(CDataMgr.GetText(10355), m_Tips[1]);

        tabs[0].SendMessage("OnClick");
        Engine.Tick(0.02f);
        // Back on the first tab, Pet training changes the scene, setting both the next scene name
        // and the client state.
        Cells(help)[0].SendMessage("OnBtnClick");
        Assert.Equal("Pet", Client.NextScene);
        Assert.Equal(EClientState.E_CS_Pet, Singleton<Client>.Instance.CurrentState);
    }

    /// <summary>
    /// Icons arrive asynchronously from the asset server, so the test polls until rows 0 and 2
    /// carry textures named pet and tower; row 1 is not checked.
    /// </summary>
    [Fact]
    public void HelpRowsIconsLoadFromTheAssetServer()
    {
        EnterHall();
        GameObject mainPanel = NewObject("MainUIPanel");
        mainPanel.AddComponent<UIViewController>();
        HelpUIControlerNew help = BuildHelpScreen(mainPanel);
        Client.DoUINodeShow("HelpUI", true);
        Engine.Tick(0.02f);

        HelpInfoCellNew[] cells = Cells(help);
        RunUntil(delegate() { return IconName(cells[0]) == "pet" && IconName(cells[2]) == "tower"; });
    }

    /// <summary>
    /// The panel is wired while inactive, then one tick lets the controller hide the discuss and
    /// feedback buttons and the channel object for this platform. Clicking Gm shows GMrelationUI.
    /// </summary>
    [Fact]
    public void SupportPanelHidesWhatThePlatformLacksAndOpensTheGmContacts()
    {
        EnterHall();
        GameObject mainPanel = NewObject("MainUIPanel");
        mainPanel.AddComponent<UIViewController>();
        GameObject contacts = Widget<UISprite>(mainPanel, "GMrelationUI").gameObject;
        contacts.SetActive(false);
        GameObject panel = Widget<UISprite>(mainPanel, "GMInfo").gameObject;
        panel.SetActive(false);
        GmInfoController gm = panel.AddComponent<GmInfoController>();
        gm.BtnGm = Widget<UIImageButton>(panel, "Gm").gameObject;
        gm.BtnDisCuss = Widget<UIImageButton>(panel, "Discuss").gameObject;
        gm.BtnFeedback = Widget<UIImageButton>(panel, "Feedback").gameObject;
        Widget<UILabel>(gm.BtnFeedback, "Label");
        gm.DiscussLabel = Widget<UILabel>(panel, "DiscussLabel");
        gm.KakaoUserIDLabel = Widget<UILabel>(panel, "UserId");
        gm.mMetuxGameObjects = new GameObject[] { Widget<UISprite>(panel, "Channel").gameObject };
        panel.SetActive(true);
        Engine.Tick(0.02f);

        Assert.False(gm.BtnDisCuss.activeSelf);
        Assert.False(gm.BtnFeedback.activeSelf);
        Assert.False(gm.mMetuxGameObjects[0].activeSelf);
        gm.BtnGm.SendMessage("OnClick");
        Assert.True(contacts.activeSelf);
    }

    /// <summary>
    /// Dialog and hand start inactive so the tests can observe the guide turning them on. The view
    /// is given the bar's MainFunctionButtonController before it activates.
    /// </summary>
    private GuideViewController BuildGuideView(GameObject bar)
    {
        GameObject go = NewObject("GuideView");
        go.SetActive(false);
        GuideViewController view = go.AddComponent<GuideViewController>();
        view.guideDialog = NewObject("Dialog").AddComponent<GuideDialog>();
        view.guideDialog.m_Text = Widget<UILabel>(view.guideDialog.gameObject, "Text");
        view.guideDialog.gameObject.SetActive(false);
        view.guideClick = NewObject("Hand").AddComponent<GuideClick>();
        view.guideClick.gameObject.SetActive(false);
        view.m_BottomHorizontal = bar.GetComponent<MainFunctionButtonController>();
        go.SetActive(true);
        return view;
    }

    /// <summary>
    /// BagBtn starts hidden so a guide step can be seen revealing it. ShopBtn and QuestBtn are
    /// separate top-level objects; their click delegates bump the counters.
    /// </summary>
    private GameObject BuildHallButtons()
    {
        GameObject bar = NewObject("BottomBar");
        bar.AddComponent<MainFunctionButtonController>();
        Widget<UIImageButton>(bar, "BagBtn").gameObject.SetActive(false);
        GameObject shop = NewObject("ShopBtn");
        shop.transform.position = new Vector3(100f, 50f, 0f);
        Button.SetDelegateToButton(shop, delegate() { m_ShopClicks++; });
        Button.SetDelegateToButton(NewObject("QuestBtn"), delegate() { m_QuestClicks++; });
        return bar;
    }

    /// <summary>
    /// Registers the hint box under Prefab/UI/GuideHintBox in Resources, tagged and with a UIFade,
    /// so the guide and GuideHintBox.Show can instantiate it.
    /// </summary>
    private void GuideHintBoxPrefab()
    {
        GameObject box = NewObject("GuideHintBox");
        box.tag = "GuideHintBox";
        UIGuideHintBox hint = box.AddComponent<UIGuideHintBox>();
        hint.m_labelTitle = Widget<UILabel>(box, "Title");
        hint.m_labelAwardContent = Widget<UILabel>(box, "Content");
        hint.m_labelAutoCloseDesc = Widget<UILabel>(box, "AutoClose");
        hint.m_SpIcon = Widget<UISprite>(box, "Icon");
        box.AddComponent<UIFade>();
        Resources.AddPrefab("Prefab/UI/GuideHintBox", box);
    }

    /// <summary>
    /// One tick after activation, the first step shows the welcome dialog and a hint box under the
    /// view.
    /// </summary>
    [Fact]
    public void GuideWalksThePlayerThroughItsPopUpsAndIsKeptAsDone()
    {
        EnterHall();
        GuideHintBoxPrefab();
        GameObject bar = BuildHallButtons();
        GuideViewController view = BuildGuideView(bar);
        Engine.Tick(0.02f);

        Assert.True(view.guideDialog.gameObject.activeSelf);
        Assert.Equal("Welcome to the hall!", view.guideDialog.m_Text.text);
        UIGuideHintBox hint = view.GetComponentsInChildren<UIGuideHintBox>(true)[0];
        Assert.Equal("New hero", hint.m_labelTitle.text);
        Assert.Equal("Open your bag", hint.m_labelAwardContent.text);

        // Closing the dialog reveals BagBtn and shows the hand at (110, 70, 0), which is ShopBtn's
        // (100, 50, 0) shifted by (10, 20). The step is not yet saved.
        view.guideDialog.SendMessage("OnClick");
        Assert.False(view.guideDialog.gameObject.activeSelf);
        Assert.True(bar.transform.FindChild("BagBtn").gameObject.activeSelf);
        Assert.True(view.guideClick.gameObject.activeSelf);
        Assert.Equal(new Vector3(110f, 70f, 0f), view.guideClick.transform.localPosition);
        Assert.Equal(string.Empty, PlayerPrefs.GetString("Guide10002"));

        // Clicking the hand presses ShopBtn once, hides the hand and only then stores "1". Five
        // more ticks show the dialog does not come back.
        view.guideClick.SendMessage("OnClick");
        Assert.Equal(1, m_ShopClicks);
        Assert.False(view.guideClick.gameObject.activeSelf);
        Assert.Equal("1", PlayerPrefs.GetString("Guide10002"));
        for (int i = 0; i < 5; i++)
        {
            Engine.Tick(0.02f);
        }
        Assert.False(view.guideDialog.gameObject.activeSelf);
    }

    /// <summary>
    /// With step 1 preset as done, the guide skips its dialog but still reopens BagBtn.
    /// </summary>
    [Fact]
    public void DoneGuidesReopenTheirButtonsAndLaterGuidesWaitForTheirLevel()
    {
        PlayerPrefs.SetString("Guide10002", "1");
        EnterHall();
        GameObject bar = BuildHallButtons();
        GuideViewController view = BuildGuideView(bar);
        for (int i = 0; i < 5; i++)
        {
            Engine.Tick(0.02f);
        }
        Assert.True(bar.transform.FindChild("BagBtn").gameObject.activeSelf);
        Assert.False(view.guideDialog.gameObject.activeSelf);

        // Step 2 waits for role level 20; once reached, its dialog appears, and closing it appends
        // the step, giving the comma-separated "1,2".
        RunUntil(delegate() { return Client.ClientRole.level == 20; });
        Engine.Tick(0.02f);
        Assert.True(view.guideDialog.gameObject.activeSelf);
        Assert.Equal("A new road opens at level 20.", view.guideDialog.m_Text.text);
        view.guideDialog.SendMessage("OnClick");
        Assert.Equal("1,2", PlayerPrefs.GetString("Guide10002"));
    }

    /// <summary>
    /// The link string names QuestBtn, an empty entry and ShopBtn. Twenty idle ticks prove nothing
    /// is pressed before OnLinkButtonClick.
    /// </summary>
    [Fact]
    public void HintBoxClicksItsLinkButtonsOneEveryFifteenFrames()
    {
        EnterHall();
        GuideHintBoxPrefab();
        BuildHallButtons();
        GameObject parent = NewObject("HintParent");
        new GuideHintBox().Show("Open your bag", "New hero", "hero", "QuestBtn,,ShopBtn", 0, parent, null);
        UIGuideHintBox hint = parent.GetComponentsInChildren<UIGuideHintBox>(false)[0];
        for (int i = 0; i < 20; i++)
        {
            Engine.Tick(0.02f);
        }
        Assert.Equal(0, m_QuestClicks);

        // Counts up to 40 ticks for the first press; QuestBtn is pressed, ShopBtn not yet.
        hint.SendMessage("OnLinkButtonClick");
        int frames = 0;
        while (m_QuestClicks == 0 && frames < 40)
        {
            Engine.Tick(0.02f);
            frames++;
        }
        Assert.Equal(1, m_QuestClicks);
        Assert.Equal(0, m_ShopClicks);
        // ShopBtn is pressed on the 15th tick after QuestBtn, not the 14th, so the empty entry
        // adds no extra 15-tick wait.
        for (int i = 0; i < 14; i++)
        {
            Engine.Tick(0.02f);
        }
        Assert.Equal(0, m_ShopClicks);
        Engine.Tick(0.02f);
        Assert.Equal(1, m_ShopClicks);
        // Sixteen more ticks and the hint box has removed itself, with no second press of
        // QuestBtn.
        for (int i = 0; i < 15; i++)
        {
            Engine.Tick(0.02f);
        }
        Engine.Tick(0.02f);
        Assert.Empty(parent.GetComponentsInChildren<UIGuideHintBox>(true));
        Assert.Equal(1, m_QuestClicks);
    }

    /// <summary>
    /// CallSetMuteAndLogin with isMusic 0 stores Mute as 1 and zeroes the listener volume, the
    /// effect volume and the background music. It also carries on to log in, so C2S_AUTH reaches
    /// the server.
    /// </summary>
    [Fact]
    public void PlatformMuteIsKeptAndSilencesMusicAndEffects()
    {
        Boot();
        GameObject music = NewObject("BackMusic");
        BackMusic back = music.AddComponent<BackMusic>();
        Assert.Same(back, BackMusic.Instance);
        GameObject.Find("ClientInit").SendMessage("CallSetMuteAndLogin", "{\"isMusic\":0}");

        Assert.Equal(1, PlayerPrefs.GetInt("Mute"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Singleton<Client>.Instance.systemConfig.Mute);
        Assert.Equal(0f, Helper.GetMusicEffectVal());
        Assert.Equal(0f, Singleton<Client>.Instance.systemConfig.Backmusic);
        RunUntil(delegate() { return Client.RoleList != null; });
        Assert.Contains("C2S_AUTH", ServerLog());

        // A fresh SystemConfig reads the mute back on Init, showing the setting persists. Sending
        // isMusic 1 restores both volumes to 1.
        SystemConfig restarted = new SystemConfig();
        restarted.Init();
        Assert.True(restarted.Mute);
        Assert.Equal(0f, restarted.Volume);

        GameObject.Find("ClientInit").SendMessage("CallSetMuteAndLogin", "{\"isMusic\":1}");
        Assert.Equal(0, PlayerPrefs.GetInt("Mute"));
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal(1f, Helper.GetMusicEffectVal());
    }

    /// <summary>
    /// The BackMusic object exists before the hall loads. The main theme is fetched, played and
    /// cached as an mp3 under the data folder.
    /// </summary>
    [Fact]
    public void EnteringTheHallLoadsTheMainThemeIntoTheMusicPlayer()
    {
        GameObject music = NewObject("BackMusic");
        music.AddComponent<BackMusic>();
        EnterHall();
        AudioSource player = music.GetComponent<AudioSource>();
        RunUntil(delegate() { return player.clip != null; });
        Assert.Equal("DungeonDefense_MainTheme", player.clip.name);
        Assert.True(player.isPlaying);
        Assert.True(File.Exists(Path.Combine(m_DataFolder, "cache/assetbundles/Assets/Resources/Music/background/DungeonDefense_MainTheme.mp3")));
    }

    /// <summary>
    /// The first BackMusic survives the level load. A second one is destroyed within a tick, and
    /// Instance still points to the first with its sound and listener set.
    /// </summary>
    [Fact]
    public void BackMusicIsOneObjectThatOutlivesTheLevels()
    {
        GameObject music = NewObject("BackMusic");
        BackMusic back = music.AddComponent<BackMusic>();
        EnterHall();
        RunUntil(delegate() { return Application.loadedLevelName == "GameHall"; });
        Assert.True(music != null);
        GameObject copy = NewObject("BackMusicCopy");
        copy.AddComponent<BackMusic>();
        Engine.Tick(0.02f);
        Assert.True(copy == null);
        Assert.Same(back, BackMusic.Instance);
        Assert.NotNull(back.mUIsound);
        Assert.NotNull(back.listenner);
    }
}
