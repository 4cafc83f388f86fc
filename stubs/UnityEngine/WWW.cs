// Stand-in for the Unity engine: a download from a file:// path or a loopback http:// address; yield it in a coroutine to wait.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum AudioType
    {
        MPEG
    }

    public class WWW : IDisposable
    {
        private static HttpClient s_http = new HttpClient();
        private string m_url;
        private Task<byte[]> m_download;
        private byte[] m_bytes;
        private string m_error;
        private string m_folder;
        private AssetBundle m_assetBundle;

        /// <summary>A file:// folder gives an assetBundle, a file:// file its bytes; http:// downloads in the background.</summary>
        public WWW(string url)
        {
            m_url = url;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string path = Uri.UnescapeDataString(url.Substring("file://".Length));
                if (Directory.Exists(path))
                {
                    m_folder = path;
                }
                else if (File.Exists(path))
                {
                    m_bytes = File.ReadAllBytes(path);
                }
                else
                {
                    m_error = "Couldn't open file " + path;
                }
            }
            else if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                m_download = s_http.GetByteArrayAsync(url);
            }
            else
            {
                m_error = "<url> malformed";
            }
        }

        private void Collect()
        {
            if (m_download == null || !m_download.IsCompleted)
            {
                return;
            }
            if (m_download.Status == TaskStatus.RanToCompletion)
            {
                m_bytes = m_download.Result;
            }
            else
            {
                Exception e = m_download.Exception == null ? null : m_download.Exception.GetBaseException();
                m_error = e == null ? "Download cancelled" : e.Message;
            }
            m_download = null;
        }

        public string url
        {
            get { return m_url; }
        }

        public bool isDone
        {
            get
            {
                Collect();
                return m_download == null;
            }
        }

        /// <summary>Null while downloading and after success; the reason otherwise.</summary>
        public string error
        {
            get
            {
                Collect();
                return m_error;
            }
        }

        public byte[] bytes
        {
            get
            {
                Collect();
                return m_bytes;
            }
        }

        public string text
        {
            get { return TextAsset.DecodeText(bytes); }
        }

        public int size
        {
            get { return bytes == null ? 0 : m_bytes.Length; }
        }

        /// <summary>
        /// The folder as a bundle, or a bundle whose main asset is the downloaded file as Resources loads it by its
        /// name; the game's bundle file NAME.EXT.as holds NAME.EXT, so icon.png.as holds the texture icon.
        /// </summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (m_assetBundle == null)
                {
                    if (m_folder != null)
                    {
                        m_assetBundle = new AssetBundle(m_folder, null);
                    }
                    else if (bytes != null)
                    {
                        string file = Path.GetFileName(m_url);
                        m_assetBundle = new AssetBundle(null, Resources.LoadBytes(file.EndsWith(".as") ? Path.GetFileNameWithoutExtension(file) : file, m_bytes));
                    }
                }
                return m_assetBundle;
            }
        }

        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
        {
            if (bytes == null)
            {
                return null;
            }
            AudioClip clip = new AudioClip();
            clip.name = Path.GetFileNameWithoutExtension(m_url);
            return clip;
        }

        public void Dispose()
        {
            m_download = null;
            m_bytes = null;
            m_assetBundle = null;
        }
    }
}
