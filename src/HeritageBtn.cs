/*
 * Checks on click whether a rune heritage can go ahead, then asks the player to confirm. OnClick
 * checks the coin balance and that a right-hand item is chosen. It then compares quality and
 * locked-attribute counts between the current slot and the right item's first slot, and opens a
 * MessageBox with this object as receiver. OnMessageBoxClickOK sends the request.
 */
using UnityEngine;
using net_protocol;

public class HeritageBtn : MonoBehaviour
{
    void OnClick()
    {
        // 100 coins is the fixed price; the same number is formatted into the confirmation text
        // below.
        if (Client.ClientRole.coin < 100)
        {
            Client.ShowSystemText(EClientText.E_CT_5205);
            return;
        }
        // A negative ID means the bag has no selection; RuneHeriBagController sets -1 in that
        // case.
        if (Client.RuneMgr.HeritageRightItemID < 0)
        {
            return;
        }

        PBRuneSlot info = Client.RuneMgr.GetSlotInfo(Client.RuneMgr.CurHerirageItemID, Client.RuneMgr.CurHeritageSlot);
        if (info != null)
        {
            int count = 0;
            for (int i = 0; i < info.rune_attrs.Count; i++)
            {
                PBRuneAttr attr = info.rune_attrs[i];
                if (attr.locked != 0)
                {
                    count++;
                }
            }

            CItem RightItem = null;
            Client.ItemCollector.FindItem(Client.RuneMgr.HeritageRightItemID, out RightItem);

            int count2 = 0;
            if (RightItem != null)
            {
                // Only the right item's first slot is counted, whatever slot the source uses.
                PBRuneSlot slot = RightItem.Rune_slots[0];
                for (int i = 0; i < slot.rune_attrs.Count; i++)
                {
                    PBRuneAttr attr = slot.rune_attrs[i];
                    if (attr.locked != 0)
                    {
                        count2++;
                    }
                }
            }

            if (RightItem == null)
            {
                return;
            }

            // A temporary item built from the slot's rune ID supplies the source quality.
            CItem tempitem = new CItem();
            tempitem.Init(info.rune_id, 0, 0, string.Empty);
            // A source of higher quality than the target is refused; equal or lower passes on.
            if (tempitem.GetQuality() > RightItem.GetQuality())
            {
                Client.ShowSystemText(EClientText.E_CT_10008);
                return;
            }
            // Locked counts must match exactly, e.g. 2 locked on each side.
            if (count != count2)
            {
                Client.ShowSystemText(EClientText.E_CT_8019);
                return;
            }

            string strText = string.Empty;
            // A lower-quality source and an equal-quality source get different confirmation texts.
            if (tempitem.GetQuality() < RightItem.GetQuality())
            {
                strText = Client.GetText(8010);
            }
            else
            {
                strText = Client.GetText(10500);
            }
            strText = string.Format(strText, 100);
            MessageBox msgBox = new MessageBox();
            msgBox.Show(strText, gameObject.transform.parent.gameObject, gameObject, -100);
        }
    }

    /// <summary>
    /// Reads RuneMgr at confirmation time, so a selection changed while the box is open is what
    /// gets sent.
    /// </summary>
    private void OnMessageBoxClickOK()
    {
        CClientSendMessage.SendRuneHeritage(Client.RuneMgr.CurHerirageItemID, Client.RuneMgr.CurHeritageSlot, Client.RuneMgr.HeritageRightItemID);
    }
}
