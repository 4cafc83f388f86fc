// Stand-in for the Unity engine: player preferences, kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> m_values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            object value;
            return m_values.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            m_values[key] = value;
        }

        public static string GetString(string key)
        {
            return GetString(key, string.Empty);
        }

        public static string GetString(string key, string defaultValue)
        {
            object value;
            return m_values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            m_values[key] = value;
        }

        /// <summary>The values live in memory only, so there is nothing to write.</summary>
        public static void Save()
        {
        }
    }
}
