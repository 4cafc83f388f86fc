/*
 * Lists the union applications held by the player's union in an LKUITableView. The list is
 * refreshed on enable and on each RefreshKingUnionApply event. This controller acts as the table's
 * data source, serving rows from its own copy of the application list.
 */
using System.Collections.Generic;
using net_protocol;
using UnityEngine;

public class GvGAllianceApplyController : MonoBehaviour, ILKUITableViewDataSourceInterface
{
    public GameObject m_cellPrefab;
    public LKUITableView m_tableView;
    private List<PBUnionApply> applyList = new List<PBUnionApply>();

    void OnEnable()
    {
        // Subscribes, sets the data source, then refreshes, so the first reload already has a data
        // source.
        Client.Instance.RefreshKingUnionApply += RefreshUI;
        m_tableView.dataSource = this;
        RefreshUI();
    }
    void OnDisable()
    {
        Client.Instance.RefreshKingUnionApply -= RefreshUI;
    }

    /// <summary>
    /// Without a union the previous list and table contents stay as they are. Otherwise the
    /// applications are copied into applyList and the table reloads.
    /// </summary>
    private void RefreshUI()
    {
        if (Client.GVGMgr.m_MyUnion == null)
            return;
        applyList.Clear();
        applyList.AddRange(Client.GVGMgr.m_MyUnion.unionApply);
        m_tableView.ReloadData();
    }

    /// <summary>
    /// Reuses an inactive "unionApply" cell or instantiates the prefab, then fills it with the
    /// applicant's name, id, server, level and prestige.
    /// </summary>
    public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView, int index)
    {
        LKUITableViewCell cell = tableView.GetUnactivedCell("unionApply");
        PBUnionApply applyInfo = applyList[index];
        if (cell == null)
        {
            cell = (Instantiate(m_cellPrefab) as GameObject).GetComponent<LKUITableViewCell>();
        }
        var script = cell.GetComponent<GvGAllianceApplyInfoUI>();
        script.SetData(applyInfo.gang_name, applyInfo.gang_id, applyInfo.server_name, applyInfo.gang_level, applyInfo.gang_prestige);
        return cell;
    }

    public int NumberOfRowsForTableView(LKUITableView tableView)
    {
        return applyList.Count;
    }
}
