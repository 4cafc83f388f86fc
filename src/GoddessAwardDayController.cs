/*
 * One day row of a goddess's reward list. SetData stores the goddess and day, sets the labels,
 * enables the obtain button only when the flag is 1, and rebuilds the item icons from the award
 * entries of type 3. Clicking the button sends a claim request for the stored goddess and day.
 * Each row listens to ObtainGoddessAwardSuccess, and only the row whose goddess and day match
 * disables its button and shows a success tip.
 */
using UnityEngine;

public class GoddessAwardDayController : MonoBehaviour
{
    public UIImageButton m_obtainBtn;

    /// <summary>
    /// Stays 0 until SetData runs, and OnObtainGift checks this so a row that was never filled
    /// sends no request.
    /// </summary>
    private int m_goddessID;
    private int m_dayNum;

    public GameObject m_awardPrefab;
    public GameObject m_awardParent;

    public UILabel m_btnLabel;
    public UILabel m_dayLabel;

    public int Day { get { return m_dayNum; } set { m_dayNum = value;} }
        
    void Awake()
    {
        Singleton<Client>.Instance.ObtainGoddessAwardSuccess += RestBtn;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.ObtainGoddessAwardSuccess -= RestBtn;
    }


    public void SetData(int gid, int day, int btnFlag, System.Collections.Generic.List<net_protocol.PBAward> awards)
    { 
        m_goddessID = gid;
        m_dayNum = day;

        m_dayLabel.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3230), day);

        m_btnLabel.text = CDataMgr.GetText(EClientText.E_CT_3030);
        // A flag of 1 enables the button; any other value disables it.
        m_obtainBtn.enable = btnFlag == 1;
        // Old icons are removed first, so calling SetData again does not stack icons.
        ClearData();
        foreach (net_protocol.PBAward award in awards) 
        { 
            // Only entries of type 3 become item icons; other award types are skipped. param1 is
            // used as the item id and param2 as the count.
            if(award.type == 3)
            {
                AddItem((int)award.param1, (int)award.param2);
            }
        }

        UIGrid grid = m_awardParent.GetComponent<UIGrid>();
        grid.repositionNow = true;
    }

    private void ClearData()
    { 
        ItemCellProto[] cells = m_awardParent.GetComponentsInChildren<ItemCellProto>(true);
        for (int i = 0; i < cells.Length; i++)
        {
            // DestroyImmediate removes the icons at once instead of at the end of the frame, so
            // the icons added right after are the only children the grid lays out.
            DestroyImmediate(cells[i].gameObject);
        }
    }

    private void AddItem(int itemId, int count)
    {
        GameObject go = NGUITools.AddChild(m_awardParent, m_awardPrefab);

        ItemCellProto item = go.GetComponent<ItemCellProto>();

        item.SetItemProto(itemId);
        // A count of zero or less leaves the item cell's default count display.
        if(count > 0)
        {
            item.SetItemCountAdColor(count);
        }
    }

    private void OnObtainGift()
    { 
        if( m_goddessID > 0 && m_dayNum > 0)
        {
            CClientSendMessage.SendObtainGoddessAward(m_goddessID,m_dayNum);
        }
    }

    private void RestBtn(int gid,int day)
    { 
        // The event reaches every row, so the id and day check keeps the change on the claimed row
        // only.
        if(gid == m_goddessID && day == m_dayNum)
        {
            m_obtainBtn.enable = false;
            m_btnLabel.text = CDataMgr.GetText(EClientText.E_CT_3030);
            TextTip.Add("Prefab/UI/TextTip", m_obtainBtn.gameObject, CDataMgr.GetText(7087), Color.green, new Vector3(0, 0, 0));
        }
    }
}
