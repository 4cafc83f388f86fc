using UnityEngine;

/// <summary>
/// The first scene's script. It starts the phone-side plug-in, reads the config text, the platform XML and the
/// server list, sends an outdated package to the self update, opens the data bundle, starts the client and
/// connects to the recommended server; once the connection is settled it loads the login scene.
/// </summary>
public class ClientInitController : MonoBehaviour
{
    /// <summary>
    /// True only for the formal Android package, whose bundles are read from the APK. The test package
    /// (AndroidForTest) and every other platform answer false.
    /// </summary>
    public static bool IsAndroidFormalVersion()
    {
        return Application.platform == RuntimePlatform.Android && !GameDefine.IsAndroidForTest;
    }

    private void Start()
    {
        Client client = Singleton<Client>.Instance;
        client.CurrentState = EClientState.E_CS_Welcome;
        Singleton<PluginTool>.Instance.Init();

        TextAsset config = Resources.Load("config") as TextAsset;
        new GameDefine(config.text);

        TextAsset platform = Resources.Load("platform") as TextAsset;
        new PlatformAnalyse().Analyse(platform.bytes);

        TextAsset serverListText = Resources.Load("serverlist") as TextAsset;
        ServerlistAnalyse serverList = new ServerlistAnalyse();
        serverList.Analyse(serverListText.bytes);
        client.ServerlistResult = serverList;

        if (serverList.gameversion.IsClientVersionLarger(GameVersion.AnalyseVersion(GameDefine.RESOURSE_VERSION)))
        {
            Application.LoadLevel("SelfUpdate");
            return;
        }

        Singleton<DataLoader>.Instance.mWWWdata = new WWW("file://" + Application.dataPath);
        client.Init();
        client.InitData();
        client.GetGameVersion();

        DontDestroyOnLoad(gameObject);
        client.BundleManager = gameObject.AddComponent<BundleManager>();
        client.BundleManager.DoInit();
        gameObject.AddComponent<PlatformSDKController>().InitSDK();

        ServerNode server = serverList.GetRecommendedServerNode(serverList.GetMatchAreaName());
        string[] address = server.serverIp.Split(':');
        CIpConfig.Ip = address[0];
        CIpConfig.Port = ushort.Parse(address[1]);
        PlayerPrefs.SetInt("lastServerID", server.server_ID);

        client.ConnectServerOk += OnConnectSettled;
        client.NetDisconnect += OnConnectSettled;
        Debug.Log("connect " + server.server_name + " " + CIpConfig.Ip + ":" + CIpConfig.Port);
        Client.NetWork.Connect(CIpConfig.Ip, CIpConfig.Port);
    }

    private void Update()
    {
        Singleton<Client>.Instance.Update();
    }

    private void OnConnectSettled()
    {
        Singleton<Client>.Instance.LoadLevel("LoginUI", EClientState.E_CS_Login);
        Destroy(this);
    }

    private void OnDestroy()
    {
        Singleton<Client>.Instance.ConnectServerOk -= OnConnectSettled;
        Singleton<Client>.Instance.NetDisconnect -= OnConnectSettled;
    }
}
