// Stand-in for the Unity engine: asset objects (text, bundles, audio clips, scriptable objects).
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private byte[] m_bytes;

        internal TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            m_bytes = bytes;
        }

        public byte[] bytes
        {
            get { return m_bytes; }
        }

        public string text
        {
            get { return DecodeText(m_bytes); }
        }

        public override string ToString()
        {
            return text;
        }

        internal static string DecodeText(byte[] bytes)
        {
            if (bytes == null)
            {
                return string.Empty;
            }
            return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
        }
    }

    /// <summary>A bundle: a folder whose files load by relative path, or one downloaded file as its main asset.</summary>
    public class AssetBundle : Object
    {
        private string m_folder;
        private Object m_mainAsset;
        private bool m_unloaded;
        private List<Object> m_loadedAssets = new List<Object>();

        internal AssetBundle(string folder, Object mainAsset)
        {
            m_folder = folder;
            m_mainAsset = mainAsset;
            if (mainAsset != null)
            {
                m_loadedAssets.Add(mainAsset);
            }
        }

        public Object mainAsset
        {
            get { return m_unloaded ? null : m_mainAsset; }
        }

        public Object Load(string name)
        {
            if (m_unloaded || m_folder == null)
            {
                return null;
            }
            string file = Resources.FindFile(m_folder, name);
            if (file == null)
            {
                return null;
            }
            Object asset = Resources.LoadFile(file);
            m_loadedAssets.Add(asset);
            return asset;
        }

        /// <summary>Closes the bundle; with true the assets loaded from it are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            m_unloaded = true;
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in m_loadedAssets)
                {
                    asset.m_destroyed = true;
                }
            }
            m_loadedAssets.Clear();
        }
    }

    /// <summary>
    /// This stub holds no sound data. Unity's AudioClip carries length, frequency, channels and
    /// samples.
    /// </summary>
    public class AudioClip : Object
    {
    }

    public class ScriptableObject : Object
    {
    }
}
