using System;
using UnityEngine;

/// <summary>
/// The window the soul sub-screens open in: a title and the equipped soul's name, level and quality.
/// Closing it raises UIClose, on which the open sub-screen removes itself, and hides window.
/// </summary>
public class GhostInfoUI : MonoBehaviour
{
    public UILabel m_Title;
    public UILabel m_GhostName;
    public UILabel m_GhostLevel;
    public UILabel m_GhostQuality;
    public GameObject window;

    public Action UIClose;

    void OnEnable()
    {
        RefreshUI();
    }

    public void SetTitle(string title)
    {
        m_Title.text = title;
    }

    public void RefreshUI()
    {
        CItem item = Client.GhostMar.GetEquipGhostItem();
        if (item == null)
        {
            m_GhostName.text = string.Empty;
            m_GhostLevel.text = string.Empty;
            m_GhostQuality.text = string.Empty;
            return;
        }
        m_GhostName.text = item.ConstGhost.GetName();
        m_GhostLevel.text = item.MutableGhost.Level.ToString();
        string color = WDB_GhostColor.GetGhostTameColor(item.ConstGhost.GetQualityLevel());
        m_GhostQuality.text = GhostManager.FormatQuality(item.MutableGhost.QualityValue);
        m_GhostQuality.color = NGUITools.ParseColor(color, 0);
    }

    void OnClose()
    {
        if (UIClose != null)
        {
            UIClose();
        }
        (window != null ? window : gameObject).SetActive(false);
    }
}
