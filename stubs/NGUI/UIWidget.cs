// Replacement for the NGUI UI kit: the widgets (UIWidget, UISprite, UISlicedSprite, UITexture, UILabel,
// UIFont, UIAtlas). They keep their state and build their quads when their panel asks; nothing is drawn.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    private Color m_Color = Color.white;
    private int m_Depth;
    private Pivot m_Pivot = Pivot.Center;
    private Material m_Material;
    [System.NonSerialized]
    private bool m_Changed = true;
    [System.NonSerialized]
    private BetterList<Vector3> m_Verts = new BetterList<Vector3>();
    [System.NonSerialized]
    private BetterList<Vector2> m_Uvs = new BetterList<Vector2>();
    [System.NonSerialized]
    private BetterList<Color> m_Cols = new BetterList<Color>();

    public Color color
    {
        get { return m_Color; }
        set { m_Color = value; MarkAsChanged(); }
    }

    public int depth
    {
        get { return m_Depth; }
        set { m_Depth = value; MarkAsChanged(); }
    }

    public Pivot pivot
    {
        get { return m_Pivot; }
        set { m_Pivot = value; MarkAsChanged(); }
    }

    public virtual Material material
    {
        get { return m_Material; }
        set { m_Material = value; MarkAsChanged(); }
    }

    public virtual Texture mainTexture
    {
        get
        {
            Material mat = material;
            return mat != null ? mat.mainTexture : null;
        }
    }

    /// <summary>
    /// Size in local units; the transform's scale turns it into pixels.
    /// </summary>
    public virtual Vector2 relativeSize
    {
        get { return new Vector2(1f, 1f); }
    }

    /// <summary>
    /// Returns null when no UIPanel is above the widget; NGUI caches the panel and finds or creates
    /// one at the top of the hierarchy instead.
    /// </summary>
    public UIPanel panel
    {
        get
        {
            Transform t = transform;
            while (t != null)
            {
                UIPanel p = t.GetComponent<UIPanel>();
                if (p != null)
                {
                    return p;
                }
                t = t.parent;
            }
            return null;
        }
    }

    /// <summary>
    /// Lower left corner of the widget in local units, from its pivot and size.
    /// </summary>
    internal Vector2 localMin
    {
        get
        {
            Vector2 size = relativeSize;
            int column = (int)m_Pivot % 3;
            int row = (int)m_Pivot / 3;
            return new Vector2(-0.5f * column * size.x, -0.5f * (2 - row) * size.y);
        }
    }

    public void MarkAsChanged()
    {
        m_Changed = true;
    }

    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.RoundToInt(pos.x), Mathf.RoundToInt(pos.y), Mathf.RoundToInt(pos.z));
    }

    /// <summary>
    /// Returns true when the widget changed by itself since the last fill.
    /// </summary>
    public virtual bool OnUpdate()
    {
        return false;
    }

    public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
    {
        FillQuad(verts, uvs, cols, new Rect(0f, 0f, 1f, 1f));
    }

    protected void FillQuad(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols, Rect uv)
    {
        Vector2 min = localMin;
        Vector2 size = relativeSize;
        verts.Add(new Vector3(min.x, min.y, 0f));
        verts.Add(new Vector3(min.x, min.y + size.y, 0f));
        verts.Add(new Vector3(min.x + size.x, min.y + size.y, 0f));
        verts.Add(new Vector3(min.x + size.x, min.y, 0f));
        uvs.Add(new Vector2(uv.x, uv.y));
        uvs.Add(new Vector2(uv.x, uv.y + uv.height));
        uvs.Add(new Vector2(uv.x + uv.width, uv.y + uv.height));
        uvs.Add(new Vector2(uv.x + uv.width, uv.y));
        for (int i = 0; i < 4; i++)
        {
            cols.Add(m_Color);
        }
    }

    /// <summary>
    /// Rebuilds the geometry when something changed; returns whether it did.
    /// </summary>
    internal bool UpdateGeometry()
    {
        // The quads are filled in widget-local units and never moved into panel space or read
        // back; NGUI transforms the geometry into panel space and hands it to draw calls.
        bool changed = OnUpdate() || m_Changed;
        if (changed)
        {
            m_Changed = false;
            m_Verts.Clear();
            m_Uvs.Clear();
            m_Cols.Clear();
            OnFill(m_Verts, m_Uvs, m_Cols);
        }
        return changed;
    }
}

public class UISprite : UIWidget
{
    private UIAtlas m_Atlas;
    private string m_SpriteName;
    private bool m_SpriteChanged = true;
    protected Rect mOuterUV = new Rect(0f, 0f, 1f, 1f);

