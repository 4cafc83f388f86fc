/*
 * Drives the login, role creation and start screens through the game's own controllers and a
 * scripted server. It then checks the server log, the client state and the tips shown. Each test
 * boots first, builds only the screens it needs and waits with RunUntil on a condition, never on a
 * fixed delay. SelfUpdateTests edits the server list in its constructor and builds the self-update
 * screen when that level loads, so the start can run on to the package install.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using net_protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// The start and the login screens: the refused inputs, and the way from logging in to the hall.
/// </summary>
[Collection("Game singletons")]
public class LoginFlowTests : GameSession
{
    /// <summary>
    /// The entered role keeps the created role's id, but its name and level are the ones the
    /// server's enter reply carries.
    /// </summary>
    [Fact]
    public void LoginCreateRoleAndEnterReachTheHallWithTheServersRole()
    {
        Boot();
        LoginPageUI login = BuildLoginPage();
        CreateRoleUIController create = BuildCreateRoleScreen();

        // The name goes out as typed, but the password hash covers the lowercased name, a space
        // and the password.
        LogIn(login, "Tester", "secret1");
        RunUntil(delegate() { return Client.RoleList != null; });
        Assert.Contains("\"user_name\":\"Tester\",\"password\":\"" + Md5Hex("tester secret1") + "\"", ServerLog());
        Assert.Single(Client.RoleList);
        Assert.Equal("Ayla", Client.RoleList[0].role_name);

        // The screen fills in its own default name once it runs (see the refused-input test), so a
        // tick comes before the name is typed.
        create.gameObject.SetActive(true);
        Engine.Tick(0.02f);
        create.input_data.text = "Brin";
        create.SendMessage("OnCreateRole");
        RunUntil(delegate() { return Singleton<Client>.Instance.CurrentState == EClientState.E_CS_Hall; });

        string log = ServerLog();
        Assert.Contains("C2S_CREATE_ROLE", log);
        Assert.Contains("\"name\":\"Brin\"", log);
        Assert.Equal(2, Client.RoleList.Count);
        Assert.Equal("Brin", Client.RoleList[1].role_name);
        Assert.Contains("C2S_ENTER", log);
        Assert.Equal(Client.RoleList[1].role_id, Client.ClientRole.role_id);
        Assert.Equal("Ayla", Client.ClientRole.name);
        Assert.Equal(12, Client.ClientRole.level);
        Assert.Equal("GameHall", Client.NextScene);
        // NextScene only names the target. This waits for the load itself, and the empty tip list
        // shows that no step raised a message.
        RunUntil(delegate() { return Application.loadedLevelName == "GameHall"; });
        Assert.Empty(m_Tips);
    }

    [Fact]
    public void CreateRoleScreenLoadsTheChosenProfessionsVoiceAndArt()
    {
        Boot();
        CreateRoleUIController create = BuildCreateRoleScreen();
        create.gameObject.SetActive(true);
        string art = Path.Combine(m_DataFolder, "cache/assetbundles/StreamingAssets/role/roleCreate/create0.jpg");
        RunUntil(delegate() { return create.speak.clip.name == "DescriptionApprentice" && File.Exists(art); });
        Assert.True(create.speak.isPlaying);
        Assert.False(Logged("Error Load Texture"));
    }

    [Fact]
    public void RefusedInputsSendNothing()
    {
        Boot();
        LoginPageUI login = BuildLoginPage();
        // Tips in order: empty name, empty password, blank-only password (counted as empty), space
        // in the name, space in the password.
        LogIn(login, string.Empty, "secret1");
        LogIn(login, "tester", string.Empty);
        LogIn(login, "tester", "   ");
        LogIn(login, "te ster", "secret1");
        LogIn(login, "tester", "sec ret1");
        Assert.Equal(new List<string>
        {
            CDataMgr.GetText(EClientText.E_CT_47),
            CDataMgr.GetText(EClientText.E_CT_48),
            CDataMgr.GetText(EClientText.E_CT_48),
            CDataMgr.GetText(-100007),
            CDataMgr.GetText(-100008)
        }, m_Tips);
        Assert.Equal("Please enter your account name.", m_Tips[0]);

        m_Tips.Clear();
        CreateRoleUIController create = BuildCreateRoleScreen();
        create.gameObject.SetActive(true);
        Engine.Tick(0.02f);
        // Sending the screen's own default text 8359 unchanged is refused with text 7007, the same
        // as an empty name.
        Assert.Equal(CDataMgr.GetText(8359), create.input_data.text);
        create.SendMessage("OnCreateRole");
        create.input_data.text = string.Empty;
        create.SendMessage("OnCreateRole");
        Assert.Equal(new List<string> { CDataMgr.GetText(7007), CDataMgr.GetText(7007) }, m_Tips);
        create.gameObject.SetActive(false);

        // The login comes only after every refusal, so any request a refusal had sent would raise
        // these counts.
        LogIn(login, "tester", "secret1");
        RunUntil(delegate() { return Client.RoleList != null; });
        string log = ServerLog();
        Assert.Equal(1, Count(log, "C2S_AUTH ("));
        Assert.Equal(0, Count(log, "C2S_CREATE_ROLE ("));
    }
}

/// <summary>
/// The start with a server list that names a newer version: the self-update screen downloads the package that the
/// list names into the cache folder, checks its MD5 and hands it to the installer.
/// </summary>
[Collection("Game singletons")]
public class SelfUpdateTests : GameSession
{
    private const string PACKAGE = "cache/assetbundles/temp.apk";

    /// <summary>
    /// The base constructor has already run, so m_DataFolder is set. Listing 1.1.0 instead of 1.0.0
    /// makes the start see a newer version.
    /// </summary>
    public SelfUpdateTests()
    {
        string serverList = Path.Combine(m_DataFolder, "serverlist.xml");
        File.WriteAllText(serverList, File.ReadAllText(serverList).Replace("version=\"1.0.0\"", "version=\"1.1.0\""));
    }

    protected override void OnLevelLoaded(string name)
    {
        base.OnLevelLoaded(name);
        if (name == "SelfUpdate")
        {
            GameObject screen = NewObject("SelfUpdate");
            SelfUpdateController update = screen.AddComponent<SelfUpdateController>();
            update.infoLabel = Widget<UILabel>(screen, "Info");
            update.progressBar = Widget<UISlider>(screen, "Progress");
            update.Star = Child(screen, "Star");
        }
    }

    private void StartAndWaitForTheInstall()
    {
        NewObject("ClientInit").AddComponent<ClientInitController>();
        RunUntil(delegate() { return Logged("InstallApk(" + PACKAGE + ")"); });
        Assert.Equal(new List<string> { "SelfUpdate" }, m_Levels);
        // ToHexString gives upper case, so the hash is lowered to match pkgMD5.
        string md5 = Convert.ToHexString(System.Security.Cryptography.MD5.HashData(File.ReadAllBytes(Path.Combine(m_DataFolder, PACKAGE))));
        Assert.Equal(Singleton<Client>.Instance.ServerlistResult.pkgMD5, md5.ToLowerInvariant());
    }

    [Fact]
    public void NewerVersionDownloadsThePackageChecksItAndInstallsIt()
    {
        StartAndWaitForTheInstall();
    }

    [Fact]
    public void PackageWhoseMd5DiffersIsDeletedAndDownloadedAgain()
    {
        // WriteAllText makes no folders, so the cache folder comes first. The stale file cannot
        // match the listed MD5, so the shared checks prove it was replaced.
        Directory.CreateDirectory(Path.Combine(m_DataFolder, "cache/assetbundles"));
        File.WriteAllText(Path.Combine(m_DataFolder, PACKAGE), "an older package");
        StartAndWaitForTheInstall();
    }
}
