// Stand-in for the Unity engine: assets loaded by path from a folder on disk (each file is a TextAsset, a
// serialized asset file (.asset) the object it holds).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        private static string m_rootPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        private static Dictionary<string, Object> m_loaded = new Dictionary<string, Object>();
        private static Dictionary<string, Object> m_prefabs = new Dictionary<string, Object>();

        /// <summary>The folder that stands for the game's Resources; the host or a test sets it.</summary>
        public static string RootPath
        {
            get { return m_rootPath; }
            set
            {
                m_rootPath = value;
                m_loaded.Clear();
            }
        }

        /// <summary>
        /// Puts an object that the host or a test built in place of a prefab file under a path, as the
        /// engine would load it from the prefab (no prefab files are shipped).
        /// </summary>
        public static void AddPrefab(string path, GameObject prefab)
        {
            Engine.MakeAsset(prefab);
            m_prefabs[path] = prefab;
        }

        /// <summary>
        /// Puts another asset object that the host or a test built (a ScriptableObject the game loads by
        /// path) under a path.
        /// </summary>
        public static void AddAsset(string path, Object asset)
        {
            m_prefabs[path] = asset;
        }

        /// <summary>The prefab put under path, else the file path.* (or path itself) under RootPath as its asset; null when there is none.</summary>
        public static Object Load(string path)
        {
            Object asset;
            if (m_prefabs.TryGetValue(path, out asset) && asset != null)
            {
                return asset;
            }
            if (m_loaded.TryGetValue(path, out asset) && asset != null)
            {
                return asset;
            }
            string file = FindFile(m_rootPath, path);
            if (file == null)
            {
                return null;
            }
            asset = LoadFile(file);
            m_loaded[path] = asset;
            return asset;
        }

        /// <summary>
        /// A serialized asset file (.asset: JSON whose "type" names the asset's class and whose other members
        /// are its fields) as that object; any other file as a TextAsset.
        /// </summary>
        internal static Object LoadFile(string file)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            if (!file.EndsWith(".asset", StringComparison.OrdinalIgnoreCase))
            {
                return new TextAsset(name, File.ReadAllBytes(file));
            }
            string json = File.ReadAllText(file);
            string typeName = JsonDocument.Parse(json).RootElement.GetProperty("type").GetString();
            Type type = null;
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(typeName);
                if (type != null)
                {
                    break;
                }
            }
            JsonSerializerOptions options = new JsonSerializerOptions();
            options.IncludeFields = true;
            Object asset = (Object)JsonSerializer.Deserialize(json, type, options);
            asset.name = name;
            return asset;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        internal static string FindFile(string folder, string path)
        {
            string full = Path.Combine(folder, path);
            if (File.Exists(full))
            {
                return full;
            }
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            string[] files = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
            Array.Sort(files, StringComparer.Ordinal);
            return files.Length > 0 ? files[0] : null;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (KeyValuePair<string, Object> pair in new List<KeyValuePair<string, Object>>(m_loaded))
            {
                if (ReferenceEquals(pair.Value, assetToUnload))
                {
                    m_loaded.Remove(pair.Key);
                }
            }
            assetToUnload.m_destroyed = true;
        }

        /// <summary>Forgets the loaded assets so the next Load reads the file again.</summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            m_loaded.Clear();
            return new AsyncOperation();
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return Engine.FindObjectsOfType(type, true);
        }
    }
}
