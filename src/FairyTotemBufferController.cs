/*
 * Shows, in a scrolling table view, the totem buffers whose count is above zero, acting as the
 * table's data source. Each time the object is enabled, it takes a fresh list from the totem
 * manager, filters it and reloads the table. The table then asks for a row count and a cell for
 * each index, and both answers come from that filtered list.
 */
using UnityEngine;
using System.Collections.Generic;

public class FairyTotemBufferController : MonoBehaviour, ILKUITableViewDataSourceInterface
{
    public LKUITableView        m_tableView;
    public GameObject           m_cellPrefab;

    /// <summary>
    /// Cached filtered list that backs both data source methods; row index N in the table maps to
    /// bufferList[N].
    /// </summary>
    private List<FairyTotemBuffer>  bufferList = new List<FairyTotemBuffer>();

	void OnEnable()
    {
        // The data source must be assigned before ReloadData below, because the reload calls back
        // into NumberOfRowsForTableView and TableViewCellAtIndexPath.
        m_tableView.dataSource = this;
        // Cleared first so that re-enabling does not append a second copy of the buffers.
        bufferList.Clear();
        List<FairyTotemBuffer> list = Client.FairyTotemMgr.GetAllBuffers();
        foreach (FairyTotemBuffer buffer in list)
        {
            // Buffers with a count of zero or less are left out, so they get no row.
            if (buffer.m_count > 0)
                bufferList.Add(buffer);
        }
        m_tableView.ReloadData();
	}

	void OnDisable ()
    {
	
	}

	public LKUITableViewCell TableViewCellAtIndexPath (LKUITableView tableView, int index)
    {
        const string CELL_IDENTIFIER = "FairyTotemBufferCell";

        // Reuses an inactive cell registered under this identifier when one exists; a new one is
        // instantiated from the prefab only when this returns null.
        LKUITableViewCell cell = tableView.GetUnactivedCell(CELL_IDENTIFIER);
        FairyTotemBuffer buffer = bufferList[index];

        if (null == cell)
        {
            cell = (Instantiate(m_cellPrefab) as GameObject).GetComponent<LKUITableViewCell>();
        }

        FairyTotemBufferCellController controller = cell.GetComponent<FairyTotemBufferCellController>();
        // A reused cell still shows its previous buffer, so SetData runs on both reused and new
        // cells.
        controller.SetData(buffer.m_bufferID, buffer.m_count);

        return cell;
	}

	public int NumberOfRowsForTableView (LKUITableView tableView)
    {
        return bufferList.Count;
	}
}
