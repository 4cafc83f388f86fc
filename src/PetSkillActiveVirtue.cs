using UnityEngine;

/// <summary>
/// The spark that flies from a spent item to the luck bar. When it arrives it reports the end of the
/// effect (Client.DoFinishPetSkillActiveAnim) and destroys itself.
/// </summary>
public class PetSkillActiveVirtue : MonoBehaviour
{
    private Vector3 m_From;
    private Vector3 m_To;
    private float m_Duration;
    private float m_Time;
    private bool m_Moving;

    /// <summary>
    /// Starts the sprite animations of the effect from their first frame.
    /// </summary>
    public void InitSpriteAnimation()
    {
        UISpriteAnimation_Ex[] anims = GetComponentsInChildren<UISpriteAnimation_Ex>(true);
        foreach (UISpriteAnimation_Ex anim in anims)
        {
            anim.SetAnim(anim.namePrefix, anim.ColorSeq, anim.Fps);
        }
    }

    /// <summary>
    /// Moves from from to to (local positions) at speed units a second.
    /// </summary>
    public void PalyMoveEffect(Vector3 from, Vector3 to, int speed)
    {
        m_From = from;
        m_To = to;
        float distance = (to - from).magnitude;
        m_Duration = speed > 0 ? distance / speed : 0f;
        m_Time = 0f;
        m_Moving = true;
        transform.localPosition = from;
    }

    void Update()
    {
        if (!m_Moving)
        {
            return;
        }
        m_Time += Time.deltaTime;
        float t = m_Duration > 0f ? Mathf.Clamp01(m_Time / m_Duration) : 1f;
        transform.localPosition = m_From + (m_To - m_From) * t;
        if (t >= 1f)
        {
            m_Moving = false;
            Client.DoFinishPetSkillActiveAnim();
            Destroy(gameObject);
        }
    }
}
