/*
 * Keeps the crystal screen's equipment cells in step with one inventory bag and tells the owner,
 * through IEquipPartOwner, which parts to show on the avatar. Enable collects the child
 * CrystalEquipItemCell components and redraws every slot of the bag. It also subscribes to the
 * item set, delete and crystal embed events, and Disable removes those subscriptions. Cells are
 * indexed by number, which RefreshEquips treats as the bag slot and the event handlers treat as
 * the equipment part ID.
 */
using UnityEngine;

public interface IEquipPartOwner
{
    ItemCell[] GetItemCells();
    EquipDeCraftCellController[] GetCraftCells();
    void SetEquipAvatar(CItem equip);
    void ClearEquipAvator(int partID);
};

public class CrystalPartEquipControl
{
    CrystalEquipItemCell[] Cells;

    GameObject mOwer;

    int m_nEquipBag;

    IEquipPartOwner m_Owner;

    public CrystalPartEquipControl(GameObject ower, int bag, IEquipPartOwner owner)
    {
        mOwer = ower;
        m_nEquipBag = bag;
        m_Owner = owner;
    }

    public void Enable()
    {
        OnItemLoaded();
        Singleton<Client>.Instance.ItemSet += OnItemSet;
        Singleton<Client>.Instance.ItemDeleted += OnItemDeleted;
        Singleton<Client>.Instance.ItemCreated += OnItemCreated;
        Singleton<Client>.Instance.CrystalEmbed += OnCrystalEmbed;
    }

    public void Disable()
    {
        Singleton<Client>.Instance.ItemSet -= OnItemSet;
        Singleton<Client>.Instance.ItemDeleted -= OnItemDeleted;
        Singleton<Client>.Instance.ItemCreated -= OnItemCreated;
        Singleton<Client>.Instance.CrystalEmbed -= OnCrystalEmbed;
    }

    public void RefreshEquips()
    {
        CContainer container = Client.Inventory.GetContainerEx(m_nEquipBag);
        for (int i = 0; i < container.GetCapability(); i++)
        {
            RefreshOneEquip(i, container.LookItem(i));
        }
    }

    void RefreshOneEquip(int bagslot, CItem equip)
    {
        // Negative indexes and indexes beyond the number of cells are ignored.
        if (bagslot < 0 || bagslot >= Cells.Length)
            return;

        if (equip != null && equip.Const != null)
        {
            Cells[bagslot].SetItemData(equip);
            m_Owner.SetEquipAvatar(equip);
        }
        else
        {
            Cells[bagslot].SetItemData(null);
            m_Owner.ClearEquipAvator(bagslot);
        }
    }

    void SetItemData(CItem equip, int part)
    {
        RefreshOneEquip(part, equip);
    }

    /// <summary>
    /// When an item leaves the bag, the part's cell is cleared; when it lands in the bag, the cell
    /// is filled. A move within the bag does both and ends filled.
    /// </summary>
    void OnItemSet(CItem item, int src_slot)
    {
        if (item.Const == null)
            return;

        int part = (int)item.Const.GetData(CEquipTableField.PartID);

        int src_bag = InventoryFormula.GetBag(src_slot);
        if (src_bag == m_nEquipBag)
        {
            SetItemData(null, part);
        }

        int desc_bag = InventoryFormula.GetBag(item.m_nSlot);
        if (desc_bag == m_nEquipBag)
        {
            // The clone is changed instead of the event's item, so the forced lay-in position
            // affects only what is displayed.
            CItem CopyedItem = item.Clone();
            CopyedItem.Mutable.LayInType = EquipEnumPos.EquipEnumPos_LAYINBOTTOM;//强制换掉第一格，不管带到那里，都直接穿在身上
            SetItemData(CopyedItem, part);
        }
    }

    void OnItemDeleted(CItem item, int slot)
    {
        if (item.Const == null)
            return;

        int bag = InventoryFormula.GetBag(slot);
        if (bag == m_nEquipBag)
        {
            // 解下装备了
            SetItemData(null, (int)item.Const.GetData(CEquipTableField.PartID));
        }
    }

    void OnItemCreated(CItem item)
    {

    }

    void OnItemLoaded()
    {
        Cells = mOwer.GetComponentsInChildren<CrystalEquipItemCell>(true);
        RefreshEquips();
    }

    /// <summary>
    /// Any embed redraws the whole bag; the ids and slot are not inspected.
    /// </summary>
    void OnCrystalEmbed(long eqipid, long itemid, int slot)
    {
        RefreshEquips();
    }

}
