using UnityEngine;
using EasyMotion2D;

/// <summary>
/// The "ready" text effect before a team fight: its clip plays once, then the named method is
/// sent to the receiver and the effect hides.
/// </summary>
public class ReadyEffect : MonoBehaviour
{
    public GameObject receiver;
    public string ClipName = "ready";
    /// <summary>
    /// How long the effect shows when it has no clip.
    /// </summary>
    public float Duration = 1f;

    private string m_sMethod;
    private float m_fEndTime = -1f;

    public void Play(string method)
    {
        m_sMethod = method;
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
        if (receiver != null && !string.IsNullOrEmpty(m_sMethod))
        {
            receiver.SendMessage(m_sMethod, SendMessageOptions.DontRequireReceiver);
        }
    }
}
