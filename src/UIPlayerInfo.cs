using System;
using UnityEngine;

/// <summary>
/// A fighter's plate on the battle UI: head, name and level, VIP level, experience, and a life bar
/// with a trailing bar that drops behind it to show the last hit. The local player's plate also
/// carries the auto-fight switch.
/// </summary>
public class UIPlayerInfo : MonoBehaviour
{
    public UISprite HeadImg;
    public UISprite ChaImg;
    public UILabel NameLabel;
    public UILabel VipLabel;
    public UISlider LifeSlider;
    public UISlider OldLifeSlider;
    public UISlider ExpSlider;
    public GameObject AutoFightButton;
    public UISprite AutoFightSprite;
    public string AutoFightOnSprite = "autofight_on";
    public string AutoFightOffSprite = "autofight_off";
    /// <summary>
    /// Share of full life the trailing bar drops per second.
    /// </summary>
    public float OldLifeSpeed = 0.5f;

    private int m_iType;
    private float m_fLife = 1f;
    private float m_fOldLife = 1f;
    private bool m_bAutoFight;
    private Action<bool> m_AutoFightHandler;

    void Awake()
    {
        if (AutoFightButton != null)
        {
            Button.SetDelegateToButton(AutoFightButton, OnAutoFightClick);
        }
    }

    /// <summary>
    /// The kind of plate (0 boss, 1 others), set by the panel that made it.
    /// </summary>
    public int Type
    {
        get { return m_iType; }
        set { m_iType = value; }
    }

    public bool Visible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    public void SetHeadImg(string sprite)
    {
        if (HeadImg != null)
        {
            HeadImg.spriteName = sprite;
        }
    }

    public void SetMonsterHeadImg(string sprite)
    {
        SetHeadImg(sprite);
    }

    public void SetName(int level, string name)
    {
        if (NameLabel != null)
        {
            NameLabel.text = "Lv." + level + " " + name;
        }
    }

    public void SetVipLevel(int level)
    {
        if (VipLabel != null)
        {
            VipLabel.text = level > 0 ? "VIP" + level : string.Empty;
        }
    }

    public void SetExp(float percent)
    {
        if (ExpSlider != null)
        {
            ExpSlider.sliderValue = Mathf.Clamp01(percent);
        }
    }

    /// <summary>
    /// Life as a share of full life: the bar shows now at once and the trailing bar starts from
    /// old.
    /// </summary>
    public void SetLife(float old, float now)
    {
        m_fLife = Mathf.Clamp01(now);
        m_fOldLife = Mathf.Max(Mathf.Clamp01(old), m_fLife);
        if (ChaImg != null && m_fLife > 0f)
        {
            ChaImg.gameObject.SetActive(false);
        }
        Refresh();
    }

    /// <summary>
    /// The fighter died: the life bar empties.
    /// </summary>
    public void Death(float old)
    {
        SetLife(old, 0f);
    }

    /// <summary>
    /// A teammate died but can still be revived: the bar empties and the cross mark shows.
    /// </summary>
    public void DeathCha(float old)
    {
        SetLife(old, 0f);
        if (ChaImg != null)
        {
            ChaImg.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Puts the auto-fight switch in its off state and hands its changes to handler; without a
    /// handler the switch is hidden.
    /// </summary>
    public void ResetAutoFight(Action<bool> handler)
    {
        m_AutoFightHandler = handler;
        m_bAutoFight = false;
        if (AutoFightButton != null)
        {
            AutoFightButton.SetActive(handler != null);
        }
        RefreshAutoFight();
    }

    public void SetAutoFightButtonPos(float x, float y)
    {
        if (AutoFightButton != null)
        {
            Vector3 position = AutoFightButton.transform.localPosition;
            position.x = x;
            position.y = y;
            AutoFightButton.transform.localPosition = position;
        }
    }

    private void OnAutoFightClick()
    {
        if (m_AutoFightHandler == null)
        {
            return;
        }
        m_bAutoFight = !m_bAutoFight;
        RefreshAutoFight();
        m_AutoFightHandler(m_bAutoFight);
    }

    void Update()
    {
        if (m_fOldLife > m_fLife)
        {
            m_fOldLife = Mathf.Max(m_fLife, m_fOldLife - OldLifeSpeed * Time.deltaTime);
            Refresh();
        }
    }

    private void Refresh()
    {
        if (LifeSlider != null)
        {
            LifeSlider.sliderValue = m_fLife;
        }
        if (OldLifeSlider != null)
        {
            OldLifeSlider.sliderValue = m_fOldLife;
        }
    }

    private void RefreshAutoFight()
    {
        if (AutoFightSprite != null)
        {
            AutoFightSprite.spriteName = m_bAutoFight ? AutoFightOnSprite : AutoFightOffSprite;
        }
    }
}
