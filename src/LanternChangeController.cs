/*
 * Drives the lantern exchange panel. Start requests the player's lanterns from the server and
 * builds one award cell per Lantern table row. The NewYearLantern event then fills the lantern
 * grid, and LanternChangeSucc shows a text tip over the award whose exchange succeeded. Pressing
 * an award cell asks for confirmation in a message box and, on OK, sends the exchange request with
 * that cell's index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class LanternChangeController : MonoBehaviour
{

    public GameObject m_ItemParent;
    public GameObject m_ItemCell;

    public GameObject m_AwardParent;
    public GameObject m_AwardCell;


    void Awake()
    {
        Client.Instance.NewYearLantern += RefreshLanternItem;
        Client.Instance.LanternChangeSucc += RefreshItemCount;
    }

    void OnDestroy()
    {
        Client.Instance.NewYearLantern -= RefreshLanternItem;
        Client.Instance.LanternChangeSucc -= RefreshItemCount;
    }
    // Use this for initialization
    void Start()
    {
        CClientSendMessage.SendGetLantern();
        InitAward();
    }

    void InitAward()
    {
        int count = CDataMgr.Lantern.GetRecordCount();
        for (int i = 0; i < count; i++)
        {
            WDBSheetLine line = CDataMgr.Lantern.GetDataByNumber(i);
            if (line != null)
            {
                string itemids = line.GetData<string>(WDB_LanternField.ItemRequest);
                string itemCount = line.GetData<string>(WDB_LanternField.AwardDesc);
                int id = line.GetData<int>(WDB_LanternField.ID);
                GameObject item = NGUITools.AddChild(m_AwardParent, m_AwardCell);
                TaLuoAwardCellController controller = item.GetComponent<TaLuoAwardCellController>();
                // The callback receives the cell's index; only the index is sent, and the success
                // flag is not read.
                controller.SetItemData(id, (index, success) => {
                    MessageBox mb = new MessageBox();
                    mb.Show(CDataMgr.GetText((int)EClientText.E_CT_3394), this.gameObject, () =>
                    {
                        CClientSendMessage.SendLanternChange(index);
                    },null);
                    
                },itemids,itemCount);
            }
        }
        m_AwardParent.GetComponent<UIGrid>().repositionNow = true;
    }

    void RefreshLanternItem(List<net_protocol.PBNewYearGift> lanternList)
    {
        List<net_protocol.PBNewYearGift> items = InitLantern(lanternList);
        // Inactive cells are included, so cells built by an earlier refresh are found and reused
        // by their current item id instead of duplicated.
        TaLuoCellController[] cells = m_ItemParent.GetComponentsInChildren<TaLuoCellController>(true);
        int cellcount = cells.Length;
        for (int i = 0, count = items.Count; i < count; i++)
        {
            TaLuoCellController cell = null;
            net_protocol.PBNewYearGift data = items[i];
            for (int j = 0; j < cellcount; j++)
            {
                if (cells[j].CurItemId == data.giftId)
                {
                    cell = cells[j];
                    break;
                }
            }
            if (cell == null)
            {
                GameObject obj = NGUITools.AddChild(m_ItemParent, m_ItemCell);
                cell = obj.GetComponent<TaLuoCellController>();
            }
            cell.SetItemPic(data.giftId, data.count);
        }

        m_ItemParent.GetComponent<UIGrid>().repositionNow = true;
    }

    void RefreshItemCount(int index)
    {
        TaLuoAwardCellController[] cells = m_AwardParent.GetComponentsInChildren<TaLuoAwardCellController>(true);
        int count = cells.Length;
        for (int i = 0; i < count; i++)
        {
            TaLuoAwardCellController controller = cells[i];
            if (controller.CurIndex == index)
            {
                // The tip is anchored on the first image button under the matched cell, and only
                // the first cell with this index is handled.
                UIImageButton btn = controller.GetComponentsInChildren<UIImageButton>(true)[0];
                if (btn != null)
                {
                    TextTip.Add("Prefab/UI/TextTip", btn.gameObject, CDataMgr.GetText((int)EClientText.E_CT_7087), Color.green, new Vector3(0f, 0f, 0f));
                }
                break;
            }
        }
    }

    /// <summary>
    /// Builds the display list in the configured order. The ids come from column 4 of the first
    /// SignTime row as a comma-separated list, and at most 8 are kept. Each takes its count from
    /// the server entry with the same gift id, or 0 if the server sent none. With 10 configured ids
    /// and a server list naming only the third, the result has 8 entries, all with count 0 except
    /// the third. A non-numeric id throws from Convert.ToInt32.
    /// </summary>
    List<net_protocol.PBNewYearGift> InitLantern(List<net_protocol.PBNewYearGift> lantern)
    {
        List<net_protocol.PBNewYearGift> items = new List<net_protocol.PBNewYearGift>();
        WDBSheetLine line = CDataMgr.SignTime.GetDataByNumber(0);
        // With no such row the result is empty and RefreshLanternItem changes no cells.
        if (line != null)
        {
            string itemStr = line.GetData<string>(4);
            string[] ids = itemStr.Split(new char[] { ',' });
            int len = ids.Length;
            int curLen = lantern.Count;
            for (int i = 0, count = Math.Min(len, 8); i < count; i++)
            {
                int id = Convert.ToInt32(ids[i]);
                net_protocol.PBNewYearGift data = null;
                net_protocol.PBNewYearGift pb = new net_protocol.PBNewYearGift();
                pb.count = 0;
                pb.giftId = id;
                for (int j = 0; j < curLen; j++)
                {
                    data = lantern[j];
                    if (data.giftId == pb.giftId)
                    {
                        pb.count = data.count;
                        break;
                    }
                }
                items.Add(pb);
            }
        }

        return items;
    }
}
