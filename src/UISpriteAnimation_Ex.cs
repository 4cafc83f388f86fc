/*
 * Builds a frame list from the atlas sprite names that share a prefix, sorted ordinally, and
 * Update loops through it at a fixed rate. SetAnim rebuilds at once, while Start builds only if
 * nothing was set earlier. Clear empties the list and hides the sprite.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the sprites of the atlas whose names start with namePrefix, in name order, Fps frames a
/// second, on the sprite of this object, tinted with quality colour ColorSeq. Clear stops it.
/// </summary>
public class UISpriteAnimation_Ex : MonoBehaviour
{
    public string namePrefix = string.Empty;
    public int ColorSeq;
    public int Fps = 10;

    private UISprite m_Sprite;
    private List<string> m_Frames = new List<string>();
    private int m_Index;
    private float m_Delta;

    public void SetAnim(string prefix, int colorSeq, int fps)
    {
        namePrefix = prefix;
        ColorSeq = colorSeq;
        Fps = fps;
        Rebuild();
    }

    public void Clear()
    {
        namePrefix = string.Empty;
        m_Frames.Clear();
        if (m_Sprite != null)
        {
            m_Sprite.enabled = false;
        }
    }

    void Start()
    {
        if (m_Frames.Count == 0 && !string.IsNullOrEmpty(namePrefix))
        {
            Rebuild();
        }
    }

    void Update()
    {
        // A single frame is already set by Rebuild and needs no stepping.
        if (m_Sprite == null || m_Frames.Count < 2 || Fps <= 0)
        {
            return;
        }
        m_Delta += Time.deltaTime;
        float rate = 1f / Fps;
        // Uses up whole frame periods, so a long frame skips frames instead of slowing down. At
        // Fps 10 (0.1 s), a 0.25 s frame advances two frames and keeps 0.05 s.
        while (m_Delta >= rate)
        {
            m_Delta -= rate;
            m_Index = (m_Index + 1) % m_Frames.Count;
        }
        m_Sprite.spriteName = m_Frames[m_Index];
    }

    private void Rebuild()
    {
        if (m_Sprite == null)
        {
            m_Sprite = GetComponent<UISprite>();
        }
        m_Frames.Clear();
        m_Index = 0;
        m_Delta = 0f;
        if (m_Sprite == null)
        {
            return;
        }
        if (m_Sprite.atlas != null && !string.IsNullOrEmpty(namePrefix))
        {
            foreach (UIAtlas.Sprite sprite in m_Sprite.atlas.spriteList)
            {
                if (sprite.name.StartsWith(namePrefix))
                {
                    m_Frames.Add(sprite.name);
                }
            }
            // The sort is ordinal, so unpadded numbers order by character: prefix10 sorts before
            // prefix2.
            m_Frames.Sort(System.StringComparer.Ordinal);
        }
        // An out-of-range ColorSeq leaves the sprite's current colour.
        if (ColorSeq >= 0 && ColorSeq < CItemProto.QualityColor.Length)
        {
            m_Sprite.color = CItemProto.QualityColor[ColorSeq];
        }
        m_Sprite.enabled = m_Frames.Count > 0;
        if (m_Frames.Count > 0)
        {
            m_Sprite.spriteName = m_Frames[0];
        }
    }
}
