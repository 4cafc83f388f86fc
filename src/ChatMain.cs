using UnityEngine;

/// <summary>
/// The chat screen; its new-message effect is cleared when the logic data is reset.
/// </summary>
public class ChatMain : MonoBehaviour
{
    private static bool m_bMessageEffect;

    public static void ClearMessageEffect()
    {
        m_bMessageEffect = false;
    }
}