    public UIAtlas atlas
    {
        get { return m_Atlas; }
        set { m_Atlas = value; MarkSpriteChanged(); }
    }

    public string spriteName
    {
        get { return m_SpriteName; }
        set
        {
            if (m_SpriteName != value)
            {
                m_SpriteName = value;
                MarkSpriteChanged();
            }
        }
    }

    public override Material material
    {
        get { return m_Atlas != null ? m_Atlas.spriteMaterial : base.material; }
        set { base.material = value; }
    }

    public Rect outerUV
    {
        get
        {
            UpdateUVs();
            return mOuterUV;
        }
    }

    internal void MarkSpriteChanged()
    {
        m_SpriteChanged = true;
        MarkAsChanged();
    }

    private bool UpdateUVs()
    {
        if (!m_SpriteChanged)
        {
            return false;
        }
        m_SpriteChanged = false;
        UIAtlas.Sprite sp = m_Atlas != null ? m_Atlas.GetSprite(m_SpriteName) : null;
        mOuterUV = sp != null ? sp.outer : new Rect(0f, 0f, 1f, 1f);
        return true;
    }

    public override bool OnUpdate()
    {
        return UpdateUVs();
    }

    public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
    {
        FillQuad(verts, uvs, cols, mOuterUV);
    }

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        Texture tex = mainTexture;
        if (tex != null)
        {
            Rect uv = outerUV;
            transform.localScale = new Vector3(Mathf.RoundToInt(uv.width * tex.width), Mathf.RoundToInt(uv.height * tex.height), 1f);
        }
    }
}

/// <summary>
/// Adds nothing to UISprite, so it fills one plain quad from the outer rectangle; NGUI slices the
/// sprite into nine quads around its inner rectangle.
/// </summary>
public class UISlicedSprite : UISprite
{
}

public class UITexture : UIWidget
{
    public string MaterialPath;

    public Texture2D AysnLoadTex(string path)
    {
        return LoadTex(path, string.Empty);
    }

    public Texture AysnLoadTex(string path, string extension)
    {
        return LoadTex(path, extension);
    }

    public Texture2D SysnLoadTex(string path, string extension)
    {
        return LoadTex(path, extension);
    }

    /// <summary>
    /// A file beside the data (path + extension) wins; otherwise the texture comes from Resources.
    /// </summary>
    private Texture2D LoadTex(string path, string extension)
    {
        string file = Path.Combine(Application.dataPath, path + extension);
        if (!string.IsNullOrEmpty(extension) && File.Exists(file))
        {
            Texture2D tex = new Texture2D(2, 2);
            if (tex.LoadImage(File.ReadAllBytes(file)))
            {
                tex.name = Path.GetFileName(path);
                return tex;
            }
        }
        return Resources.Load(path, typeof(Texture2D)) as Texture2D;
    }

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        Texture tex = mainTexture;
        if (tex != null)
        {
            transform.localScale = new Vector3(tex.width, tex.height, 1f);
        }
    }
}

public class UILabel : UIWidget
{
    /// <summary>
    /// Labels start with a shared measuring font, so text has a size before any font is set; in
    /// NGUI a label's font starts empty and UIFont is a component built from glyph data.
    /// </summary>
    private static UIFont s_DefaultFont = new UIFont();

    private string m_Text = string.Empty;
    private UIFont m_Font = s_DefaultFont;
    private int m_LineSpacingY;
    private bool m_SupportEncoding = true;

    public string text
    {
        get { return m_Text; }
        set
        {
            string t = value != null ? value : string.Empty;
            if (m_Text != t)
            {
                m_Text = t;
                MarkAsChanged();
            }
        }
    }

    public UIFont font
    {
        get { return m_Font; }
        set { m_Font = value; MarkAsChanged(); }
    }

    public int lineSpacingY
    {
        get { return m_LineSpacingY; }
        set { m_LineSpacingY = value; MarkAsChanged(); }
    }

    public bool supportEncoding
    {
        get { return m_SupportEncoding; }
        set { m_SupportEncoding = value; MarkAsChanged(); }
    }

    /// <summary>
    /// Gives the raw text; NGUI returns the text after wrapping and line limits.
    /// </summary>
    public string processedText
    {
        get { return m_Text; }
    }

    /// <summary>
    /// The label's font size in pixels: its vertical scale.
    /// </summary>
    public float FontSize
    {
        get { return transform.localScale.y; }
    }

