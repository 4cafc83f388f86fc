// Stand-in for the Unity engine: textures, materials and shaders; nothing is drawn, they keep their values.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGBA4444 = 13,
        RGBA32 = 4
    }

    public enum TextureWrapMode
    {
        Repeat,
        Clamp
    }

    public enum FontStyle
    {
        Normal
    }

    public class Texture : Object
    {
        protected int m_width;
        protected int m_height;
        private TextureWrapMode m_wrapMode;

        public int width
        {
            get { return m_width; }
        }

        public int height
        {
            get { return m_height; }
        }

        public TextureWrapMode wrapMode
        {
            get { return m_wrapMode; }
            set { m_wrapMode = value; }
        }
    }

    public class Texture2D : Texture
    {
        private TextureFormat m_format;
        private Color[] m_pixels;

        public Texture2D(int width, int height)
            : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            m_width = width;
            m_height = height;
            m_format = format;
            m_pixels = new Color[width * height];
        }

        public void SetPixels(Color[] colors)
        {
            if (colors.Length != m_width * m_height)
            {
                throw new System.ArgumentException("Array size must be at least width*height");
            }
            m_pixels = (Color[])colors.Clone();
        }

        /// <summary>Sends the pixels to the graphics card; there is none, so the pixels simply stay.</summary>
        public void Apply()
        {
        }

        /// <summary>Takes the size of a PNG or JPEG image; false (and an unchanged texture) for other data.</summary>
        public bool LoadImage(byte[] data)
        {
            int w;
            int h;
            if (!ImageSize(data, out w, out h))
            {
                return false;
            }
            // Only the size is read from the PNG or JPEG header. The pixels stay at the default
            // colour rather than being decoded as in Unity.
            m_width = w;
            m_height = h;
            m_pixels = new Color[w * h];
            return true;
        }

        private static bool ImageSize(byte[] d, out int w, out int h)
        {
            w = 0;
            h = 0;
            if (d == null)
            {
                return false;
            }
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return true;
            }
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8)
            {
                return false;
            }
            int i = 2;
            while (i + 9 < d.Length && d[i] == 0xFF)
            {
                byte marker = d[i + 1];
                int length = (d[i + 2] << 8) | d[i + 3];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    h = (d[i + 5] << 8) | d[i + 6];
                    w = (d[i + 7] << 8) | d[i + 8];
                    return true;
                }
                i += 2 + length;
            }
            return false;
        }
    }

    public class Shader : Object
    {
        private static Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();

        /// <summary>The shader of this name; the stand-in knows every name asked for.</summary>
        public static Shader Find(string name)
        {
            Shader shader;
            if (!s_shaders.TryGetValue(name, out shader))
            {
                // A name not seen before gets a new shader that is kept and returned on later
                // calls. Unity gives null for a shader it cannot find.
                shader = new Shader();
                shader.name = name;
                s_shaders[name] = shader;
            }
            return shader;
        }
    }

    public class Material : Object
    {
        private Shader m_shader;
        private Texture m_mainTexture;
        private Dictionary<string, float> m_floats = new Dictionary<string, float>();

        public Material(Shader shader)
        {
            m_shader = shader;
            name = shader == null ? string.Empty : shader.name;
        }

        public Material(Material source)
        {
            m_shader = source.m_shader;
            m_mainTexture = source.m_mainTexture;
            m_floats = new Dictionary<string, float>(source.m_floats);
            name = source.name;
        }

        public Texture mainTexture
        {
            get { return m_mainTexture; }
            set { m_mainTexture = value; }
        }

        public void SetFloat(string propertyName, float value)
        {
            m_floats[propertyName] = value;
        }

        /// <summary>Would make this material's pass current for GL drawing; nothing is drawn.</summary>
        public bool SetPass(int pass)
        {
            return m_shader != null;
        }
    }
}
