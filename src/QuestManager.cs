using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The role's quests: the ids in each state list as the server gives them, the Quest objects
/// built from the quest table, and the daily quest requests.
/// </summary>
public class QuestManager
{
    private Dictionary<int, Quest> m_Quests = new Dictionary<int, Quest>();
    private List<int> m_CannotAcceptQuests = new List<int>();
    private List<int> m_AcceptedQuests = new List<int>();
    private List<int> m_FinishableQuests = new List<int>();
    private List<int> m_FinishedQuests = new List<int>();
    private List<int> m_DailyQuests = new List<int>();
    private int m_BattleMapGuid;

    public QuestManager()
    {
    }

    public List<int> CannotAcceptQuests
    {
        get { return m_CannotAcceptQuests; }
    }

    public List<int> AcceptedQuests
    {
        get { return m_AcceptedQuests; }
    }

    public List<int> FinishableQuests
    {
        get { return m_FinishableQuests; }
    }

    public List<int> FinishedQuests
    {
        get { return m_FinishedQuests; }
    }

    public List<int> DailyQuests
    {
        get { return m_DailyQuests; }
    }

    /// <summary>
    /// The quest whose battle the player went to from the quest screen or guide.
    /// </summary>
    public int BattleMapGuid
    {
        get { return m_BattleMapGuid; }
        set { m_BattleMapGuid = value; }
    }

    /// <summary>
    /// The main quest the guide button leads to: a finishable one first, then an accepted one,
    /// then one that can be accepted; 0 when there is none.
    /// </summary>
    public int GuideQuestId
    {
        get
        {
            int id = FirstMainQuest(m_FinishableQuests);
            if (id == 0)
            {
                id = FirstMainQuest(m_AcceptedQuests);
            }
            if (id == 0 && CDataMgr.Quest != null)
            {
                int count = CDataMgr.Quest.GetRecordCount();
                for (int i = 0; i < count && id == 0; i++)
                {
                    WDBSheetLine line = CDataMgr.Quest.GetDataByNumber(i);
                    int questId = line.GetData<int>(WDB_QuestField.Id);
                    Quest quest = GetQuest(questId);
                    if (quest != null && quest.Type == QuestType.QT_Main && quest.State == QuestState.QS_Acceptable)
                    {
                        id = questId;
                    }
                }
            }
            return id;
        }
    }

    /// <summary>
    /// True while the quest is accepted or finishable.
    /// </summary>
    public bool ContainsQuest(int questId)
    {
        return m_AcceptedQuests.Contains(questId) || m_FinishableQuests.Contains(questId);
    }

    /// <summary>
    /// The quest with its current state, or null when the quest table has no such row.
    /// </summary>
    public Quest GetQuest(int questId)
    {
        Quest quest;
        if (!m_Quests.TryGetValue(questId, out quest))
        {
            if (CDataMgr.Quest == null || CDataMgr.Quest.GetData(questId) == null)
            {
                return null;
            }
            quest = new Quest(questId);
            m_Quests.Add(questId, quest);
        }
        quest.State = GetState(quest);
        return quest;
    }

    /// <summary>
    /// The server's full quest list: each quest goes into the list of its state.
    /// </summary>
    public void SetQuests(List<PBQuestState> quests)
    {
        m_CannotAcceptQuests.Clear();
        m_AcceptedQuests.Clear();
        m_FinishableQuests.Clear();
        m_FinishedQuests.Clear();
        foreach (PBQuestState quest in quests)
        {
            SetState(quest.quest_id, (QuestState)quest.state);
        }
    }

    /// <summary>
    /// Today's daily quests with their states and star levels.
    /// </summary>
    public void SetDailyQuests(List<PBQuestState> quests)
    {
        m_DailyQuests.Clear();
        foreach (PBQuestState quest in quests)
        {
            m_DailyQuests.Add(quest.quest_id);
            SetState(quest.quest_id, (QuestState)quest.state);
            SetLevel(quest.quest_id, quest.level);
        }
    }

