/*
 * Holds process-wide settings as static fields, which are filled by constructing GameDefine with
 * configuration text that GemConfig parses. The constructor first splits the platform code into
 * PingTaiType and PingTaiEncryption. It then reads most other values under keys suffixed with that
 * type, so the split must come before those reads. InitTheUrls separately fills the VIP and
 * charge-activity URLs and the activity window from a list of lines. AtTime tests the server's
 * China time against such a window.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class GameDefine
{
    public const string SCENES_RESOURCES_PATH = "Assets/Resources/BundleTest/Scene/";
    public const string SYSTEM_COMPART_CHAR = "/";

    public static int PingTaiType = 0;
    public static int PingTaiEncryption = 0;

    public static string BUNDLE_LOCAL_CACHE_PATH = string.Empty;
    public static string BUNDLE_SERVER_URL = string.Empty;
    public static string BUNDLE_DEVECE_KIND = string.Empty;
    public static string PingTaiCode = string.Empty;
    public static string PlatformInit = string.Empty;
    public static string m_AdvCode = string.Empty;
    public static string m_CashURL = string.Empty;
    public static string m_SafeAccountURL = string.Empty;
    public static Int32 m_DownFullArthurAfterSceneId = 1008;
    public static string m_FullVersionURL = string.Empty;
    public static string m_ActiveCodeURL = string.Empty;
    public static string m_PidURL = string.Empty;
    public static int m_ClientPublishType = 0;
    public static bool SystemButtonShow = false; // 刷新之后的用户中心按钮，默认是不可见的
    public static string m_ActiveUnionCode = string.Empty;
    public static string m_ActiveKey = string.Empty;
    public static string BUN_LOCAL_ASSET_PATH = string.Empty;
    public static string BUN_LOCAL_ASSET_PATH_NO_FILE = string.Empty;
    public static string SERVERLIST_URL_IN = string.Empty;
    public static string SERVERLIST_URL_OUT = string.Empty;
    public static string RESOURSE_VERSION = string.Empty;

    public static DateTime ActivityBeginTime;

    public static string CLIENTTYPE = "0";   // 0:正常版本  1:审核版本

    public static string URL_Vip = string.Empty;
    public static string URL_ChargeActivity = string.Empty;
    public static DateTime ActivityEndTime;

    public static string m_PayloadUrl = string.Empty;
    public static string m_PurchaseCheckUrl = string.Empty;

    public static string GuideURL = string.Empty; //新手指导的URL

    public static string GmRelateURL = string.Empty;

    public static bool IsAndroidForTest = false; //用于区别android 走插件和走自动更新
    public static bool bIsDirectCreateAndPlay = true;

    public static string GMJumpURL = string.Empty;
    public static string ConsultURL = string.Empty;
    public static string OptionalJumpURL = string.Empty;
    public static string CPID = string.Empty;

    /// <summary>
    /// Assigns nothing unless Analyze succeeds; otherwise every static keeps its previous value or
    /// initializer. Keys with a PingTaiType suffix pick per-platform-code variants, e.g. GuideURL_3
    /// when pingtaicode yields type 3.
    /// </summary>
    public GameDefine(string txt)
    {
        GemConfig config = new GemConfig();
        config.Load(txt);
        if (config.Analyze())
        {
            string androidForTest = config.GetString("AndroidForTest", string.Empty);
            // Only the exact value "1" turns test mode on, and nothing here turns it back off.
            if (!string.IsNullOrEmpty(androidForTest) && androidForTest.Equals("1"))
            {
                IsAndroidForTest = true;
            }

            PingTaiCode = config.GetString("pingtaicode", string.Empty);
            // Must run before the suffixed lookups below, since they all read PingTaiType.
            SplitPingTaiCode(PingTaiCode);

            string systemButton = config.GetString("SystemButtonShow_" + PingTaiType.ToString(), string.Empty);
            // Any non-empty value, even "0", makes the button visible, while an absent key leaves
            // the flag unchanged.
            if (!string.IsNullOrEmpty(systemButton))
            {
                SystemButtonShow = true;
            }

            GuideURL = config.GetString("GuideURL_" + PingTaiType.ToString(), string.Empty);

            // Stays empty on platforms other than Android and iOS, giving a key like platform__3.
            string platformName = string.Empty;
            if (Application.platform == RuntimePlatform.Android)
            {
                platformName = "android";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                platformName = "ios";
            }
            PlatformInit = config.GetString("platform_" + platformName + "_" + PingTaiType, string.Empty);

            // Starts as the path inside the APK and, outside test mode, is replaced by the
            // plugin's formal data path; BUN_LOCAL_ASSET_PATH_NO_FILE keeps the APK form.
            BUN_LOCAL_ASSET_PATH = "jar:file://" + Application.dataPath + "!/assets/assetbundles/";
            if (!IsAndroidForTest)
            {
                BUN_LOCAL_ASSET_PATH = Singleton<PluginTool>.Instance.GetAndroidFormalVersionDataPath();
            }
            BUN_LOCAL_ASSET_PATH_NO_FILE = "jar:file://" + Application.dataPath + "!/assets/assetbundles/";

            // In test mode the configured path is used verbatim, so it needs its own trailing
            // separator before assetbundles/ is appended.
            if (IsAndroidForTest)
            {
                BUNDLE_LOCAL_CACHE_PATH = config.GetString("android_cache_path", string.Empty);
            }
            else
            {
                BUNDLE_LOCAL_CACHE_PATH = PluginTool.persistentDataPath + "/";
            }
            BUNDLE_LOCAL_CACHE_PATH += "assetbundles/";

            BUNDLE_SERVER_URL = config.GetString("android_bundle_url", string.Empty);
            // The device kind is fixed to the Android folder whatever Application.platform is, and
            // it is handed to BundleManager.
            BUNDLE_DEVECE_KIND = "android/assetbundles/";
            BundleManager.DeciceKind = BUNDLE_DEVECE_KIND;

            SERVERLIST_URL_IN = config.GetString("inside_serverlist_url", string.Empty);
            SERVERLIST_URL_OUT = config.GetString("outside_serverlist_url_" + PingTaiType.ToString(), string.Empty);
            RESOURSE_VERSION = config.GetString("version", "0.0.0");

            m_AdvCode = config.GetString("AdvCode", string.Empty);
            m_CashURL = config.GetString("CashURL_" + PingTaiType, string.Empty);
            m_SafeAccountURL = config.GetString("SafeAccountURL", string.Empty);
            m_DownFullArthurAfterSceneId = config.GetInt("DownFullArthurAfterSceneId", 1008);
            m_FullVersionURL = config.GetString("FullVersionURL", string.Empty);
            m_PidURL = config.GetString("PidURL_" + PingTaiType, string.Empty);
            m_ClientPublishType = config.GetInt("ClientPublishType", 0);
            m_ActiveKey = config.GetString("ActiveKey", string.Empty);
            m_ActiveUnionCode = config.GetString("ActiveUnionCode", string.Empty);
            // After reading, this and several URLs below have each '-' replaced by '='; this one
            // is keyed by ClientPublishType rather than PingTaiType.
            m_ActiveCodeURL = config.GetString("ActiveCodeURL_" + m_ClientPublishType.ToString(), string.Empty).Replace('-', '=');

            GmRelateURL = config.GetString("GmRealationUrl", string.Empty);
            CLIENTTYPE = config.GetString("ClientType", "0");
            m_PayloadUrl = config.GetString("PayloadUrl", string.Empty);
            m_PurchaseCheckUrl = config.GetString("PurchaseCheckUrl", string.Empty);

            GMJumpURL = config.GetString("GMJumpURL_" + PingTaiType.ToString(), string.Empty).Replace("-", "=");
            ConsultURL = config.GetString("ConsultURL", string.Empty).Replace("-", "=");
            OptionalJumpURL = config.GetString("OptionalJumpURL_" + PingTaiType.ToString(), string.Empty);
            CPID = config.GetString("CPID", string.Empty);

            DownloadConfigPath = config.GetString("DownloadConfigPath", string.Empty).Replace('-', '=');
            RegisterAddress = config.GetString("RegisterAddress", string.Empty).Replace('-', '=');
            LoginAddress = config.GetString("LoginAddress", string.Empty).Replace('-', '=');
            ForgetPasswordAddress = config.GetString("ForgetPasswordAddress", string.Empty).Replace('-', '=');
            BuyAddress = config.GetString("BuyAddress", string.Empty).Replace('-', '=');
        }
    }

    /// <summary>
    /// Builds the StrLabelBtnLogin_N key from the current PingTaiType on every read, so it follows
    /// later changes to that type.
    /// </summary>
    public static string LoinInBtnLabel
    {
        get
        {
            String key = String.Format("StrLabelBtnLogin_{0}", PingTaiType);
            return Singleton<InnerLocalization>.Instance.GetLocalizationText(key);
        }

    }


    /// <summary>
    /// Uses the same per-type lookup as LoinInBtnLabel, with GoodsName_N keys.
    /// </summary>
    public static string GoodsName
    {
        get
        {
            string key = String.Format("GoodsName_{0}", PingTaiType);
            return Singleton<InnerLocalization>.Instance.GetLocalizationText(key, string.Empty);
            
        }
    }

    /// <summary>
    /// The constructor assigns this after replacing '-' with '='. The four address fields below
    /// start as null, not empty, until a config is analyzed.
    /// </summary>
    public static String DownloadConfigPath = string.Empty;

    public static String RegisterAddress;
    public static String LoginAddress;
    public static String ForgetPasswordAddress;
    public static String BuyAddress;

    /// <summary>
    /// Expects at least three colon-separated parts and ignores the first, so "x:3:1" gives type 3
    /// and encryption 1. Fewer parts throw IndexOutOfRangeException, and a non-number throws
    /// FormatException from int.Parse.
    /// </summary>
    private void SplitPingTaiCode(string pingtaicode)
    {
        string[] seg = pingtaicode.Split(new char[] { ':' });
        PingTaiType = int.Parse(seg[1]);
        PingTaiEncryption = int.Parse(seg[2]);
    }

    /// <summary>
    /// Takes one split line made of a name, a URL and optionally a third token holding begin and
    /// end dates joined by "##". Only VipUrl and ChargeActivity store the URL. A third token sets
    /// the shared activity window for any name.
    /// </summary>
    private static void SetUrlStrs(string[] urls)
    {
        if (urls.Length == 3)
        {
            string[] full = new string[] { "##" };
            string[] ursl = urls[2].Split(full, StringSplitOptions.RemoveEmptyEntries);
            GameDefine.ActivityBeginTime = getTimeFromString(ursl[0]);
            GameDefine.ActivityEndTime = getTimeFromString(ursl[1]);
        }
        switch (urls[0])
        {
            case "VipUrl":
                {
                    URL_Vip = urls[1];
                    break;
                }
            case "ChargeActivity":
                {
                    URL_ChargeActivity = urls[1];
                    break;
                }
        }
    }

    /// <summary>
    /// Drops the first character, then splits on CR and LF with empty lines removed; the input must
    /// be non-empty or Remove throws. Lines starting with '#' are skipped. The rest are split on
    /// spaces and '=' together, so "VipUrl = U" yields ["VipUrl", "U"], and any '=' inside U cuts
    /// it into more tokens.
    /// </summary>
    public static void InitTheUrls(string urllist)
    {
        char[] charSeparator = new char[] { '\r', '\n' };
        urllist = urllist.Remove(0, 1);
        string[] parms = urllist.Split(charSeparator, StringSplitOptions.RemoveEmptyEntries);
        string[] fullStr;
        foreach (string t in parms)
        {
            if (t.StartsWith("#"))
            {
                continue;
            }
            fullStr = new string[] { " ", "=" };
            string[] urls = t.Split(fullStr, StringSplitOptions.RemoveEmptyEntries);
            SetUrlStrs(urls);
        }
    }

    /// <summary>
    /// Parses year, month and day separated by '-' into midnight of that day. Missing parts throw
    /// IndexOutOfRangeException, and out-of-range values throw from the DateTime constructor.
    /// </summary>
    private static DateTime getTimeFromString(string timeStr)
    {
        string[] full = new string[] { "-" };
        string[] times = timeStr.Split(full, StringSplitOptions.RemoveEmptyEntries);
        DateTime curDateTime = new DateTime(Convert.ToInt32(times[0]), Convert.ToInt32(times[1]), Convert.ToInt32(times[2]), 0, 0, 0);
        return curDateTime;
    }

    /// <summary>
    /// Returns true when start &lt;= now &lt;= End by ticks, with both ends inclusive. It uses the
    /// server's China time rather than the device clock and logs each comparison.
    /// </summary>
    public static bool AtTime(DateTime start, DateTime End)
    {
        DateTime NowTime = Singleton<Client>.Instance.Info.ServerTime.GetServerTimeChina();
       
        Debug.Log(NowTime);
        if (start.Ticks <= NowTime.Ticks && End.Ticks >= NowTime.Ticks)
        {
            Debug.Log("true: " + start.ToString() + "||" + NowTime.ToString() + "||" + End.ToString());
            return true;
        }
        Debug.Log("false: " + start.ToString() + "||" + NowTime.ToString() + "||" + End.ToString());
        return false;
    }

    /// <summary>
    /// Strips the UTF-8 byte order mark EF BB BF when present and decodes the rest, and null gives
    /// null. Inputs of three bytes or fewer skip the check and are decoded whole.
    /// </summary>
    public static String GetUTF8StringWithoutBom(byte[] bytes)
    {
        if (null == bytes)
        {
            return null;
        }

        if (bytes.Length <= 3)
        {
            return System.Text.Encoding.UTF8.GetString(bytes);
        }

        byte[] bomUnicode = new byte[3] { 0xEF, 0xBB, 0xBF };
        if ((bytes[0] == bomUnicode[0]) && (bytes[1] == bomUnicode[1]) && (bytes[2] == bomUnicode[2]))
        {
            return System.Text.Encoding.UTF8.GetString(bytes, 3, bytes.Length - 3);
        }

        return System.Text.Encoding.UTF8.GetString(bytes);
    }
}
