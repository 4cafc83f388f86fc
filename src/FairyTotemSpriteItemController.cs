/// <summary>
/// A slot of the totem merge holding one unit of a bag item; the item keeps the slot number, so the
/// tooltip's remove reaches this slot.
/// </summary>
public class FairyTotemSpriteItemController : ItemCell
{
    public void SetData(int itemIndex, long itemID, int slot)
    {
        CItem item = new CItem();
        item.Init(itemIndex, 1, 0, string.Empty);
        item.m_lItemID = itemID;
        item.m_nSlot = slot;
        SetItem(item);
    }

    public CItem GetItem()
    {
        return m_Item;
    }

    public void clear()
    {
        SetItem(null);
    }
}