    /// <summary>
    /// Moves the quest into the list of the new state; an acceptable quest is in none.
    /// </summary>
    public void SetState(int questId, QuestState state)
    {
        m_CannotAcceptQuests.Remove(questId);
        m_AcceptedQuests.Remove(questId);
        m_FinishableQuests.Remove(questId);
        m_FinishedQuests.Remove(questId);
        switch (state)
        {
            case QuestState.QS_CanotAccept:
                m_CannotAcceptQuests.Add(questId);
                break;
            case QuestState.QS_Accepted:
                m_AcceptedQuests.Add(questId);
                break;
            case QuestState.QS_Finishable:
                m_FinishableQuests.Add(questId);
                break;
            case QuestState.QS_Finished:
                m_FinishedQuests.Add(questId);
                break;
        }
    }

    public void SetLevel(int questId, int level)
    {
        Quest quest = GetQuest(questId);
        if (quest != null)
        {
            quest.Level = level;
        }
    }

    public void TakeQuest(int questId)
    {
        SendQuestId(NetOpcodes_C2SEnum.C2S_QUEST_TAKE_QUEST, questId);
    }

    public void CompleteQuest(int questId)
    {
        SendQuestId(NetOpcodes_C2SEnum.C2S_QUEST_COMPLETE_QUEST, questId);
    }

    public void AcceptedDailyQuest(int questId)
    {
        SendQuestId(NetOpcodes_C2SEnum.C2S_QUEST_TAKE_DAILY_QUEST, questId);
    }

    public void AbandonDailyQuest(int questId)
    {
        SendQuestId(NetOpcodes_C2SEnum.C2S_QUEST_ABANDON, questId);
    }

    public void FinishedDailyQuest(int questId)
    {
        SendQuestId(NetOpcodes_C2SEnum.C2S_QUEST_FINISH_DAILY_QUEST, questId);
    }

    public void DiamondFinishedDailyQuest(int questId)
    {
        SendQuestId(NetOpcodes_C2SEnum.C2S_QUEST_FINISH_DAILY_QUEST_DIRECT, questId);
    }

    /// <summary>
    /// Asks for new stars for the daily quest (paid with the refresh item or coin).
    /// </summary>
    public void RefreshDailyQuest(int questId)
    {
        SendQuestId(NetOpcodes_C2SEnum.C2S_QUEST_UPDATE_LEVEL, questId);
    }

    public void RefreshFullStarDailyQuest(int questId)
    {
        SendQuestId(NetOpcodes_C2SEnum.C2S_QUEST_DAILY_QUEST_FULLSTAR, questId);
    }

    private void SendQuestId(int opcode, int questId)
    {
        PBInt value = new PBInt();
        value.int_value = questId;
        Client.NetWork.SendNetMessage<PBInt>(opcode, value);
    }

    /// <summary>
    /// A quest in none of the lists can be accepted once the quest it follows is finished and the
    /// role has the level its accept condition asks for.
    /// </summary>
    private QuestState GetState(Quest quest)
    {
        int id = quest.ID;
        if (m_FinishedQuests.Contains(id))
        {
            return QuestState.QS_Finished;
        }
        if (m_FinishableQuests.Contains(id))
        {
            return QuestState.QS_Finishable;
        }
        if (m_AcceptedQuests.Contains(id))
        {
            return QuestState.QS_Accepted;
        }
        if (m_CannotAcceptQuests.Contains(id))
        {
            return QuestState.QS_CanotAccept;
        }
        if (quest.PreQuestID > 0 && !m_FinishedQuests.Contains(quest.PreQuestID))
        {
            return QuestState.QS_CanotAccept;
        }
        if (Client.ClientRole != null && quest.GetNextAcceptableLv() > Client.ClientRole.level)
        {
            return QuestState.QS_CanotAccept;
        }
        return QuestState.QS_Acceptable;
    }

    private int FirstMainQuest(List<int> list)
    {
        foreach (int questId in list)
        {
            Quest quest = GetQuest(questId);
            if (quest != null && quest.Type == QuestType.QT_Main)
            {
                return questId;
            }
        }
        return 0;
    }
}
