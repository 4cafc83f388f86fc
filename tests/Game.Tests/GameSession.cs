using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using GameServer;
using net_protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// A client session against the game server stand-in in-process: the first scene boots from a copy of data/ whose
/// server list points at the stand-in's port (the login script plus the test's own reply lines), and the tests build
/// the objects that the scenes' prefabs hold and drive the real screen scripts. Levels that a job passes through get
/// their root scripts as their scene files would hold them. The asset and package server stand-in serves data/ for
/// the whole run (BundleManager keeps the first address it is given), and the session runs in its copy of data/,
/// where the config's cache folder lies.
/// </summary>
[Collection("Game singletons")]
public class GameSession : IDisposable
{
    protected StringWriter m_ServerLog = new StringWriter();
    protected Server m_Server;
    private ReplyScript m_Script;
    protected string m_DataFolder;
    protected List<GameObject> m_Objects = new List<GameObject>();
    protected List<string> m_Levels = new List<string>();
    protected List<string> m_Tips = new List<string>();
    private List<string> m_ScriptExceptions = new List<string>();
    private List<string> m_Logged = new List<string>();
    private static FileServer s_FileServer;
    private string m_WorkingFolder = Directory.GetCurrentDirectory();

    public GameSession() : this(string.Empty)
    {
    }

