using UnityEngine;

/// <summary>
/// The game's bridge to the advert and report SDKs: a call runs their Java method of that name.
/// Where there is no Java side nothing answers.
/// </summary>
public class AdvertCall : Singleton<AdvertCall>
{
    const string SDK_CLASS = "sdk.AdvertCall";

    AndroidJavaObject m_Sdk;

    public void Call(string method, object[] args)
    {
        if (m_Sdk == null)
        {
            m_Sdk = new AndroidJavaObject(SDK_CLASS);
        }
        m_Sdk.Call(method, args == null ? new object[0] : args);
    }
}
