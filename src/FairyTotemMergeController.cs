/*
 * Runs the totem merge screen: it fills a fixed set of sprite item slots from the inventory, sends
 * the merge request, and shows the merged result. Slots are filled in three ways: one at a time
 * through the client's put-in event, all at once through OnPutSpriteIn, and they are emptied by
 * removal events. A merge is sent only when every slot holds an item and the player confirms. The
 * screen listens to inventory events so that slots holding items that leave the bag are cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FairyTotemMergeController : MonoBehaviour
{
    public GameObject MergeAnim;

    // 这三个是合成后的道具显示
    public UITexture m_UpdateStoneLogo;
    public UILabel m_UpdateStoneCount;
    public UILabel m_itemName;

    public GameObject m_PrefabParent;

    /// <summary>
    /// The merge slots. Every slot-filling, checking and clearing loop walks this whole array.
    /// </summary>
    public FairyTotemSpriteItemController[] items;

    /// <summary>
    /// Each handler added here is removed in OnDestroy, so the client singleton does not call into
    /// a destroyed screen.
    /// </summary>
    void Awake()
    {
        Singleton<Client>.Instance.PutInSpriteItem += PutInOneSpriteItem;
        Singleton<Client>.Instance.TotemMergeSuccess += OnMergeSuccess;

        Singleton<Client>.Instance.RemoveFromSpriteItem += UnloadSpriteItem;
        Singleton<Client>.Instance.ItemSet += OnItemSet;
        Singleton<Client>.Instance.ItemDeleted += OnItemDeleted;
        Singleton<Client>.Instance.ItemQuantityChanged += OnItemQuantityChanged;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.PutInSpriteItem -= PutInOneSpriteItem;
        Singleton<Client>.Instance.TotemMergeSuccess -= OnMergeSuccess;

        Singleton<Client>.Instance.RemoveFromSpriteItem -= UnloadSpriteItem;
        Singleton<Client>.Instance.ItemSet -= OnItemSet;
        Singleton<Client>.Instance.ItemDeleted -= OnItemDeleted;
        Singleton<Client>.Instance.ItemQuantityChanged -= OnItemQuantityChanged;
    }

    private void OnMergeSprite()
    {
        // With any slot empty, only a notice is shown and nothing is sent.
        if (!IsFull())
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_3429), 0);
            return;
        }

        // The request is built inside the confirm callback, so the slot contents are read when the
        // player confirms, not when the box opens.
        MessageBox msg = new MessageBox();
        msg.Show(CDataMgr.GetText(EClientText.E_CT_3430), gameObject, delegate()
        {
            // Fixed at four entries, indexed by slot position; a slot with no item leaves its
            // entry at 0.
            long[] slotIndex = new long[4];
            int max = items.Length;
            for (int i = 0; i < max; i++)
            {
                FairyTotemSpriteItemController ctrl = items[i];
                CItem it = ctrl.GetItem();
                if (it != null)
                {
                    slotIndex[i] = it.m_lItemID;
                }
            }
            CClientSendMessage.SendTotemMerge(slotIndex);
        }, null);
    }

    /// <summary>
    /// Plays the merge effect, shows the resulting item's icon, count and name, then empties every
    /// slot for the next merge.
    /// </summary>
    void OnMergeSuccess(int itemID, int count)
    {
        StartCoroutine("PlayEffect");
        CItem item = new CItem();
        // A temporary CItem is built only to look up the icon and name for itemID.
        item.Init(itemID, 0, 0, string.Empty);
        m_UpdateStoneLogo.material = Singleton<TextureMgr>.Instance.GetMaterial(item.GetIcon(), m_UpdateStoneLogo);
        m_UpdateStoneLogo.depth = 32;
        m_UpdateStoneCount.text = count.ToString();
        m_itemName.text = item.GetName();
        ClearSpriteItem();
    }

    /// <summary>
    /// The effect object is created under m_PrefabParent and destroyed after 2 seconds.
    /// </summary>
    IEnumerator PlayEffect()
    {
        GameObject gObject = NGUITools.AddChild(m_PrefabParent, MergeAnim);
        yield return new WaitForSeconds(2.0f);
        Destroy(gObject);
    }

    void ClearSpriteItem()
    {
        int max = items.Length;
        for (int i = 0; i < max; i++)
        {
            FairyTotemSpriteItemController ctrl = items[i];
            ctrl.clear();
        }
    }

    /// <summary>
    /// True only when every slot holds an item; the first empty slot ends the scan.
    /// </summary>
    bool IsFull()
    {
        bool ret = true;
        int max = items.Length;
        for (int i = 0; i < max; i++)
        {
            FairyTotemSpriteItemController ctrl = items[i];
            if (ctrl.GetItem() == null)
            {
                ret = false;
                break;
            }
        }
        return ret;
    }

    /// <summary>
    /// Refused when the slots are already full; otherwise every slot is emptied before automatic
    /// filling starts.
    /// </summary>
    void OnPutSpriteIn()
    {
        if (IsFull())
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_3431), 0);
            return;
        }
        ClearSpriteItem();
        StartCoroutine("PutInOneItem");
    }

    /// <summary>
    /// After a 0.3 s delay, reads a comma-separated list of item indexes from the totem config and
    /// fills slots from the bag in list order until slots run out.
    /// </summary>
    IEnumerator PutInOneItem()
    {
        yield return new WaitForSeconds(0.3f);
        string itemIndexs = CDataMgr.TotemConfig.GetDataByNumber<string>(0, 2);
        string[] indexs = itemIndexs.Split(',');
        int max = indexs.Length;
        int itemMax = items.Length;
        int slot = 0;

        for (int i = 0; i < max; i++)
        {
            // Convert.ToInt32 throws FormatException if an entry is not an integer, so the config
            // string must contain only numbers and commas.
            int itemIndex = System.Convert.ToInt32(indexs[i]);
            if (slot < itemMax)
            {
                AddItem(itemIndex, itemMax, ref slot);
            }
        }

        // A slot count still at 0 means none of the listed items were in the bag.
        if (slot == 0)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_3429), 0);
        }
    }

    /// <summary>
    /// Each unit of quantity fills one slot. With four slots and stacks of 3 and 2 of the same
    /// index, slots 0 to 2 come from the first stack, slot 3 from the second, and the method
    /// returns once slot reaches itemMax.
    /// </summary>
    private void AddItem(int indexID, int itemMax, ref int slot)
    {
        ArrayList iList = Client.Inventory.FindItem(indexID);
        foreach (CItem item in iList)
        {
            for (int i = 0; i < item.m_nQuantity; ++i)
            {
                if (slot == itemMax)
                    return;

                items[slot].SetData(indexID, item.m_lItemID, slot);
                slot++;
            }
        }
    }

    /// <summary>
    /// Puts one item into the first empty slot, but only if the bag holds enough of that index to
    /// cover this slot plus the slots it already fills.
    /// </summary>
    void PutInOneSpriteItem(int itemIndex, long itemID)
    {
        if (IsFull())
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_3431), 0);
            return;
        }
        int max = items.Length;
        int count = Client.Inventory.CountInBagItem(itemIndex);

        for (int i = 0; i < max; i++)
        {
            FairyTotemSpriteItemController ctrl = items[i];
            if (ctrl.GetItem() == null)
            {
                // With 2 in the bag and the index already in two slots, 3 are needed, so the
                // notice is shown and nothing is placed.
                if (count < GetPutInCount(itemIndex))
                {
                    Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_3425), 0);
                    return;
                }
                ctrl.SetData(itemIndex, itemID, i);
                break;
            }
        }
    }

    /// <summary>
    /// Returns one more than the number of slots already holding itemIndex, which is the quantity
    /// needed after adding one more.
    /// </summary>
    private int GetPutInCount(int itemIndex)
    {
        int num = 1;
        int max = items.Length;
        for (int i = 0; i < max; i++)
        {
            FairyTotemSpriteItemController ctrl = items[i];
            if (ctrl.GetItem() != null && ctrl.GetItem().GetID() == itemIndex)
            {
                num++;
            }
        }
        return num;
    }

    void UnloadSpriteItem(long itemID, int slot)
    {
        int max = items.Length;
        for (int i = 0; i < max; i++)
        {
            FairyTotemSpriteItemController ctrl = items[i];
            CItem item = ctrl.GetItem();
            // Both the bag slot and the item id must match, so only that exact placed item is
            // cleared.
            if (item != null && item.m_nSlot == slot && item.m_lItemID == itemID)
            {
                ctrl.clear();
            }
        }
    }

    /// <summary>
    /// Any totem-type item being set in the inventory empties all merge slots, so they never show
    /// stale contents.
    /// </summary>
    private void OnItemSet(CItem item, int slot)
    {
        if (null == item) return;
        if (item.GetFunction() != (int)EItemFunction.ITEM_FUNCTION_FAIRYTOTEM) return;
        
        ClearSpriteItem();
    }

    /// <summary>
    /// Clears every merge slot holding the deleted item's id; items of other functions are ignored.
    /// </summary>
    private void OnItemDeleted(CItem item, int slot)
    {
        if (null == item) return;
        if (item.GetFunction() != (int)EItemFunction.ITEM_FUNCTION_FAIRYTOTEM) return;

        int max = items.Length;
        long idx = item.m_lItemID;
        for (int i = 0; i < max; i++)
        {
            FairyTotemSpriteItemController ctrl = items[i];
            CItem it = ctrl.GetItem();
            if (it != null && it.m_lItemID == idx)
            {
                ctrl.clear();
            }
        }
    }

    private void OnItemQuantityChanged(CItem item, int change_quantity)
    {
        if (null == item) return;
        if (item.GetFunction() != (int)EItemFunction.ITEM_FUNCTION_FAIRYTOTEM) return;

        // Reacts only when the quantity drops and fewer than 4 remain; it then clears the matching
        // slots.
        if (change_quantity < 0 && item.m_nQuantity < 4)
        {
            int max = items.Length;
            long idx = item.GetID();
            for (int i = 0; i < max; i++)
            {
                FairyTotemSpriteItemController ctrl = items[i];
                CItem it = ctrl.GetItem();
                if (it != null && it.GetID() == idx)
                {
                    ctrl.clear();
                }
            }
        }
    }

    /// <summary>
    /// Toggles the bag: an existing BagUI object is shown if inactive and hidden if active, and a
    /// missing one is shown.
    /// </summary>
    void OnOpenBag()
    {
        GameObject gObject = GameObject.Find("BagUI");
        if (gObject != null)
        {
            Client.DoUINodeShow("BagUI", (!gObject.active));
        }
        else
        {
            Client.DoUINodeShow("BagUI", true);
        }
    }

    /// <summary>
    /// Returns to the main totem screen.
    /// </summary>
    void OnCloseMerge()
    {
        Client.DoUINodeShow("FairyTotemUI", true);
    }
}
