/*
 * Shows the source rune slot chosen for heritage: its item cell, name, quality colour and one
 * label per locked attribute. Refresh runs on enable and on every RuneUpdate event, reading the
 * current item ID and slot from RuneMgr. The subscription made in OnEnable is removed in
 * OnDisable, so a hidden panel does not refresh.
 */
using UnityEngine;
using net_protocol;
using System.Collections.Generic;

public class HeritageUI : MonoBehaviour
{
    public RuneLayInItemCell LeftCell;
    public GameObject[] ComposeLblObj;
    public UILabel lblItemName;

    void OnEnable()
    {
        Singleton<Client>.Instance.RuneUpdate += OnRuneUpdate;
        Refresh();
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.RuneUpdate -= OnRuneUpdate;
    }

    void OnRuneUpdate(int flag)
    {
        Refresh();
    }

    void Refresh()
    {
        PBRuneSlot info = null;
        info = Client.RuneMgr.GetSlotInfo(Client.RuneMgr.CurHerirageItemID, Client.RuneMgr.CurHeritageSlot);
        RefreshItemCell(info);
        SetSelectInfo();
    }

    void SetSelectInfo()
    {
        // All labels are hidden first so attributes from a previously shown slot do not linger.
        for (int i = 0; i < ComposeLblObj.Length; i++)
        {
            ComposeLblObj[i].SetActive(false);
        }

        CItem item = null;
        Client.ItemCollector.FindItem(Client.RuneMgr.CurHerirageItemID, out item);
        if (item != null)
        {
            for (int i = 0; i < item.Rune_slots.Count; i++)
            {
                // Only the slot matching CurHeritageSlot is read, and break stops the search after
                // it.
                if (item.Rune_slots[i].slot == Client.RuneMgr.CurHeritageSlot)
                {
                    for (int j = 0; j < item.Rune_slots[i].rune_attrs.Count; j++)
                    {
                        if (item.Rune_slots[i].rune_attrs[j].locked != 0)
                        {
                            int effect = item.Rune_slots[i].rune_attrs[j].effect;
                            int value = item.Rune_slots[i].rune_attrs[j].value;
                            // attrId indexes ComposeLblObj directly, so it must be below the
                            // array's length.
                            int index = item.Rune_slots[i].rune_attrs[j].attrId;
                            string result = string.Format("{0} +{1:d}", CDataMgr.GetPublicEffectString(effect), value);
                            ComposeLblObj[index].SetActive(true);
                            // Takes the first UILabel among the children, inactive ones included.
                            UILabel mLbl = ComposeLblObj[index].GetComponentsInChildren<UILabel>(true)[0];
                            mLbl.text = result;
                        }
                    }
                    break;
                }
            }
        }
    }

    void RefreshItemCell(PBRuneSlot Slot)
    {
        // A temporary item wraps the single slot so the cell and name use the same display code as
        // bag items.
        CItem citem = new CItem();
        citem.Init(Slot.rune_id, 0, 0, string.Empty);
        citem.Rune_slots = new List<PBRuneSlot>();
        citem.Rune_slots.Add(Slot);
        citem.MutableRune.RuneType = 1;
        LeftCell.SetItemData(citem);
        lblItemName.text = citem.GetName();
        lblItemName.color = citem.GetQuatityColor();
    }

	
}
