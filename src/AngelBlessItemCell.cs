using UnityEngine;

/// <summary>
/// A slot of the power merge: the result slot shows an item (SetItem), a source slot shows the name
/// of the power it needs (SetItemName) and holds the player's own power of that kind, or nothing,
/// greyed, when the angel bag has none.
/// </summary>
public class AngelBlessItemCell : ItemCell
{
    public UILabel m_NameLabel;

    public CItem GetItem()
    {
        return m_Item;
    }

    public void SetItemName(CItem item)
    {
        CItem owned = FindOwned(item.GetID());
        SetItem(owned);
        if (m_Icon != null)
        {
            m_Icon.enabled = false;
        }
        if (m_NameLabel != null)
        {
            m_NameLabel.text = owned != null ? item.GetColorName() : string.Format("[808080]{0}[-]", item.GetName());
        }
    }

    public void Clear()
    {
        SetItem(null);
        if (m_NameLabel != null)
        {
            m_NameLabel.text = string.Empty;
        }
    }

    private static CItem FindOwned(int id)
    {
        CContainer bag = Client.Inventory.GetAngleBag();
        if (bag == null)
        {
            return null;
        }
        for (int i = 0; i < bag.GetCapability(); i++)
        {
            CItem item = bag.LookItem(i);
            if (item != null && item.GetID() == id)
            {
                return item;
            }
        }
        return null;
    }
}
