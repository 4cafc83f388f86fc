using UnityEngine;

/// <summary>
/// The chat screen; a chat line marks it with the new-message effect, which is cleared when the
/// logic data is reset.
/// </summary>
public class ChatMain : MonoBehaviour
{
    private static bool m_bMessageEffect;

    public static bool MessageEffect
    {
        get { return m_bMessageEffect; }
    }

    void Awake()
    {
        Singleton<Client>.Instance.Chat += OnChat;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.Chat -= OnChat;
    }

    void OnChat(int channel, string text, int color)
    {
        m_bMessageEffect = true;
    }

    public static void ClearMessageEffect()
    {
        m_bMessageEffect = false;
    }
}
