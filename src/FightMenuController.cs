/*
 * Lists the fighters of both sides in the king fight as a table view. OnEnable makes this object
 * the table's data source, reads the row count from the GvG config and sends the VS-list request.
 * It also subscribes RefreshUI to the Client's KingPowerVSList event, and OnDisable removes that
 * handler. When the reply arrives, RefreshUI stores both sides' gang lists and reloads the table.
 * The table then asks for one cell per row, pairing the left and right gang whose index matches
 * that row.
 */
using net_protocol;
using UnityEngine;
using System.Collections.Generic;

public class FightMenuController : MonoBehaviour, ILKUITableViewDataSourceInterface
{
    public LKUITableView m_tableView;
    public GameObject m_cellPrefab;
    public UILabel m_leftUnion;
    public UISprite m_leftWinNum;
    public UILabel m_rightUnion;
    public UISprite m_rightWinNum;

    /// <summary>
    /// Row count for the table, read from GvG config on each enable; it does not depend on how many
    /// gangs the reply holds.
    /// </summary>
    private int m_maxFighter;
    /// <summary>
    /// Both lists stay null until the first reply, so rows built before then get null gangs on both
    /// sides.
    /// </summary>
    private List<PBUnionGangInfo> leftGangs;
    private List<PBUnionGangInfo> rightGangs;

    void OnEnable()
    {
        m_tableView.dataSource = this;
        m_maxFighter = CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.MaxFight);
        CClientSendMessage.SendKingPowerVSList();
        Singleton<Client>.Instance.KingPowerVSList += this.RefreshUI;
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.KingPowerVSList -= this.RefreshUI;
    }

    void RefreshUI(S2CKingPowerVSList list)
    {
        this.m_leftUnion.text = list.leftUnionName;
        this.m_rightUnion.text = list.rightUnionName;
        // The win counts are shown as sprites named by the shared prefix from
        // JoinFightCellController followed by the number, e.g. leftWin 3 gives the prefix plus
        // "3".
        this.m_leftWinNum.spriteName = string.Format("{0}{1}", JoinFightCellController.preName, list.leftWin);
        this.m_rightWinNum.spriteName = string.Format("{0}{1}", JoinFightCellController.preName, list.rightWin);
        this.leftGangs = list.leftGangList;
        this.rightGangs = list.rightGangList;
        this.m_tableView.ReloadData();
    }

    /// <summary>
    /// Rows are zero-based but gang slots are one-based, so row 0 shows the gangs whose index is 1.
    /// A slot with no matching gang passes null to the cell's SetData.
    /// </summary>
    public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView, int index)
    {
        int id = index + 1;
        // Reuses an inactive cell with the "bidKingCell" identifier when one exists, and builds a
        // new one from m_cellPrefab only when none does.
        LKUITableViewCell cell = tableView.GetUnactivedCell("bidKingCell");
        PBUnionGangInfo leftGang = GetUnionGangByIndex(id, this.leftGangs);
        PBUnionGangInfo rightGang = GetUnionGangByIndex(id, this.rightGangs);
        if (cell == null)
        {
            cell = (Instantiate(m_cellPrefab) as GameObject).GetComponent<LKUITableViewCell>();
        }
        FightMenuCellController controller = cell.GetComponent<FightMenuCellController>();
        controller.SetData(id, leftGang, rightGang);
        return cell;
    }

    /// <summary>
    /// Linear search by the gang's index field rather than its list position. It returns the first
    /// match, or null for a null list or a missing index.
    /// </summary>
    PBUnionGangInfo GetUnionGangByIndex(int index, List<PBUnionGangInfo> list)
    {
        if (list != null)
        {
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                PBUnionGangInfo temp = list[i];
                if (temp.index == index)
                {
                    return temp;
                }
            }
        }
        return null;
    }

    public int NumberOfRowsForTableView(LKUITableView tableView)
    {
        return m_maxFighter;
    }
}
