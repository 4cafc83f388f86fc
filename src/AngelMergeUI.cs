/*
 * Merge screen. Start adds one cell per GodCraft record and selects the first. OnEnable resets the
 * cost and the item cells, then reselects the first cell. Each selection event reaches RefreshUI,
 * which shows the record's cost, in red when it is above the player's chips, and fills the cells
 * with the two ingredient ids and the result. OnMergeGod sends the graft request with the item ids
 * held in the first two cells.
 */
using UnityEngine;

public class AngelMergeUI : MonoBehaviour
{
    public GameObject m_CellPrefab;
    public GameObject m_CellParent;

    public AngelBlessItemCell[] m_ItemCells;
    public UILabel m_Expend;

    int m_SelectID;

    void Awake()
    {
        Singleton<Client>.Instance.SelectAngelForMerge += RefreshUI;
    }
    void OnDestroy()
    {
        Singleton<Client>.Instance.SelectAngelForMerge -= RefreshUI;
    }
	void Start()
    {
        InitCell();
	}
    void OnEnable()
    {
        m_Expend.text = "0";
        // 清空
        for (int i = 0, imax = m_ItemCells.Length; i < imax; ++i)
        {
            m_ItemCells[i].Clear();
        }

        // 默认选择第一个
        AngelMergeCellUI[] cells = m_CellParent.GetComponentsInChildren<AngelMergeCellUI>(true);
        // On the first enable, Start has not yet created any cells, so none are found and the
        // click inside InitCell makes the selection instead.
        if (cells.Length > 0)
        {
            cells[0].OnClick();
        }
    }
    void InitCell()
    {
        for (int i = 0, imax = CDataMgr.GodCraft.GetRecordCount(); i < imax; ++i)
        {
            int gid = CDataMgr.GodCraft.GetDataByNumber<int>(i, WDB_GodCraft.ID);

            GameObject obj = NGUITools.AddChild(m_CellParent, m_CellPrefab);
            AngelMergeCellUI cmp = obj.GetComponent<AngelMergeCellUI>();
            cmp.SetData(gid);

            UIDragObject UDO = obj.GetComponent<UIDragObject>();
            UDO.target = m_CellParent.transform;

            if (i == 0)
            {
                cmp.OnClick();
            }
        }
        m_CellParent.GetComponent<UIGrid>().repositionNow = true;
    }
    void RefreshUI(int gid)
    {
        m_SelectID = gid;

        int expend = CDataMgr.GodCraft.GetData<int>(gid, WDB_GodCraft.Expend);
        if (expend > Client.ClientRole.godpower_piece)
        {
            m_Expend.text = string.Format("[ff0000]{0}[-]", expend);
        }
        else
        {
            m_Expend.text = expend.ToString();
        }

        // 刷新融合列表
        int eff1 = CDataMgr.GodCraft.GetData<int>(gid, WDB_GodCraft.Eff_1_1);
        int eff2 = CDataMgr.GodCraft.GetData<int>(gid, WDB_GodCraft.Eff_1_2);
        int[] eff = new int[] 
        {
            eff1,
            eff2,
            m_SelectID,
        };

        // eff has three entries, so the cells map in order to ingredient one, ingredient two and
        // the selected result; the last cell gets SetItem, the others SetItemName.
        for (int i = 0, imax = m_ItemCells.Length; i < imax; ++i)
        {
            bool bLast = i == imax - 1;
            RefreshCell(m_ItemCells[i], eff[i], bLast);
        }
    }
    void RefreshCell(AngelBlessItemCell cell, int gid, bool isLast)
    {
        // A temporary item built from the id alone, with zeros and an empty string for the rest.
        CItem temp = new CItem();
        temp.Init(gid, 0, 0, string.Empty);
        if (isLast)
        {
            cell.SetItem(temp);
        }
        else
        {
            cell.SetItemName(temp);
        }
    }
    void OnMergeGod()
    {
        // Runs only with a selection and exactly three cells; the first two cells must hold items,
        // or else text 3237 is shown.
        if (m_SelectID > 0 && m_ItemCells.Length == 3)
        {
            CItem item0 = m_ItemCells[0].GetItem();
            CItem item1 = m_ItemCells[1].GetItem();
            if (item0 != null && item1 != null)
            {
                long p1 = item0.m_lItemID;
                long p2 = item1.m_lItemID;
                CClientSendMessage.SendGodPowerGraft(m_SelectID, p1, p2);
            }
            else
            {
                Client.ShowSystemText(EClientText.E_CT_3237);
            }
        }
    }
}
