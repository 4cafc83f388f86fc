using UnityEngine;

/// <summary>
/// A cell showing one item: icon, count and a background in the item's quality colour. A click
/// shows the item's tooltip, unless DisPlayCell(false) was called.
/// </summary>
public class ItemCell : MonoBehaviour
{
    public UITexture m_Icon;
    public UILabel m_Count;
    public UISprite m_BackSprite;

    protected CItem m_Item;
    bool m_bShowTips = true;

    /// <summary>
    /// Shows the item's icon; null empties the cell. The count is left to the SetItemCount calls.
    /// </summary>
    public void SetItem(CItem item)
    {
        m_Item = item;
        if (m_Icon != null)
        {
            if (item == null)
            {
                m_Icon.enabled = false;
            }
            else
            {
                m_Icon.material = Singleton<TextureMgr>.Instance.GetMaterial(item.GetIcon(), m_Icon);
                m_Icon.enabled = true;
            }
        }
        if (item == null)
        {
            SetCountText(string.Empty);
        }
    }

    /// <summary>
    /// Shows the item with its stack size (no number for one) and its quality background.
    /// </summary>
    public void SetItemData(CItem item)
    {
        SetItem(item);
        if (item != null)
        {
            SetCountText(item.m_nQuantity > 1 ? item.m_nQuantity.ToString() : string.Empty);
        }
        SetItemBackSpriteColor();
    }

    /// <summary>
    /// Whether a click shows the item's tooltip.
    /// </summary>
    public void DisPlayCell(bool display)
    {
        m_bShowTips = display;
    }

    /// <summary>
    /// The count in red when the player has none.
    /// </summary>
    public void SetItemCountAdColor(int count)
    {
        SetCountText(count > 0 ? count.ToString() : string.Format("[ff0000]{0:d}[-]", count));
    }

    public void SetItemCountNoColor(int count)
    {
        SetCountText(count.ToString());
    }

    public void SetItemBackSpriteColor()
    {
        if (m_BackSprite != null)
        {
            m_BackSprite.color = m_Item != null ? m_Item.GetQuatityColor() : Color.white;
        }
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
        if (m_Item == null || !m_bShowTips)
            return;
        Transform at = m_Icon != null ? m_Icon.transform : transform;
        Client.DoItemTooltips(m_Item, at.position, at.localScale.x / 2);
    }
}
