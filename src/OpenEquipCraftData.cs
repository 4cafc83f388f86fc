/// <summary>
/// What the equipment craft screen opens on: its page and the item that opened it.
/// </summary>
public class OpenEquipCraftData
{
    public int m_nPage;
    public CItem m_Item;

    public OpenEquipCraftData(int page, CItem item)
    {
        m_nPage = page;
        m_Item = item;
    }
}
