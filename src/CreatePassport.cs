using System;
using UnityEngine;

/// <summary>
/// The device passport: an account this device makes for itself the first time, kept in
/// PlayerPrefs, and logged in with through CClientConfig.
/// </summary>
public class CreatePassport
{
    const string NAME_KEY = "PassportName";
    const string PASSWORD_KEY = "PassportPassword";

    /// <summary>
    /// Puts the device's passport into CClientConfig. True when there was none: a new one is made,
    /// saved and logged in with here. False when the device has one; the caller logs in with it.
    /// </summary>
    public bool Create()
    {
        CClientConfig config = Singleton<CClientConfig>.Instance;
        config.UserType = GameDefine.PingTaiType;
        string name = PlayerPrefs.GetString(NAME_KEY, string.Empty);
        if (!string.IsNullOrEmpty(name))
        {
            config.UserName = name;
            config.PassWord = PlayerPrefs.GetString(PASSWORD_KEY, string.Empty);
            return false;
        }

        string guid = Guid.NewGuid().ToString("N");
        name = "P" + guid.Substring(0, 12);
        string password = guid.Substring(12, 12);
        PlayerPrefs.SetString(NAME_KEY, name);
        PlayerPrefs.SetString(PASSWORD_KEY, password);
        PlayerPrefs.Save();
        config.UserName = name;
        config.PassWord = password;
        CClientSendMessage.SendAuth(name, password, config.UserType, string.Empty);
        return true;
    }

    /// <summary>
    /// The server has changed the passport's password.
    /// </summary>
    public void ChangePassword(string password)
    {
        Singleton<CClientConfig>.Instance.PassWord = password;
        PlayerPrefs.SetString(PASSWORD_KEY, password);
        PlayerPrefs.Save();
    }
}
