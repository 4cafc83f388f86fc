using UnityEngine;

/// <summary>
/// Moves a slider (on this object) from one value to another over duration seconds, as a health bar
/// running down.
/// </summary>
public class UISliderAnimation : MonoBehaviour
{
    public UISlider slider;
    public float duration = 0.5f;

    private float m_From;
    private float m_To;
    private float m_Time;
    private bool m_Playing;

    public void Set(float from, float to)
    {
        if (slider == null)
        {
            slider = GetComponent<UISlider>();
        }
        m_From = from;
        m_To = to;
        m_Time = 0f;
        m_Playing = true;
        if (slider != null)
        {
            slider.sliderValue = from;
        }
    }

    void Update()
    {
        if (!m_Playing || slider == null)
        {
            return;
        }
        m_Time += Time.deltaTime;
        float t = duration > 0f ? Mathf.Clamp01(m_Time / duration) : 1f;
        slider.sliderValue = Mathf.Lerp(m_From, m_To, t);
        if (t >= 1f)
        {
            m_Playing = false;
        }
    }
}