    public override Vector2 relativeSize
    {
        get
        {
            if (m_Font == null || m_Text.Length == 0)
            {
                return new Vector2(1f, 1f);
            }
            int size = Mathf.RoundToInt(FontSize);
            return m_Font.CalculatePrintedSize(m_Text, m_LineSpacingY, m_SupportEncoding, size > 0 ? size : 1, FontStyle.Normal);
        }
    }
}

/// <summary>
/// Measures text in units of the font size: a wide (CJK) glyph is 1 wide, any other 0.5; a line is 1 high.
/// </summary>
public class UIFont
{
    public Vector2 CalculatePrintedSize(string text, int lineSpacing, bool encoding, int size, FontStyle style)
    {
        if (string.IsNullOrEmpty(text))
        {
            return Vector2.zero;
        }
        string[] lines = text.Split('\n');
        float width = 0f;
        foreach (string line in lines)
        {
            width = Mathf.Max(width, LineWidth(line, encoding));
        }
        float height = lines.Length + (lines.Length - 1) * (float)lineSpacing / (size > 0 ? size : 1);
        return new Vector2(width, height);
    }

    /// <summary>
    /// Breaks the text into lines no wider than maxWidth; a single-line wrap keeps the first line only.
    /// </summary>
    public string WrapText(string text, float maxWidth, bool multiline, bool encoding, int size, FontStyle style)
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        List<string> lines = new List<string>();
        System.Text.StringBuilder current = new System.Text.StringBuilder();
        float width = 0f;
        int i = 0;
        while (i < text.Length)
        {
            if (text[i] == '\n')
            {
                lines.Add(current.ToString());
                current.Length = 0;
                width = 0f;
                i++;
                continue;
            }
            int skip = encoding ? SymbolLength(text, i) : 0;
            if (skip > 0)
            {
                current.Append(text, i, skip);
                i += skip;
                continue;
            }
            float w = GlyphWidth(text[i]);
            if (width + w > maxWidth && current.Length > 0)
            {
                lines.Add(current.ToString());
                current.Length = 0;
                width = 0f;
            }
            current.Append(text[i]);
            width += w;
            i++;
        }
        lines.Add(current.ToString());
        return multiline ? string.Join("\n", lines.ToArray()) : lines[0];
    }

    private static float LineWidth(string line, bool encoding)
    {
        float width = 0f;
        int i = 0;
        while (i < line.Length)
        {
            int skip = encoding ? SymbolLength(line, i) : 0;
            if (skip > 0)
            {
                i += skip;
                continue;
            }
            width += GlyphWidth(line[i]);
            i++;
        }
        return width;
    }

    private static float GlyphWidth(char c)
    {
        return c >= '\u1100' ? 1f : 0.5f;
    }

    /// <summary>
    /// Length of a colour code ([rrggbb] or [-]) starting at index, or 0.
    /// </summary>
    private static int SymbolLength(string text, int index)
    {
        if (text[index] != '[')
        {
            return 0;
        }
        if (index + 2 < text.Length && text[index + 1] == '-' && text[index + 2] == ']')
        {
            return 3;
        }
        if (index + 7 < text.Length && text[index + 7] == ']')
        {
            for (int i = index + 1; i < index + 7; i++)
            {
                if (!System.Uri.IsHexDigit(text[i]))
                {
                    return 0;
                }
            }
            return 8;
        }
        return 0;
    }
}

public class UIAtlas : MonoBehaviour
{
    /// <summary>
    /// Holds only the outer rectangle; NGUI's sprite also has an inner rectangle and padding, and
    /// its atlas can keep rectangles in pixels.
    /// </summary>
    public class Sprite
    {
        public string name;
        /// <summary>
        /// The sprite's rectangle in texture coordinates (0..1).
        /// </summary>
        public Rect outer = new Rect(0f, 0f, 1f, 1f);
    }

    public List<Sprite> spriteList = new List<Sprite>();
    public Material spriteMaterial;
    public string MaterialPath;

    internal Sprite GetSprite(string name)
    {
        foreach (Sprite sp in spriteList)
        {
            if (sp.name == name)
            {
                return sp;
            }
        }
        return null;
    }

    public bool IsNoLoaded()
    {
        return spriteMaterial == null || spriteMaterial.mainTexture == null;
    }

    public void MarkAsDirty()
    {
        Object[] sprites = Resources.FindObjectsOfTypeAll(typeof(UISprite));
        foreach (Object o in sprites)
        {
            UISprite sp = o as UISprite;
            if (sp != null && sp.atlas == this)
            {
                sp.MarkSpriteChanged();
            }
        }
    }
}
