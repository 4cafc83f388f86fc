using UnityEngine;

/// <summary>
/// PlayerPrefs reads that never give null.
/// </summary>
public class PlayerPrefsEx
{
    /// <summary>
    /// Empty when the key was never stored.
    /// </summary>
    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key, string.Empty);
    }
}
