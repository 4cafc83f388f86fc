using UnityEngine;

/// <summary>
/// An attack or skill button of the battle screen. down is true in the frame it is pressed, press
/// while it is held. A skill button shows its skill's icon and, after a cast, its cooldown; while
/// cooling down or disabled it greys out and takes no press.
/// </summary>
public class Attackstick : MonoBehaviour
{
    public UISprite Icon;
    public UILabel CoolDownLabel;
    public Color DisabledColor = new Color(0.4f, 0.4f, 0.4f, 1f);

    /// <summary>
    /// Which button this is: 0 to 3 the skill slots, 4 the normal attack.
    /// </summary>
    public int skillType;
    public bool down;
    public bool press;

    private bool m_bEnable = true;
    private bool m_bDisplay = true;
    private float m_fCoolDown;

    public bool Enable
    {
        get { return m_bEnable; }
        set
        {
            m_bEnable = value;
            Refresh();
        }
    }

    /// <summary>
    /// Whether the button has a skill to show when the controls are shown.
    /// </summary>
    public bool IsDisplay
    {
        get { return m_bDisplay; }
        set { m_bDisplay = value; }
    }

    /// <summary>
    /// Seconds of cooldown left; setting it starts a cooldown of that length.
    /// </summary>
    public float CoolDown
    {
        get { return m_fCoolDown; }
        set
        {
            m_fCoolDown = Mathf.Max(0f, value);
            Refresh();
        }
    }

    /// <summary>
    /// The short cooldown every skill button takes after any cast; a longer one running is kept.
    /// </summary>
    public void SetPublicCoolDown(float time)
    {
        if (time > m_fCoolDown)
        {
            CoolDown = time;
        }
    }

    public void SetRoleSkillIcon(int index, string icon)
    {
        if (Icon != null)
        {
            Icon.spriteName = icon;
        }
        m_bDisplay = true;
    }

    public void DestoryAll()
    {
        down = false;
        press = false;
        m_fCoolDown = 0f;
    }

    void OnPress(bool pressed)
    {
        if (pressed && (!m_bEnable || m_fCoolDown > 0f))
        {
            return;
        }
        press = pressed;
        if (pressed)
        {
            down = true;
        }
    }

    void Update()
    {
        if (m_fCoolDown > 0f)
        {
            m_fCoolDown = Mathf.Max(0f, m_fCoolDown - Time.deltaTime);
            Refresh();
        }
    }

    void LateUpdate()
    {
        down = false;
    }

    private void Refresh()
    {
        if (Icon != null)
        {
            Icon.color = m_bEnable && m_fCoolDown <= 0f ? Color.white : DisabledColor;
        }
        if (CoolDownLabel != null)
        {
            CoolDownLabel.text = m_fCoolDown > 0f ? Mathf.CeilToInt(m_fCoolDown).ToString() : string.Empty;
        }
    }
}
