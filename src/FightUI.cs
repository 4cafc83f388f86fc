using System;
using UnityEngine;
using EasyMotion2D;

/// <summary>
/// The "fight" text effect at the start of a battle: its clip plays once, then the fight begins
/// through the handler and the effect hides.
/// </summary>
public class FightUI : MonoBehaviour
{
    public string ClipName = "fight";
    /// <summary>
    /// How long the effect shows when it has no clip.
    /// </summary>
    public float Duration = 1f;

    private Action m_Handler;
    private float m_fEndTime = -1f;

    public void Play(Action handler)
    {
        m_Handler = handler;
        gameObject.SetActive(true);
        float length = Duration;
        SpriteAnimation animation = GetComponent<SpriteAnimation>();
        if (animation != null && animation[ClipName] != null)
        {
            animation.Play(ClipName);
            length = animation[ClipName].length;
        }
        m_fEndTime = Time.time + length;
    }

    void Update()
    {
        if (m_fEndTime < 0f || Time.time < m_fEndTime)
        {
            return;
        }
        m_fEndTime = -1f;
        gameObject.SetActive(false);
        Action handler = m_Handler;
        m_Handler = null;
        if (handler != null)
        {
            handler();
        }
    }
}
