/*
 * Feeds two QuestTableViews from one data source. ReloadLists collects the main quests of the
 * quest table that are neither QS_CanotAccept nor QS_Finished, and both views then ask back for
 * row counts and cells. While the screen is enabled, every quest event from Client reloads both
 * lists without the opening animation, and enabling reloads them with it. Cells come from the
 * view's pool of inactive cells or from a new prefab instance. A row that changes size makes its
 * view update that row.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The quest screen: the data source of its main quest list (the main quests that can be handed in,
/// are taken or can be taken) and of its daily quest list (a header row, then the daily quests). Its
/// rows (QuestItem, QuestDailyItem) report their size changes through these delegates. The daily
/// quest shortcuts open it on its daily quest list.
/// </summary>
public partial class QuestUI : MonoBehaviour, ILKUITableViewDataSourceInterface
{
    public delegate void QuestItemSizeChanging(LKUITableViewCell cell);
    public delegate void QuestItemDisable(LKUITableViewCell cell);
    public delegate void QuestItemOnPadded(LKUITableViewCell cell);
    public delegate void QuestItemOnShrinked(LKUITableViewCell cell);

    public GameObject m_QuestList;
    public GameObject m_DailyQuestList;
    public QuestTableView m_QuestTableView;
    public QuestTableView m_DailyQuestTableView;
    public GameObject m_QuestItemPrefab;
    public GameObject m_QuestDailyItemPrefab;

    private List<Quest> m_MainQuests = new List<Quest>();
    /// <summary>
    /// Passed to each daily row built while it is set; it is true only after the reload done by
    /// OnEnable, until the next quest event.
    /// </summary>
    private bool m_IsListFirstInit;

    void Awake()
    {
        m_QuestTableView.dataSource = this;
        m_DailyQuestTableView.dataSource = this;
        // This handler is kept from Awake to OnDestroy, so it also fires while the screen is
        // disabled, when the quest events below are not heard.
        Singleton<Client>.Instance.ShowDailyQuest += OnShowDailyQuest;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.ShowDailyQuest -= OnShowDailyQuest;
    }

    void OnEnable()
    {
        Singleton<Client>.Instance.QuestAccepted += OnQuestChanged;
        Singleton<Client>.Instance.QuestFinishbale += OnQuestChanged;
        Singleton<Client>.Instance.QuestFinished += OnQuestChanged;
        Singleton<Client>.Instance.DailyQuestAccepted += OnQuestChanged;
        Singleton<Client>.Instance.DailyQuestFinishable += OnQuestChanged;
        Singleton<Client>.Instance.DailyQuestFinished += OnQuestChanged;
        Singleton<Client>.Instance.DailyQuestAbandon += OnQuestChanged;
        Singleton<Client>.Instance.GetDailyQuest += OnGetDailyQuest;
        ReloadLists(true);
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.QuestAccepted -= OnQuestChanged;
        Singleton<Client>.Instance.QuestFinishbale -= OnQuestChanged;
        Singleton<Client>.Instance.QuestFinished -= OnQuestChanged;
        Singleton<Client>.Instance.DailyQuestAccepted -= OnQuestChanged;
        Singleton<Client>.Instance.DailyQuestFinishable -= OnQuestChanged;
        Singleton<Client>.Instance.DailyQuestFinished -= OnQuestChanged;
        Singleton<Client>.Instance.DailyQuestAbandon -= OnQuestChanged;
        Singleton<Client>.Instance.GetDailyQuest -= OnGetDailyQuest;
    }

    /// <summary>
    /// The daily list's rows are filled again once it is shown, as a row resets itself when enabled.
    /// </summary>
    void OnShowDailyQuest()
    {
        if (m_QuestList != null)
        {
            m_QuestList.SetActive(false);
        }
        if (m_DailyQuestList != null)
        {
            m_DailyQuestList.SetActive(true);
        }
        m_DailyQuestTableView.ReloadData();
    }

    void OnQuestChanged(int questId)
    {
        ReloadLists(false);
    }

    void OnGetDailyQuest()
    {
        ReloadLists(false);
    }

    /// <summary>
    /// On opening the taken daily quests open up animated, on a later reload at once.
    /// </summary>
    void ReloadLists(bool isListFirstInit)
    {
        m_IsListFirstInit = isListFirstInit;
        // The list is rebuilt from scratch each time, in quest-table order.
        m_MainQuests.Clear();
        int count = CDataMgr.Quest.GetRecordCount();
        for (int i = 0; i < count; i++)
        {
            // GetQuest also refreshes the quest's State from QuestManager's lists, so the filter
            // below sees current states.
            Quest quest = Client.QuestMgr.GetQuest(CDataMgr.Quest.GetDataByNumber(i).GetData<int>(WDB_QuestField.Id));
            if (quest.Type == QuestType.QT_Main && quest.State != QuestState.QS_CanotAccept && quest.State != QuestState.QS_Finished)
            {
                m_MainQuests.Add(quest);
            }
        }
        m_QuestTableView.ReloadData();
        m_DailyQuestTableView.ReloadData();
    }

    void OnItemSizeChanging(LKUITableViewCell cell)
    {
        // Asks the owning view to update the row at the cell's index, so the view follows the
        // row's new size.
        cell.TableView.UpdateCellAtIndex(cell.cellIndex);
    }

    #region TABLEVIEW
    public LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView, int index)
    {
        // Both views share this source, so the view reference decides which kind of row to build.
        if (tableView == m_DailyQuestTableView)
        {
            LKUITableViewCell dailyCell = GetCell(tableView, "QuestDailyItem", m_QuestDailyItemPrefab);
            QuestDailyItem daily = dailyCell.GetComponent<QuestDailyItem>();
            daily.itemSizeChanging = OnItemSizeChanging;
            // Index 0 passes null for the header row, and the other rows are shifted by one; for
            // example, index 3 shows DailyQuests[2].
            daily.InitItem(index == 0 ? null : Client.QuestMgr.GetQuest(Client.QuestMgr.DailyQuests[index - 1]), m_IsListFirstInit);
            return dailyCell;
        }
        LKUITableViewCell cell = GetCell(tableView, "QuestItem", m_QuestItemPrefab);
        QuestItem item = cell.GetComponent<QuestItem>();
        // Main rows get this screen back and start folded on every reload.
        item.m_QuestUI = this;
        item.itemSizeChanging = OnItemSizeChanging;
        item.InitItem(m_MainQuests[index], ItemPaddingState.Shrinked);
        return cell;
    }

    public int NumberOfRowsForTableView(LKUITableView tableView)
    {
        if (tableView == m_DailyQuestTableView)
        {
            // One extra row for the header, even when there are no daily quests.
            return Client.QuestMgr.DailyQuests.Count + 1;
        }
        return m_MainQuests.Count;
    }
    #endregion

    private LKUITableViewCell GetCell(LKUITableView tableView, string identifier, GameObject prefab)
    {
        // Reuses a pooled inactive cell with the same identifier; a new one is instantiated only
        // when the pool has none.
        LKUITableViewCell cell = tableView.GetUnactivedCell(identifier);
        if (cell == null)
        {
            cell = (Instantiate(prefab) as GameObject).GetComponent<LKUITableViewCell>();
        }
        return cell;
    }
}
