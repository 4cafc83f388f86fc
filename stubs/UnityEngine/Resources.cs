// Stand-in for the Unity engine: assets loaded by path from a folder on disk, each as the type its file extension
// gives (a .asset file names its script type on an "m_Script:" line, and each other "field: value" line gives a
// field its value in JSON); any other file is a TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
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

        /// <summary>The prefab put under path, else the file path.* (or path itself) under RootPath as its asset type; null when there is none.</summary>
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
        /// A material (.mat), texture (.png, .jpg), audio clip (.wav, .ogg, .mp3) or scriptable object (.asset)
        /// as the engine imports it; nothing is drawn or played, so a blank file will do. Any other file is a
        /// TextAsset with the file's bytes.
        /// </summary>
        internal static Object LoadFile(string file)
        {
            return LoadBytes(file, File.ReadAllBytes(file));
        }

        /// <summary>The asset that a file of this name with these bytes gives, as LoadFile.</summary>
        internal static Object LoadBytes(string file, byte[] bytes)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            Object asset;
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".mat":
                    asset = new Material((Shader)null);
                    break;
                case ".png":
                case ".jpg":
                    Texture2D texture = new Texture2D(2, 2);
                    texture.LoadImage(bytes);
                    asset = texture;
                    break;
                case ".wav":
                case ".ogg":
                case ".mp3":
                    asset = new AudioClip();
                    break;
                case ".asset":
                    asset = LoadScriptableObject(file, System.Text.Encoding.UTF8.GetString(bytes));
                    break;
                default:
                    return new TextAsset(name, bytes);
            }
            asset.name = name;
            return asset;
        }

        /// <summary>
        /// An instance of the script type that the "m_Script: TypeName" line names, with the values the other
        /// "field: value" lines give its public fields; as the engine's serializer does, its serializable class
        /// fields are never null.
        /// </summary>
        private static Object LoadScriptableObject(string file, string text)
        {
            foreach (string line in text.Split('\n'))
            {
                string[] parts = line.Trim().Split(new char[] { ':' }, 2);
                if (parts.Length == 2 && parts[0] == "m_Script")
                {
                    Type type = FindType(parts[1].Trim());
                    if (type != null && typeof(ScriptableObject).IsAssignableFrom(type))
                    {
                        Object asset = (Object)Activator.CreateInstance(type);
                        foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                        {
                            Type fieldType = field.FieldType;
                            if (field.GetValue(asset) == null && fieldType.IsClass && fieldType.IsSerializable
                                && !typeof(Object).IsAssignableFrom(fieldType) && fieldType.GetConstructor(Type.EmptyTypes) != null)
                            {
                                field.SetValue(asset, Activator.CreateInstance(fieldType));
                            }
                        }
                        SetFields(asset, text);
                        return asset;
                    }
                }
            }
            throw new InvalidDataException(file + ": no script type (m_Script) that is a ScriptableObject");
        }

        private static void SetFields(Object asset, string text)
        {
            JsonSerializerOptions options = new JsonSerializerOptions();
            options.IncludeFields = true;
            foreach (string line in text.Split('\n'))
            {
                string[] parts = line.Trim().Split(new char[] { ':' }, 2);
                FieldInfo field = parts.Length == 2 ? asset.GetType().GetField(parts[0], BindingFlags.Public | BindingFlags.Instance) : null;
                if (field != null)
                {
                    field.SetValue(asset, JsonSerializer.Deserialize(parts[1].Trim(), field.FieldType, options));
                }
            }
        }

        private static Type FindType(string name)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(name, false);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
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