    public GameSession(string replies)
    {
        string root = new DirectoryInfo(AppContext.BaseDirectory).FullName;
        while (!File.Exists(Path.Combine(root, "data", "serverlist.xml")))
        {
            root = Path.GetDirectoryName(root);
        }
        string script = File.ReadAllText(Path.Combine(root, "stubs", "GameServer", "login.script")) + "\n" + replies;
        m_Script = ReplyScript.Parse(script);
        m_Server = new Server(0, m_Script, m_ServerLog);
        m_Server.Start();

        string source = Path.Combine(root, "data");
        if (s_FileServer == null)
        {
            s_FileServer = new FileServer(0, source, TextWriter.Null);
            s_FileServer.Start();
        }
        m_DataFolder = Path.Combine(Path.GetTempPath(), "data-" + Guid.NewGuid().ToString("N"));
        foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
        {
            string copy = Path.Combine(m_DataFolder, Path.GetRelativePath(source, file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        string serverList = Path.Combine(m_DataFolder, "serverlist.xml");
        File.WriteAllText(serverList, Regex.Replace(File.ReadAllText(serverList), "game=\"([^\":]*):\\d+\"", "game=\"$1:" + m_Server.Port + "\""));
        foreach (string settings in new string[] { serverList, Path.Combine(m_DataFolder, "config.txt") })
        {
            File.WriteAllText(settings, Regex.Replace(File.ReadAllText(settings), "http://127.0.0.1:\\d+/", "http://127.0.0.1:" + s_FileServer.Port + "/"));
        }
        Directory.SetCurrentDirectory(m_DataFolder);

        Application.dataPath = m_DataFolder;
        Resources.RootPath = m_DataFolder;
        AddMessageBoxPrefabs();
        Application.onLevelLoaded += OnLevelLoaded;
        Application.RegisterLogCallback(OnLog);
        Singleton<Client>.Instance.TishiCentreDisplay += OnTip;
    }

    public virtual void Dispose()
    {
        Application.onLevelLoaded -= OnLevelLoaded;
        Singleton<Client>.Instance.TishiCentreDisplay -= OnTip;
        foreach (GameObject go in m_Objects)
        {
            UnityEngine.Object.DestroyImmediate(go);
        }
        Client.NetWork.DisConnect();
        m_Server.Stop();
        Singleton<TextureMgr>.Instance.ReleaseAll();
        Directory.SetCurrentDirectory(m_WorkingFolder);
        Directory.Delete(m_DataFolder, true);
        Application.RegisterLogCallback(null);
        Assert.True(m_ScriptExceptions.Count == 0, "A game script threw:\n" + string.Join("\n", m_ScriptExceptions));
    }

    protected virtual void OnLevelLoaded(string name)
    {
        m_Levels.Add(name);
        if (name == "LoadingScene")
        {
            new GameObject("Loading").AddComponent<LoadingSceneController>();
        }
        else if (name == "GameHall")
        {
            GameObject hall = new GameObject("GameHall");
            hall.AddComponent<ChatWindow>();
            hall.AddComponent<ScreenEffect>();
            hall.AddComponent<GameHall>();
        }
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        lock (m_Logged)
        {
            m_Logged.Add(condition);
        }
        if (type == LogType.Exception)
        {
            m_ScriptExceptions.Add(condition + "\n" + stackTrace);
        }
    }

    private void OnTip(int textId, string text, int color)
    {
        m_Tips.Add(text);
    }

    protected string ServerLog()
    {
        lock (m_ServerLog)
        {
            return m_ServerLog.ToString();
        }
    }

    /// <summary>
    /// Whether the game has logged a message that holds this part.
    /// </summary>
    protected bool Logged(string part)
    {
        lock (m_Logged)
        {
            return m_Logged.Exists(delegate(string message) { return message.Contains(part); });
        }
    }

    protected static int Count(string text, string part)
    {
        return text.Split(part).Length - 1;
    }

    protected static void RunUntil(Func<bool> done)
    {
        RunUntil(done, 0.02f);
    }

    /// <summary>
    /// Runs frames of the given game time until done. It gives up only past both bounds: 3000 frames, more game
    /// time than any wait of the game needs, and 30 s of the machine's clock for what comes from the server
    /// stand-in, which a busy machine may be slow to pass on.
    /// </summary>
    protected static void RunUntil(Func<bool> done, float step)
    {
        Stopwatch watch = Stopwatch.StartNew();
        for (int frame = 0; !done() && (frame < 3000 || watch.ElapsedMilliseconds < 30000); frame++)
        {
            Engine.Tick(step);
            Thread.Sleep(2);
        }
        Assert.True(done());
    }

    protected void Boot()
    {
        NewObject("ClientInit").AddComponent<ClientInitController>();
        RunUntil(delegate() { return m_Levels.Contains("LoginUI"); });
        Assert.True(Client.NetWork.IsConnected());
        Assert.Equal(EClientState.E_CS_Login, Singleton<Client>.Instance.CurrentState);
        Assert.Equal(m_Server.Port, (int)CIpConfig.Port);
        NewObject("LoginScene").AddComponent<Disconnect>();
    }

    /// <summary>
    /// Boots, logs in and creates a role, which the client enters: the session is then in the hall, whose
    /// GameHall script runs the client's frame update.
    /// </summary>
    protected void EnterHall()
    {
        Boot();
        LoginPageUI login = BuildLoginPage();
        CreateRoleUIController create = BuildCreateRoleScreen();
        LogIn(login, "Tester", "secret1");
        RunUntil(delegate() { return Client.RoleList != null; });
        create.gameObject.SetActive(true);
        Engine.Tick(0.02f);
        create.input_data.text = "Brin";
        create.SendMessage("OnCreateRole");
        RunUntil(delegate() { return Application.loadedLevelName == "GameHall"; });
        Engine.Tick(0.02f);
        TakeInReplies("C2S_ENTER");
    }

    /// <summary>
    /// Waits until the server has sent every reply its script has for the last such request, then runs frames
    /// that take no game time until the client has read them all in: nothing has been left unread on its
    /// connection for ten frames in a row.
    /// </summary>
    protected void TakeInReplies(string request)
    {
        int replies = m_Script.GetReplies(request).Count;
        RunUntil(delegate()
        {
            string log = ServerLog();
            int at = log.LastIndexOf(request + " (");
            return at >= 0 && Count(log.Substring(at), "  -> ") + Count(log.Substring(at), "  !! ") >= replies;
        });
        int quiet = 0;
        RunUntil(delegate()
        {
            quiet = Unread() ? 0 : quiet + 1;
            return quiet >= 10;
        }, 0f);
    }

    /// <summary>
    /// Whether the client's connection holds bytes not yet read or messages not yet handed on.
    /// </summary>
    private static bool Unread()
    {
        BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
        ICollection queue = (ICollection)typeof(CNetWorkGlobal).GetField("m_RecvQueue", flags).GetValue(Client.NetWork);
        Socket socket = (Socket)typeof(CNetWorkGlobal).GetField("m_Socket", flags).GetValue(Client.NetWork);
        return queue.Count > 0 || (socket != null && socket.Available > 0);
    }

    /// <summary>
    /// The message box prefabs, built as their files would hold them.
    /// </summary>
    private static void AddMessageBoxPrefabs()
    {
        foreach (string path in new string[] { "Prefab/UI/MessageBox", "Prefab/UI/MessageBoxSingle", "Prefab/UI/MessageBoxLarge" })
        {
            GameObject box = new GameObject("MessageBox");
            UIMessageBoxController controller = box.AddComponent<UIMessageBoxController>();
            controller.m_LabelMessage = Widget<UILabel>(box, "Message");
            controller.m_OkBtn = Widget<UIImageButton>(box, "OK");
            controller.m_CancelBtn = Widget<UIImageButton>(box, "Cancel");
            controller.OK_Sprite = Widget<UISprite>(box, "OKSprite");
            Resources.AddPrefab(path, box);
        }
    }

    /// <summary>
    /// The message box on screen, if any.
    /// </summary>
    protected static UIMessageBoxController MessageBoxShown()
    {
        return (UIMessageBoxController)UnityEngine.Object.FindObjectOfType(typeof(UIMessageBoxController));
    }

    protected GameObject NewObject(string name)
    {
        GameObject go = new GameObject(name);
        m_Objects.Add(go);
        return go;
    }

    protected static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// An object to be copied as a prefab, under an inactive holder so that it does not run itself.
    /// </summary>
    protected GameObject Prefab(string name)
    {
        GameObject holder = NewObject(name + "Prefab");
        holder.SetActive(false);
        return Child(holder, name);
    }

    /// <summary>
    /// The help screen's tab, entry and award-star prefabs as Resources holds them.
    /// </summary>
    protected void AddHelpPrefabs()
    {
        GameObject tab = Prefab("LeftBtnCell");
        RadioPveRankBtn radio = tab.AddComponent<RadioPveRankBtn>();
        radio.TextLable = Widget<UILabel>(tab, "Text");
        radio.NormalSprite = Widget<UISprite>(tab, "Normal");
        radio.CheckSprite = Widget<UISprite>(tab, "Check");
        tab.AddComponent<UIDragObject>();
        Resources.AddPrefab("Prefab/UI/NewHelp/LeftBtnCell", tab);
        GameObject cell = Prefab("NewCell");
        HelpInfoCellNew info = cell.AddComponent<HelpInfoCellNew>();
        cell.AddComponent<UIDragObject>();
        info.NameLabel = Widget<UILabel>(cell, "Name");
        info.LvLabel = Widget<UILabel>(cell, "Lv");
        info.DescLabel = Widget<UILabel>(cell, "Desc");
        info.JoinBtn = Widget<UIImageButton>(cell, "Join").gameObject;
        Widget<ItemCellImageData>(cell, "Icon").m_Texture = Widget<UITexture>(cell, "Texture");
        Resources.AddPrefab("Prefab/UI/NewHelp/NewCell", cell);
        GameObject award = Prefab("LabelAndStar");
        HelpLabelAndStars stars = award.AddComponent<HelpLabelAndStars>();
        stars.TextLabel = Widget<UILabel>(award, "Text");
        stars.Stars = new GameObject[] { Child(award, "Star0"), Child(award, "Star1"), Child(award, "Star2") };
        Resources.AddPrefab("Prefab/UI/NewHelp/LabelAndStar", award);
    }

    protected static T Widget<T>(GameObject parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    protected LoginPageUI BuildLoginPage()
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

    protected CreateRoleUIController BuildCreateRoleScreen()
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

    protected static void LogIn(LoginPageUI login, string user, string password)
    {
        login.UserNameInput.text = user;
        login.PasswordInput.text = password;
        login.SendMessage("OnLoginOK");
    }

    protected static string Md5Hex(string text)
    {
        byte[] hash = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(text));
        return Convert.ToHexString(hash).ToLowerInvariant();
    }

}
