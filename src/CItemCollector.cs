/// <summary>
/// Finds any of the player's items by its unique item id, whichever bag holds it.
/// </summary>
public class CItemCollector
{
    public CItemCollector()
    {
    }

    /// <summary>
    /// item is null when no bag holds an item with this id.
    /// </summary>
    public void FindItem(long itemID, out CItem item)
    {
        item = null;
        CInventory inventory = Client.Inventory;
        if (inventory == null)
            return;
        foreach (CContainer container in inventory.Containers)
        {
            for (int i = 0; i < container.GetCapability(); i++)
            {
                CItem one = container.LookItem(i);
                if (one != null && one.m_lItemID == itemID)
                {
                    item = one;
                    return;
                }
            }
        }
    }
}
