/*
 * Shows the convoy log as a scrolling table of localized lines. Awake hooks RefreshUI to the
 * client's ConvoyLogs event, and every OnEnable asks the server for the logs again. When the logs
 * arrive, RefreshUI turns each log into one formatted string in `cells`, sets this object as the
 * table's data source and reloads it. The table then calls back NumberOfRowsForTableView and
 * TableViewCellAtIndexPath, and both read `cells`.
 */
using UnityEngine;
using System.Collections.Generic;
using net_protocol;

public class ConvoyLogController : MonoBehaviour, ILKUITableViewDataSourceInterface
{
    public LKUITableView ghostTableView;
    public GameObject m_cellPrefab;
    
    public GameObject m_cellParent;

    /// <summary>
    /// One display string per received log, in the order the server sent them; RefreshUI rebuilds
    /// it from scratch on each update.
    /// </summary>
    private List<string> cells = new List<string>();

    void Awake()
    {
        // Pairs with the unsubscribe in OnDestroy, so the handler stays registered while the panel
        // is hidden and is removed before the object goes away.
        Singleton<Client>.Instance.ConvoyLogs += RefreshUI;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.ConvoyLogs -= RefreshUI;
    }

    void OnEnable()
    {
        CClientSendMessage.SendConvoyLog();
    }

    private void RefreshUI(List<PBConvoyLog> logs)
    {
        cells.Clear();
        foreach (PBConvoyLog log in logs)
        {
            // A log type that matches no case below still adds this empty string, so row N of the
            // table always matches log N.
            string cellStr = string.Empty;
            switch ((ConvoyLogType)log.type)
            {
                case ConvoyLogType.CONVOY_SUCCESS:
                    cellStr = string.Format(CDataMgr.GetText(EClientText.E_CT_3206), log.obj_name, log.money, log.exp);
                    break;
                case ConvoyLogType.CONVOY_WREST_SUCCESS:
                    cellStr = string.Format(CDataMgr.GetText(EClientText.E_CT_3207), log.obj_name, log.money, log.exp);
                    break;
                case ConvoyLogType.CONVOY_WREST_FAILED:
                    cellStr = string.Format(CDataMgr.GetText(EClientText.E_CT_3208), log.obj_name);
                    break;
                case ConvoyLogType.CONVOY_ROBBED_SUCCESS:
                    cellStr = string.Format(CDataMgr.GetText(EClientText.E_CT_3209), log.obj_name, log.money, log.exp);
                    break;
                case ConvoyLogType.CONVOY_ROBBED_FAILED:
                    cellStr = string.Format(CDataMgr.GetText(EClientText.E_CT_3211), log.obj_name);
                    break;
            }
            cells.Add(cellStr);
        }

        // The data source is set only once `cells` is filled, so the table never asks for rows
        // before there is data.
        ghostTableView.dataSource = this;
        ghostTableView.ReloadData();
    }

    void OnCloseClick()
    {
        this.gameObject.SetActive(false);
    }

    #region TABLEVIEW
    public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView, int index)
    {
        LKUITableViewCell finalCell = null;
        // Reuses a pooled cell tagged "ConvoyLogCell" when one is free, and instantiates the
        // prefab only when the pool is empty.
        finalCell = tableView.GetUnactivedCell("ConvoyLogCell");
        if (finalCell == null)
        {
            GameObject instantiatedObject = Instantiate(m_cellPrefab) as GameObject;
            finalCell = instantiatedObject.GetComponent<LKUITableViewCell>();
        }

        // Takes the first label under the cell, inactive children included, as the text target.
        UILabel inf = finalCell.GetComponentsInChildren<UILabel>(true)[0];
        // An index past the end of `cells` gives a blank row instead of an out-of-range read.
        if (index < cells.Count)
        {
            inf.text = cells[index];
        }
        else
        {
            inf.text = string.Empty;
        }

        
        return finalCell;
    }
    public int NumberOfRowsForTableView(LKUITableView tableView)
    {
        return cells.Count;
    }
    #endregion
}
