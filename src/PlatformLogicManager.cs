using UnityEngine;

/// <summary>
/// The platform account logic of the SDK (signed-in user, its login scene): a property is read by
/// its Java getter "get" + name. Where there is no Java side every property is its type's default.
/// </summary>
public class PlatformLogicManager
{
    const string SDK_CLASS = "sdk.PlatformLogicManager";

    static PlatformLogicManager m_Shared;

    AndroidJavaObject m_Sdk = new AndroidJavaObject(SDK_CLASS);

    public static PlatformLogicManager SharedManager()
    {
        if (m_Shared == null)
        {
            m_Shared = new PlatformLogicManager();
        }
        return m_Shared;
    }

    public T CallGetProperty<T>(string name)
    {
        return m_Sdk.Call<T>("get" + name);
    }
}
