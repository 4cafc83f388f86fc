using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One star of a totem's star map: its place, size and page (Type, from 1), the lit star sprite
/// and the sprite that plays the lighting frames over it.
/// </summary>
public class StarPoint
{
    private const float FrameTime = 0.05f;

    public Vector3 Pos = Vector3.zero;
    public int Size;
    public int Type;
    public int idx;

    private GameObject m_Light;
    private UISprite m_Effect;
    private List<string> m_Frames = new List<string>();

    public StarPoint()
    {
    }

    public void Init(GameObject light, GameObject effect, int type, List<string> frames)
    {
        m_Light = light;
        m_Effect = effect.GetComponent<UISprite>();
        Type = type;
        m_Frames = frames;
        m_Effect.gameObject.SetActive(false);
    }

    public void SetActive(bool active)
    {
        if (m_Light != null)
        {
            m_Light.SetActive(active);
        }
    }

    /// <summary>
    /// Plays the lighting frames once over the star, or stops them.
    /// </summary>
    public void PlayAnim(bool play)
    {
        if (m_Effect == null)
        {
            return;
        }
        m_Effect.StopAllCoroutines();
        m_Effect.gameObject.SetActive(play);
        if (play && m_Frames.Count > 0)
        {
            m_Effect.StartCoroutine(PlayFrames());
        }
    }

    private IEnumerator PlayFrames()
    {
        foreach (string frame in m_Frames)
        {
            m_Effect.spriteName = frame;
            yield return new WaitForSeconds(FrameTime);
        }
        m_Effect.gameObject.SetActive(false);
    }
}
