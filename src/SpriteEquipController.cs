/*
 * Keeps one fairy's equipment cells in step with that fairy's equipment bag. Init sets the fairy
 * and fills the cells. While the object is enabled, it listens to the client's item set and item
 * deleted events. An event that touches this bag plays the put-on or take-off sound, then refills
 * every cell. Until Init runs, all of these do nothing.
 */
using UnityEngine;

/// <summary>
/// The equipment page of one fairy: a cell per equip part showing what the fairy wears (its bag
/// InventoryFormula.SpriteEquipBag + BagID), with a sound when a piece is put on or taken off.
/// </summary>
public class SpriteEquipController : MonoBehaviour
{
    /// <summary>
    /// Indexed by EquipSlot.
    /// </summary>
    public ItemCell[] EquipCells;

    CFairy m_Fairy;
    AudioClip m_EquipOnSound;
    AudioClip m_EquipOffSound;

    public void Init(CFairy fairy)
    {
        m_Fairy = fairy;
        Refresh();
    }

    public void SetSoundEffect(AudioClip equipOn, AudioClip equipOff)
    {
        m_EquipOnSound = equipOn;
        m_EquipOffSound = equipOff;
    }

    void OnEnable()
    {
        Singleton<Client>.Instance.ItemSet += OnItemSet;
        Singleton<Client>.Instance.ItemDeleted += OnItemDeleted;
        Refresh();
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.ItemSet -= OnItemSet;
        Singleton<Client>.Instance.ItemDeleted -= OnItemDeleted;
    }

    int GetBag()
    {
        // Offsetting by BagID gives each fairy its own bag.
        return InventoryFormula.SpriteEquipBag + m_Fairy.BagID;
    }

    void Refresh()
    {
        if (m_Fairy == null)
            return;
        CContainer bag = Client.Inventory.GetContainerEx(GetBag());
        for (int i = 0; i < EquipCells.Length; i++)
        {
            // Cell i shows slot i, so EquipCells must follow the bag's slot order.
            EquipCells[i].SetItemData(bag.LookItem(i));
        }
    }

    void OnItemSet(CItem item, int src_slot)
    {
        if (m_Fairy == null)
            return;
        // The new slot is checked first, so a move inside this bag plays the put-on sound.
        if (InventoryFormula.GetBag(item.m_nSlot) == GetBag())
        {
            PlaySound(m_EquipOnSound);
            Refresh();
        }
        else if (InventoryFormula.GetBag(src_slot) == GetBag())
        {
            PlaySound(m_EquipOffSound);
            Refresh();
        }
    }

    void OnItemDeleted(CItem item, int slot)
    {
        // Deleting an item from this bag counts as taking it off.
        if (m_Fairy != null && InventoryFormula.GetBag(slot) == GetBag())
        {
            PlaySound(m_EquipOffSound);
            Refresh();
        }
    }

    void PlaySound(AudioClip clip)
    {
        if (clip != null)
        {
            NGUITools.PlaySound(clip, Helper.GetMusicEffectVal());
        }
    }
}
