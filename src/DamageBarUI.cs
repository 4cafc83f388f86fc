/*
 * Fills a slider to value/total and writes the value, optionally with a floored percentage, on a
 * label placed over the filled part of the bar.
 */
using UnityEngine;

public class DamageBarUI : MonoBehaviour {

    public UISlider m_Bar;

    public UILabel m_Label;

    public bool m_DisplayPercent = true;

    public bool m_Auto = true;

    public void SetValue(int total, int value)
    {
        float percent = 0f;
        // A zero total leaves the bar empty instead of dividing by zero.
        if (total != 0)
        {
            percent = (float)value / (float)total;
        }

        int x = 0;
        if (m_Bar != null)
        {
            m_Bar.rawValue = percent;
            x = (int)(m_Bar.fullSize.x * percent);            
        }
        if(m_Label != null)
        {
            string content = value.ToString();
            if (m_DisplayPercent)
            {
                content = content + "(" + Mathf.Floor(percent*100f).ToString() + "%)";
            }
            m_Label.text = content;
            Vector3 pos = m_Label.transform.localPosition;
            pos.x = 0;
            if (m_Auto)
            {
                // Example: fullSize.x 200 and value 30 of 120 give 0.25 and x 50, with the label
                // "30(25%)". A printed width of 1.5 times 24, which is 36, places it at (50-36)/2
                // = 7. A negative result is clamped to 0.
                pos.x = (x - m_Label.font.CalculatePrintedSize(content, 0, true, 24, FontStyle.Normal).x * 24) / 2;
                if (pos.x < 0)
                {
                    pos.x = 0;
                }
            }
            m_Label.transform.localPosition = pos;
        }
    }

    public bool Visible
    {
        get { return this.gameObject.active; }
        set { this.gameObject.SetActive(value);}
    }
}
