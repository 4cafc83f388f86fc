/*
 * Shows the gang list for the player's union in a recycled table view. On enable it makes itself
 * the table's data source, subscribes to the gang-list event and requests the list. Each reply
 * replaces the whole list and reloads the table.
 */
using net_protocol;
using System.Collections.Generic;
using UnityEngine;

public class JoinFightController : MonoBehaviour, ILKUITableViewDataSourceInterface
{
    List<PBUnionGangInfo> infoList = new List<PBUnionGangInfo>();

    public LKUITableView m_tableView;
    public GameObject m_cellPrefab;

    void OnEnable()
    {
        m_tableView.dataSource = this;
        Client.Instance.KingPowerGangList += RefreshUI;
        PBUnion union = Client.GVGMgr.m_MyUnion;
        // Without a union no request is sent, so the table keeps the list it last held.
        if (union != null)
        {
            CClientSendMessage.SendKingPowerGangList(union.id);
        }
    }

    void OnDisable()
    {
        Client.Instance.KingPowerGangList -= RefreshUI;
    }

    void RefreshUI(List<PBUnionGangInfo> infos)
    {
        infoList.Clear();
        infoList.AddRange(infos);
        m_tableView.ReloadData();
    }

    #region 创建Table的Cell  实现 ILKUITableViewDataSourceInterface 接口中的 TableViewCellAtIndexPath 方法
    public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView, int index)
    {
        // Cells recycled under the "joinFightCell" key are reused, and a fresh prefab instance is
        // made only when none is free.
        LKUITableViewCell cell = tableView.GetUnactivedCell("joinFightCell");

        if (cell == null)
            cell = (Instantiate(m_cellPrefab) as GameObject).GetComponent<LKUITableViewCell>();

        // The index comes from the table view and stays within NumberOfRowsForTableView, which is
        // infoList.Count.
        PBUnionGangInfo info = infoList[index];
        JoinFightCellController cll = cell.GetComponent<JoinFightCellController>();
        cll.SetData(info.serverName, info.gangId, info.gangName, info.index);

        return cell;
    }
    public int NumberOfRowsForTableView(LKUITableView tableView)
    {
        return infoList.Count;
    }
    #endregion

    void OnCloseJoinFighter()
    {
        Client.DoViewJoinFighterSet(false);
        Destroy(this.gameObject);
    }
}
