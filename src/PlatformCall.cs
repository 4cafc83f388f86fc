using UnityEngine;

/// <summary>
/// The game's bridge to the phone SDK: a call runs the SDK's Java method of that name with the
/// arguments given. Where there is no Java side nothing answers.
/// </summary>
public class PlatformCall : Singleton<PlatformCall>
{
    const string SDK_CLASS = "sdk.PlatformCall";

    AndroidJavaObject m_Sdk;

    AndroidJavaObject GetSdk()
    {
        if (m_Sdk == null)
        {
            m_Sdk = new AndroidJavaObject(SDK_CLASS);
        }
        return m_Sdk;
    }

    public void Call(string method, params object[] args)
    {
        GetSdk().Call(method, args == null ? new object[0] : args);
    }

    public bool CallToReturnVal(string method)
    {
        return GetSdk().Call<bool>(method);
    }
}
