using UnityEngine;

/// <summary>
/// The hall's lucky-soul visit: holds the dialog its NPC opens.
/// </summary>
public class SoulControl : MonoBehaviour
{
    public GameObject SoulDialog;

    private static SoulControl m_Self;

    public static SoulControl GetSoulControl()
    {
        return m_Self;
    }

    void Awake()
    {
        m_Self = this;
    }

    void OnDestroy()
    {
        if (m_Self == this)
        {
            m_Self = null;
        }
    }
}
