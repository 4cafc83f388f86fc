/*
 * Displays a tip, keeps it fully visible for showTime, then fades its alpha to zero and hides the
 * object.
 */
using UnityEngine;

/// <summary>
/// One tip line: Display shows the text for showTime seconds, then it fades out over fadeTime and
/// hides.
/// </summary>
public class TishiCentreUIController : MonoBehaviour
{
    public UILabel m_Label;
    public float showTime = 2f;
    public float fadeTime = 0.5f;

    private float m_Time;
    private Color m_Color = Color.white;

    public void Display(string text)
    {
        gameObject.SetActive(true);
        if (m_Label != null)
        {
            m_Label.text = text;
            m_Color.a = 1f;
            m_Label.color = m_Color;
        }
        m_Time = 0f;
    }

    void Awake()
    {
        if (m_Label != null)
        {
            // Keeps the label's own colour, so Display and the fade only change alpha.
            m_Color = m_Label.color;
        }
    }

    void Update()
    {
        m_Time += Time.deltaTime;
        if (m_Label != null && m_Time > showTime && fadeTime > 0f)
        {
            Color c = m_Color;
            // With showTime 2 and fadeTime 0.5, at 2.25 seconds alpha is 1 - 0.25/0.5 = 0.5.
            c.a = Mathf.Clamp01(1f - (m_Time - showTime) / fadeTime);
            m_Label.color = c;
        }
        if (m_Time >= showTime + fadeTime)
        {
            // Display resets m_Time, so a new tip restarts the timing.
            gameObject.SetActive(false);
        }
    }
}
