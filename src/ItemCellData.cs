using UnityEngine;

/// <summary>
/// Base of the cells that show an item through an ItemCellImageData icon. nw is the item shown,
/// null for an empty cell.
/// </summary>
public class ItemCellData : MonoBehaviour
{
    public ItemCellImageData m_Image;

    protected CItem nw;

    public void SetItemProto(CItem item)
    {
        nw = item;
        if (m_Image != null)
        {
            m_Image.SetImageData(item != null ? item.GetIcon() : null);
        }
    }

    /// <summary>
    /// Shows the tooltip of the cell's item. False when the item is locked: the click then does
    /// nothing more. An empty cell shows nothing and gives true.
    /// </summary>
    protected bool ToolTips()
    {
        if (nw == null)
            return true;
        Transform at = m_Image != null ? m_Image.transform : transform;
        Client.DoItemTooltips(nw, at.position, at.localScale.x / 2);
        return !nw.m_bLock;
    }
}
