/*
 * Lets the player split a gem into ring fragments. When the client raises GemPutIn, HandleGemPutIn
 * shows the gem, the fragment item from MagicRingManager.GetItemID, and the count from the gem's
 * Ring_Gem row. OnSplit asks for confirmation and sends the break request; HandleRingBreakGemSuc
 * then keeps the selection only while a copy of the gem is still in the gem bag. Both handlers are
 * attached in OnEnable, which also clears the panel, and detached in OnDisable, so the panel
 * reacts only while shown. Closing hides it and asks MagicRing to recount fragments.
 */
using UnityEngine;
using net_protocol;

public class GemSplitUI : MonoBehaviour
{
    public ItemCellImageData ItemCellFrom;
    public ItemCellImageData ItemCellTo;
    public UILabel ItemCellToCount;
    public UILabel Explain;
    public MagicRingUI MagicRing;

    /// <summary>
    /// Gem currently placed for splitting, or null; OnSplit uses null to show a prompt instead of
    /// sending a request.
    /// </summary>
    private CItem m_SplitGem;
    /// <summary>
    /// Fragment name and count cached by HandleGemPutIn for the confirmation text built in OnSplit.
    /// </summary>
    string itemName;
    int splitNum;

    void OnEnable()
    {
        Singleton<Client>.Instance.GemPutIn += new Client.OnGemPutIn(HandleGemPutIn);
        Singleton<Client>.Instance.RingBreakGemSuc += new Client.OnRingBreakGemSuc(HandleRingBreakGemSuc);
        ItemCellFrom.SetImageData(null);
        ItemCellTo.SetImageData(null);
        ItemCellToCount.text = string.Empty;
        Explain.text = string.Empty;
        m_SplitGem = null;

    }

    void OnDisable()
    {
        Singleton<Client>.Instance.GemPutIn -= new Client.OnGemPutIn(HandleGemPutIn);
        Singleton<Client>.Instance.RingBreakGemSuc -= new Client.OnRingBreakGemSuc(HandleRingBreakGemSuc);
    }

    void HandleGemPutIn(CItem item)
    {
        m_SplitGem = item;
        ItemCellFrom.SetImageData(item.GetIcon());

        int splitItemID = MagicRingManager.GetItemID();
        ItemCellTo.SetImageData(CDataMgr.Item.GetData<string>(splitItemID, CItemTableField.Icon));
        // The fragment yield comes from the Ring_Gem row keyed by the gem's item ID, not from the
        // item instance.
        splitNum = CDataMgr.Ring_Gem.GetData<int>(item.GetID(), WDB_Ring_Gem.Anima);
        ItemCellToCount.text = splitNum.ToString();
        itemName = CDataMgr.Item.GetData<string>(splitItemID, CItemTableField.ItemName);

        Explain.text = string.Format(CDataMgr.GetText((int)EClientText.E_CT_14012), itemName, splitNum);
    }

    void HandleRingBreakGemSuc()
    {
        CContainer gemBag = Client.Inventory.GetGemBag();
        // If any slot still holds an item with the same ID, the method returns and the selection
        // stays, so the player can split again without placing the gem again.
        for (int i = 0; i < gemBag.GetCapability(); i++)
        {
            CItem item = gemBag.LookItem(i);
            if (item == null) { continue; }
            if (item.GetID() == m_SplitGem.GetID())
            {
                return;
            }
        }
        ItemCellFrom.SetImageData(null);
        ItemCellTo.SetImageData(null);
        ItemCellToCount.text = string.Empty;
        Explain.text = string.Empty;
        m_SplitGem = null;
    }

    void OnClose()
    {
        gameObject.SetActive(false);
        // SendMessage reaches MagicRingUI.RefreshFragment even though it is private, and
        // DontRequireReceiver keeps this quiet if nothing answers; the recount shows fragments
        // gained from splitting.
        MagicRing.SendMessage("RefreshFragment", SendMessageOptions.DontRequireReceiver);
    }

    void OnSplit()
    {
        if (m_SplitGem != null)
        {
            string gemName = CDataMgr.Item.GetData<string>(m_SplitGem.GetID(), CItemTableField.ItemName);
            MessageBox msgBox = new MessageBox();
            // itemName is passed twice because the format text uses it in two places. The callback
            // reads m_SplitGem when the player confirms, not when the box opens.
            msgBox.Show(string.Format(CDataMgr.GetText(14014), gemName, itemName, itemName, splitNum), gameObject,
                delegate
                {
                    CClientSendMessage.SendRingBreakGem(m_SplitGem.m_lItemID);
                }, null);
        }
        else
        {
            string msg = CDataMgr.GetText((int)EClientText.E_CT_14015);
            Client.DoTishiCentre(0, msg, 0);
        }
    }
}
