using System;
using UnityEngine;

/// <summary>
/// A function button of the kingdom map. Locked (role level too low) it shows lockObject and does
/// nothing; otherwise a click hands its index to the handler.
/// </summary>
public class GvGSelBtn : MonoBehaviour
{
    public UILabel nameLabel;
    public UISprite icon;
    public GameObject lockObject;

    private int m_Index;
    private bool m_Unlocked;
    private Action<int> m_OnClick;

    public void SetData(string name, string iconName, Vector3 iconScale, int index, bool unlocked, Action<int> onClick)
    {
        nameLabel.text = name;
        icon.spriteName = iconName;
        icon.transform.localScale = iconScale;
        m_Index = index;
        m_Unlocked = unlocked;
        m_OnClick = onClick;
        if (lockObject != null)
        {
            lockObject.SetActive(!unlocked);
        }
    }

    void OnClick()
    {
        if (m_Unlocked && m_OnClick != null)
        {
            m_OnClick(m_Index);
        }
    }
}
