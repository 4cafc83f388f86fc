using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The player's bags, one CContainer per bag number of InventoryFormula. A bag that has not been
/// asked for yet is created empty by GetContainerEx.
/// </summary>
public class CInventory
{
    const int MAIN_BAG_CAPABILITY = 48;
    const int GEM_BAG_CAPABILITY = 48;

    Dictionary<int, CContainer> m_Containers = new Dictionary<int, CContainer>();

    public CInventory()
    {
        GetContainerEx(InventoryFormula.MainBag).IncreaseCapability(MAIN_BAG_CAPABILITY);
        GetContainerEx(InventoryFormula.GemBag).IncreaseCapability(GEM_BAG_CAPABILITY);
        GetContainerEx(InventoryFormula.EquipBag).IncreaseCapability(EquipSlot.MAX);
        for (int i = 0; i < InventoryFormula.SpriteEquipBagCount; i++)
        {
            GetContainerEx(InventoryFormula.SpriteEquipBag + i).IncreaseCapability(EquipSlot.MAX);
        }
    }

    public CContainer GetContainerEx(int bag)
    {
        CContainer container;
        if (!m_Containers.TryGetValue(bag, out container))
        {
            container = new CContainer();
            m_Containers.Add(bag, container);
        }
        return container;
    }

    public CContainer GetMainBag()
    {
        return GetContainerEx(InventoryFormula.MainBag);
    }

    public CContainer GetEquipBag()
    {
        return GetContainerEx(InventoryFormula.EquipBag);
    }

    public CContainer GetGemBag()
    {
        return GetContainerEx(InventoryFormula.GemBag);
    }

    public CContainer GetRuneBag()
    {
        return GetContainerEx(InventoryFormula.RuneBag);
    }

    public CContainer GetAngleBag()
    {
        return GetContainerEx(InventoryFormula.AngelBag);
    }

    public CContainer GetPetBag()
    {
        return GetContainerEx(InventoryFormula.PetBag);
    }

    /// <summary>
    /// The equipment bag of the fairy in battle; the first fairy bag while the player has none.
    /// </summary>
    public CContainer GetSpriteBag()
    {
        int fairyBag = 0;
        CFairy fairy = Client.FairyMgr != null ? Client.FairyMgr.GetFairy() : null;
        if (fairy != null)
        {
            fairyBag = fairy.BagID;
        }
        return GetContainerEx(InventoryFormula.SpriteEquipBag + fairyBag);
    }

    public void SetAngleMagSize(int size)
    {
        GetAngleBag().IncreaseCapability(size);
    }

    public void SetRuneBagMagSize(int size)
    {
        GetRuneBag().IncreaseCapability(size);
    }

    public void SetStoneBagMagSize(int size)
    {
        GetContainerEx(InventoryFormula.StoneBag).IncreaseCapability(size);
    }

    public void SetPetBagMagSize(int size)
    {
        GetPetBag().IncreaseCapability(size);
    }

    /// <summary>
    /// Every item of this table id in the bag, in slot order.
    /// </summary>
    public ArrayList FindItem(int bag, int itemIndex)
    {
        ArrayList result = new ArrayList();
        CContainer container = GetContainerEx(bag);
        for (int i = 0; i < container.GetCapability(); i++)
        {
            CItem item = container.LookItem(i);
            if (item != null && item.GetID() == itemIndex)
            {
                result.Add(item);
            }
        }
        return result;
    }

    public ArrayList FindItem(int itemIndex)
    {
        return FindItem(InventoryFormula.MainBag, itemIndex);
    }

    /// <summary>
    /// Every main bag item whose table function is func.
    /// </summary>
    public ArrayList FindItemFunction(int func)
    {
        ArrayList result = new ArrayList();
        CContainer container = GetMainBag();
        for (int i = 0; i < container.GetCapability(); i++)
        {
            CItem item = container.LookItem(i);
            if (item != null && item.GetFunction() == func)
            {
                result.Add(item);
            }
        }
        return result;
    }

    /// <summary>
    /// How many of this item the main bag holds, all stacks added.
    /// </summary>
    public int CountInBagItem(int itemIndex)
    {
        return CountInContainer(GetMainBag(), itemIndex);
    }

    /// <summary>
    /// How many of this item all the bags hold; worn equipment (the equip bags) is not counted.
    /// </summary>
    public int GetBagItemCount(int itemIndex)
    {
        int count = 0;
        foreach (KeyValuePair<int, CContainer> pair in m_Containers)
        {
            if (pair.Key == InventoryFormula.EquipBag || pair.Key >= InventoryFormula.SpriteEquipBag)
                continue;
            count += CountInContainer(pair.Value, itemIndex);
        }
        return count;
    }

    /// <summary>
    /// True when sorting the bag would change it: an empty slot before an item, or an item with a
    /// lower table id after a higher one.
    /// </summary>
    public bool NeedRearrange(int bag)
    {
        CContainer container = GetContainerEx(bag);
        bool gap = false;
        int lastID = int.MinValue;
        for (int i = 0; i < container.GetCapability(); i++)
        {
            CItem item = container.LookItem(i);
            if (item == null)
            {
                gap = true;
                continue;
            }
            if (gap || item.GetID() < lastID)
                return true;
            lastID = item.GetID();
        }
        return false;
    }

    /// <summary>
    /// Every bag, for CItemCollector to search.
    /// </summary>
    public ICollection<CContainer> Containers
    {
        get { return m_Containers.Values; }
    }

    static int CountInContainer(CContainer container, int itemIndex)
    {
        int count = 0;
        for (int i = 0; i < container.GetCapability(); i++)
        {
            CItem item = container.LookItem(i);
            if (item != null && item.GetID() == itemIndex)
            {
                count += item.m_nQuantity;
            }
        }
        return count;
    }
}
