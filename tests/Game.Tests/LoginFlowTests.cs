using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using GameServer;
using net_protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// The start and the login screens against the game server stand-in in-process: the first scene boots from a
/// copy of data/ whose server list points at the stand-in's port, then the tests build the objects the login
/// scene's prefabs hold and drive the real screen scripts.
/// </summary>
[Collection("Game singletons")]
public class LoginFlowTests : IDisposable
{
    private StringWriter m_ServerLog = new StringWriter();
    private Server m_Server;
    private string m_DataFolder;
    private List<GameObject> m_Objects = new List<GameObject>();
    private List<string> m_Levels = new List<string>();
    private List<string> m_Tips = new List<string>();

    public LoginFlowTests()
    {
        string root = new DirectoryInfo(AppContext.BaseDirectory).FullName;
        while (!File.Exists(Path.Combine(root, "data", "serverlist.xml")))
        {
            root = Path.GetDirectoryName(root);
        }
        m_Server = new Server(0, ReplyScript.Load(Path.Combine(root, "stubs", "GameServer", "login.script")), m_ServerLog);
        m_Server.Start();

        string source = Path.Combine(root, "data");
        m_DataFolder = Path.Combine(Path.GetTempPath(), "data-" + Guid.NewGuid().ToString("N"));
        foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
        {
            string copy = Path.Combine(m_DataFolder, Path.GetRelativePath(source, file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        string serverList = Path.Combine(m_DataFolder, "serverlist.xml");
        File.WriteAllText(serverList, Regex.Replace(File.ReadAllText(serverList), "game=\"([^\":]*):\\d+\"", "game=\"$1:" + m_Server.Port + "\""));

        Application.dataPath = m_DataFolder;
        Resources.RootPath = m_DataFolder;
        Application.onLevelLoaded += OnLevelLoaded;
        Singleton<Client>.Instance.TishiCentreDisplay += OnTip;
    }

    public void Dispose()
    {
        Application.onLevelLoaded -= OnLevelLoaded;
        Singleton<Client>.Instance.TishiCentreDisplay -= OnTip;
        foreach (GameObject go in m_Objects)
        {
            UnityEngine.Object.DestroyImmediate(go);
        }
        Client.NetWork.DisConnect();
        m_Server.Stop();
        Directory.Delete(m_DataFolder, true);
    }

    private void OnLevelLoaded(string name)
    {
        m_Levels.Add(name);
    }

    private void OnTip(int textId, string text, int color)
    {
        m_Tips.Add(text);
    }

    private string ServerLog()
    {
        lock (m_ServerLog)
        {
            return m_ServerLog.ToString();
        }
    }

    private static int Count(string text, string part)
    {
        return text.Split(part).Length - 1;
    }

    private static void RunUntil(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 5000)
        {
            Engine.Tick(0.02f);
            Thread.Sleep(2);
        }
        Assert.True(done());
    }

    private void Boot()
    {
        NewObject("ClientInit").AddComponent<ClientInitController>();
        RunUntil(delegate() { return m_Levels.Contains("LoginUI"); });
        Assert.True(Client.NetWork.IsConnected());
        Assert.Equal(EClientState.E_CS_Login, Singleton<Client>.Instance.CurrentState);
        Assert.Equal(m_Server.Port, (int)CIpConfig.Port);
        NewObject("LoginScene").AddComponent<Disconnect>();
    }

    private GameObject NewObject(string name)
    {
        GameObject go = new GameObject(name);
        m_Objects.Add(go);
        return go;
    }

    private static T Widget<T>(GameObject parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    private LoginPageUI BuildLoginPage()
    {
        GameObject page = NewObject("LoginPage");
        page.SetActive(false);
        LoginPageUI login = page.AddComponent<LoginPageUI>();
        login.UserNameInput = Widget<UILabel>(page, "UserNameInput");
        login.PasswordInput = Widget<UILabel>(page, "PasswordInput");
        login.UserNameLable = Widget<UILabel>(page, "UserNameLable");
        login.PasswordLable = Widget<UILabel>(page, "PasswordLable");
        login.m_managerLabel = Widget<UILabel>(page, "ManagerLabel").gameObject;
        login.m_managerList = Widget<UIGrid>(page, "ManagerList").gameObject;
        page.SetActive(true);
        Engine.Tick(0.02f);
        return login;
    }

    private CreateRoleUIController BuildCreateRoleScreen()
    {
        GameObject screen = NewObject("CreateRole");
        screen.SetActive(false);
        CreateRoleUIController create = screen.AddComponent<CreateRoleUIController>();
        create.professionColor = new Color[] { Color.white, Color.red, Color.green, Color.yellow };
        create.professionName = new string[] { "Profession0", "Profession1", "Profession2", "Profession3" };
        create.chooseProfession = new UIRadioScaleButton[4];
        create.professionClip = new AudioClip[4];
        for (int i = 0; i < 4; i++)
        {
            create.chooseProfession[i] = Widget<UIRadioScaleButton>(screen, "Profession" + i);
            create.professionClip[i] = new AudioClip();
        }
        create.flag = Widget<UITexture>(screen, "Flag");
        create.input = Widget<UISprite>(screen, "Input");
        create.input_data = Widget<UILabel>(screen, "InputData");
        create.avatar = Widget<UISprite>(screen, "Avatar");
        create.profession_name_label = Widget<UILabel>(screen, "ProfessionName");
        create.profession_desc_lable = Widget<UILabel>(screen, "ProfessionDesc");
        create.back = Widget<UISprite>(screen, "Back").gameObject;
        create.RandomName = Widget<UISprite>(screen, "RandomName").gameObject;
        create.speak = screen.AddComponent<AudioSource>();
        return create;
    }

    private static void LogIn(LoginPageUI login, string user, string password)
    {
        login.UserNameInput.text = user;
        login.PasswordInput.text = password;
        login.SendMessage("OnLoginOK");
    }

    private static string Md5Hex(string text)
    {
        byte[] hash = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(text));
        return Convert.ToHexString(hash).ToLowerInvariant();
    }

    [Fact]
    public void LoginCreateRoleAndEnterReachTheHallWithTheServersRole()
    {
        Boot();
        LoginPageUI login = BuildLoginPage();
        CreateRoleUIController create = BuildCreateRoleScreen();

        LogIn(login, "Tester", "secret1");
        RunUntil(delegate() { return Client.RoleList != null; });
        Assert.Contains("\"user_name\":\"Tester\",\"password\":\"" + Md5Hex("tester secret1") + "\"", ServerLog());
        Assert.Single(Client.RoleList);
        Assert.Equal("Ayla", Client.RoleList[0].role_name);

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
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        Assert.Empty(m_Tips);
    }

    [Fact]
    public void RefusedInputsSendNothing()
    {
        Boot();
        LoginPageUI login = BuildLoginPage();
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
        Assert.Equal(CDataMgr.GetText(8359), create.input_data.text);
        create.SendMessage("OnCreateRole");
        create.input_data.text = string.Empty;
        create.SendMessage("OnCreateRole");
        Assert.Equal(new List<string> { CDataMgr.GetText(7007), CDataMgr.GetText(7007) }, m_Tips);
        create.gameObject.SetActive(false);

        LogIn(login, "tester", "secret1");
        RunUntil(delegate() { return Client.RoleList != null; });
        string log = ServerLog();
        Assert.Equal(1, Count(log, "C2S_AUTH ("));
        Assert.Equal(0, Count(log, "C2S_CREATE_ROLE ("));
    }
}
