/*
 * Fixed-slot item storage: an ArrayList of slots that each hold a CItem or null, which grows on
 * request and keeps a running count of occupied slots.
 */
using System.Collections;

public class CContainer
{
    public static readonly int INVAILD_SLOT = -1;

    int m_nItemCount;

    ArrayList m_Container = new ArrayList();
    
    /// <summary>
    /// Only grows, by padding with null slots until Count reaches the requested size; for example,
    /// capacity 4 with a request of 6 adds two empty slots, and a request of 3 does nothing.
    /// </summary>
    public void IncreaseCapability(int capability)
    {
        int nIncrCapability = capability - GetCapability();

        if (nIncrCapability > 0)
        {
            for (int i = 0; i < nIncrCapability; i++)
            {
                m_Container.Add(null);
            }
        }
    }

    public int GetCapability()
    {
        return m_Container.Count;
    }

    public int GetFreeCount()
    {
        return GetCapability() - ItemCount;
    }

    //  寻访某格的物品
    public CItem LookItem(int slot)
    {
        // Returns null both for an out-of-range slot and for an empty slot.
        if (slot >= 0 && slot < GetCapability())
        {
            return (CItem)m_Container[slot];
        }

        return null;
    }

    public void SetItem(int slot, CItem item)
    {
        if (slot >= 0 && slot < GetCapability())
        {
            // The count changes only from null to item (+1) or from item to null (-1); swapping
            // one item for another leaves it as it was.
            if (m_Container[slot] == null && item != null)
            {
                m_nItemCount++;
            }
            else if (m_Container[slot] != null && item == null)
            {
                m_nItemCount--;
            }

            m_Container[slot] = item;
        }
    }

    public ArrayList Items
    {
        get { return m_Container; }
    }

    public int ItemCount
    {
        get { return m_nItemCount; }
    }
}
