using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Key/value configuration text: one "key=value" per line; blank lines and lines starting with '#'
/// are skipped; key and value are trimmed; the value is everything after the first '='. List values
/// are comma-separated ("1,2,3").
/// </summary>
public class GemConfig
{
    private string m_Text;
    private Dictionary<string, string> m_Values = new Dictionary<string, string>();

    public GemConfig()
    {
    }

    /// <summary>
    /// Reads the text asset at this path of the data bundle (e.g. "Data/Player").
    /// </summary>
    public GemConfig(string path)
    {
        TextAsset asset = Singleton<DataLoader>.Instance.Load(path) as TextAsset;
        if (asset != null)
        {
            m_Text = asset.text;
        }
    }

    public void Load(string text)
    {
        m_Text = text;
    }

    /// <summary>
    /// Parses the loaded text; false when there is none. A later line for a key replaces an earlier
    /// one.
    /// </summary>
    public bool Analyze()
    {
        m_Values.Clear();
        if (m_Text == null)
            return false;
        string[] lines = m_Text.Split('\n');
        foreach (string raw in lines)
        {
            string line = raw.TrimStart('\uFEFF').Trim();
            if (line.Length == 0 || line.StartsWith("#"))
                continue;
            int eq = line.IndexOf('=');
            if (eq <= 0)
                continue;
            m_Values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
        }
        return true;
    }

    public string GetString(string key, string defaultValue)
    {
        string value;
        if (m_Values.TryGetValue(key, out value))
            return value;
        return defaultValue;
    }

    /// <summary>
    /// The default when the key is missing or not a number.
    /// </summary>
    public int GetInt(string key, int defaultValue)
    {
        int value;
        if (int.TryParse(GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            return value;
        return defaultValue;
    }

    public float GetFloat(string key, float defaultValue)
    {
        float value;
        if (float.TryParse(GetString(key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            return value;
        return defaultValue;
    }

    /// <summary>
    /// Null when the key is missing.
    /// </summary>
    public int[] GetInts(string key)
    {
        string value = GetString(key, null);
        if (value == null)
            return null;
        string[] parts = value.Split(',');
        int[] result = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            result[i] = int.Parse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }
        return result;
    }

    public float[] GetFloats(string key)
    {
        string value = GetString(key, null);
        if (value == null)
            return null;
        string[] parts = value.Split(',');
        float[] result = new float[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            result[i] = float.Parse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
        return result;
    }
}
