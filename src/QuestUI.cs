using UnityEngine;

/// <summary>
/// The quest screen; its rows (QuestItem, QuestDailyItem) report their size changes through these
/// delegates. The daily quest shortcuts open it on its daily quest list.
/// </summary>
public partial class QuestUI : MonoBehaviour
{
    public delegate void QuestItemSizeChanging(LKUITableViewCell cell);
    public delegate void QuestItemDisable(LKUITableViewCell cell);
    public delegate void QuestItemOnPadded(LKUITableViewCell cell);
    public delegate void QuestItemOnShrinked(LKUITableViewCell cell);

    public GameObject m_QuestList;
    public GameObject m_DailyQuestList;

    void Awake()
    {
        Singleton<Client>.Instance.ShowDailyQuest += OnShowDailyQuest;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.ShowDailyQuest -= OnShowDailyQuest;
    }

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
    }
}
