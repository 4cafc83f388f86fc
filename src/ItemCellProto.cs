using UnityEngine;

/// <summary>
/// A cell showing an item by its table id (an award, a cost): icon, quality background and count.
/// A click shows the item's tooltip.
/// </summary>
public class ItemCellProto : MonoBehaviour
{
    public UITexture m_Icon;
    public UILabel m_Count;
    public UISprite m_BackSprite;

    CItemProto m_Proto;

    /// <summary>
    /// An id the item table does not have empties the cell.
    /// </summary>
    public void SetItemProto(int itemID)
    {
        m_Proto = new CItemProto();
        if (!m_Proto.Init(itemID))
        {
            m_Proto = null;
        }
        if (m_Icon != null)
        {
            if (m_Proto == null)
            {
                m_Icon.enabled = false;
            }
            else
            {
                m_Icon.material = Singleton<TextureMgr>.Instance.GetMaterial(m_Proto.GetIcon(), m_Icon);
                m_Icon.enabled = true;
            }
        }
        if (m_BackSprite != null)
        {
            m_BackSprite.color = m_Proto != null ? m_Proto.GetQuatityColor() : Color.white;
        }
        SetCountText(string.Empty);
    }

    /// <summary>
    /// The count in red when it is none.
    /// </summary>
    public void SetItemCountAdColor(int count)
    {
        SetCountText(count > 0 ? count.ToString() : string.Format("[ff0000]{0:d}[-]", count));
    }

    /// <summary>
    /// As SetItemCountAdColor, written as "x5".
    /// </summary>
    public void SetItemCountAdColor_ab(int count)
    {
        SetCountText(count > 0 ? "x" + count.ToString() : string.Format("[ff0000]x{0:d}[-]", count));
    }

    void SetCountText(string text)
    {
        if (m_Count != null)
        {
            m_Count.text = text;
        }
    }

    void OnClick()
    {
        if (m_Proto == null)
            return;
        Transform at = m_Icon != null ? m_Icon.transform : transform;
        Client.DoItemTooltips(m_Proto, at.position, at.localScale.x / 2);
    }
}
