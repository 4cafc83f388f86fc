/*
 * Holds platform settings as a single process-wide dictionary of string keys to string values,
 * plus static fields that other code reads directly. The constant strings name the expected keys.
 * Values are written through AddConfig and read back through typed getters that fall back to a
 * caller-supplied default when the key is absent.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class PlatformSDKConfig
{

    public static bool lkAccountSystem = false;

    public readonly static string AccountBtnFunction = "AccountBtnFunction";

    public readonly static string QuitBtnVisible = "QuitBtnVisible";

    public readonly static string QuitBtnFunciton = "QuitBtnFunciton";

    public readonly static string IsDefaultAuth = "IsDefaultAuth";

    public readonly static string LoginFunciton = "LoginFunciton";

    public readonly static string QuitBtnAction = "QuitBtnAction";

    public readonly static string IsNeedInitReceiver = "IsNeedInitReceiver";

    public readonly static string AccountFunctionParam = "AccountFunctionParam";

    public readonly static string QuitFunctionParam = "QuitFunctionParam";

    public static SDKPayType lkPayType;

    public static bool lkShowAccount;

    public static bool lkQuickLogin;

    public readonly static string LevelPlatformType = "LevelPlatformType";

    public readonly static string IsShowSystemBtnInOption = "IsShowSystemBtnInOption";

    public readonly static string IsShowCommunityBtnInOption = "IsShowCommunityBtnInOption";

    public readonly static string CommunityBtnAction = "CommunityBtnAction";

    public readonly static string CommunityBtnActionParam = "CommunityBtnActionParam";

    public readonly static string IsShowKakaoLogoutBtnInOption = "IsShowKakaoLogoutBtnInOption";

    public readonly static string ShowGMInfoName = "ShowGMInfoName";

    public readonly static string FeedbackBtnAction = "FeedbackBtnAction";

    public readonly static string FeedbackBtnActionParam = "FeedbackBtnActionParam";

    public readonly static string DiscussBtnAction = "DiscussBtnAction";

    public readonly static string DiscussBtnActionParam = "DiscussBtnActionParam";

    public readonly static string LogoutType = "LogoutType";

    public readonly static string lkAccount = "lkAccount";

    public readonly static string DisposeWhenPayFinish = "DisposeWhenPayFinish";

    public readonly static string BillingIndex = "BillingIndex";

    public readonly static string LoginPagePath = "LoginPagePath";

    public readonly static string TimeZoneServerViewPath = "TimeZoneServerViewPath";

    public readonly static string SystemBindButtonVisibility = "SystemBindButtonVisibility";

    public static SDKUpdateMode lkUpdateMode;

    public static bool lkRegisterUser = false;

    public static string lkIosConfig = null;

    public static string customCode = null;

    public readonly static string SystemTime = "SystemTime";

    public readonly static string SystemTimeFormat = "SystemTimeFormat";

    public readonly static string IsShowActionForKr = "IsShowActionForKr";

    public readonly static string LanguageCompany = "LanguageCompany";

    /// <summary>
    /// Stores raw text exactly as added; the typed getters parse it on every read.
    /// </summary>
    private Dictionary<string, string> configDic = new Dictionary<string, string>();

    public Dictionary<string, string> ConfigDic
    {
        get { return configDic; }
    }

    /// <summary>
    /// Created eagerly with the private constructor, so SharedInstance always returns this one
    /// object.
    /// </summary>
    private static PlatformSDKConfig config = new PlatformSDKConfig();

    private PlatformSDKConfig()
    {
    }

    public static PlatformSDKConfig SharedInstance()
    {
        return config;
    }

    /// <summary>
    /// A repeated key does not throw; the later value wins and a warning is logged.
    /// </summary>
    public void AddConfig(string key, string value)
    {
        if (!configDic.ContainsKey(key))
        {
            configDic.Add(key, value);
        }
        else
        {
            Debug.LogWarning("PlatformSDKConfig::AddConfig->Some key in the dir,it will be update");
            configDic[key] = value;
        }


    }

    public bool GetBoolConfig(string key, bool defaultValue)
    {
        if (configDic.ContainsKey(key))
        {

            // bool.Parse accepts "true" or "false" in any letter case, with surrounding spaces
            // allowed, and throws FormatException for anything else. The default is used only when
            // the key is absent, not when its text fails to parse.
            return bool.Parse(configDic[key]);
        }
        else
        {
            return defaultValue;
        }


    }
    public int GetIntConfig(string key, int defaultValue)
    {
        if (configDic.ContainsKey(key))
        {

            // int.Parse throws on empty or non-numeric text; as with the bool getter, the default
            // applies only to a missing key.
            return int.Parse(configDic[key]);
        }
        else
        {
            return defaultValue;
        }


    }

    public string GetStringConfig(string key, string defaultValue)
    {
        if (configDic.ContainsKey(key))
        {
            string value = configDic[key];
            // The literal text "null" is returned as a null reference, so a stored "null" and a
            // missing key with a null default look the same to callers.
            if (value.Equals("null"))
            {
                value = null;
            }

            return value;
        }
        else
        {
            return defaultValue;
        }




    }


}
