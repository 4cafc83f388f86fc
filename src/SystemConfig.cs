using System.Globalization;
using UnityEngine;

/// <summary>
/// The player's sound and vibration settings, kept in PlayerPrefs: "Mute" (1 = muted, as the
/// platform login writes it), "Shake" ("0" turns vibration off), "Volume" and "Backmusic" (0..1).
/// </summary>
public class SystemConfig
{
    private bool m_Mute;
    private bool m_Shake = true;
    private float m_Volume = 1f;
    private float m_Backmusic = 1f;

    public void Init()
    {
        m_Mute = PlayerPrefs.GetInt("Mute") == 1;
        m_Shake = PlayerPrefs.GetString("Shake", "1") != "0";
        m_Volume = ReadLevel("Volume");
        m_Backmusic = ReadLevel("Backmusic");
    }

    private static float ReadLevel(string key)
    {
        float level;
        if (!float.TryParse(PlayerPrefs.GetString(key, "1"), NumberStyles.Float, CultureInfo.InvariantCulture, out level))
            return 1f;
        return Mathf.Clamp01(level);
    }

    /// <summary>
    /// Sound effect volume; 0 while muted.
    /// </summary>
    public float Volume
    {
        get { return m_Mute ? 0f : m_Volume; }
    }

    /// <summary>
    /// Background music volume; 0 while muted.
    /// </summary>
    public float Backmusic
    {
        get { return m_Mute ? 0f : m_Backmusic; }
    }

    public bool Mute
    {
        get { return m_Mute; }
        set
        {
            m_Mute = value;
            PlayerPrefs.SetInt("Mute", value ? 1 : 0);
        }
    }

    public bool Shake
    {
        get { return m_Shake; }
    }
}
