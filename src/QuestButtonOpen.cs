/*
 * Shows or hides a daily quest button according to the player's daily quest list and level.
 * Pressing it opens the Quest UI on the daily quests. It hides itself when no daily quest remains
 * to be done, and reappears after a level-up once the player reaches the daily quest level.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestButtonOpen : MonoBehaviour {
	
    /// <summary>
    /// Hides itself immediately when enabled with nothing left to do.
    /// </summary>
    void OnEnable()
    {
        if (GuideDailyQuest())
        {
            this.gameObject.SetActive(false);
        }
    }

    void OnDisable()
    {
       
    }

    /// <summary>
    /// Subscriptions live in Awake/OnDestroy rather than OnEnable/OnDisable, so the handlers still
    /// run while the button is hidden and can show it again.
    /// </summary>
    void Awake()
    {
        Client.Instance.ExpLevelChanged += BtnOpen;

        Client.Instance.DailyQuestFinished += BtnClose;
        Client.Instance.DailyQuestAbandon += BtnClose;
    }

    void OnDestroy()
    {
        Client.Instance.ExpLevelChanged -= BtnOpen;

        Client.Instance.DailyQuestFinished -= BtnClose;
        Client.Instance.DailyQuestAbandon -= BtnClose;
    }
    void Update()
    {
        
    }

    void OnClick()
    {
        Client.DoUINodeShow("Quest", true);
        Client.DoShowDailyQuest();
    }

    /// <summary>
    /// Returns true when every daily quest is finished or cannot be accepted. An empty daily quest
    /// list also returns true.
    /// </summary>
    bool GuideDailyQuest()
    {
        List<int> list = new List<int>();

        foreach(int qid in Client.QuestMgr.DailyQuests)
        {
            Quest m_quest = Client.QuestMgr.GetQuest(qid);
            if(m_quest.State == QuestState.QS_Finished || m_quest.State == QuestState.QS_CanotAccept)
            {
                continue;
            }

            list.Add(qid);
        }
        return (list.Count == 0);
    }

    /// <summary>
    /// Shows the button only on an actual level-up, at or above CPlayerConfig.CanDoDailyQuestLV,
    /// and only while the parent object is active.
    /// </summary>
    void BtnOpen(bool levelup)
    {
        if (levelup && Client.ClientRole.level >= CPlayerConfig.CanDoDailyQuestLV
            && this.gameObject.transform.parent.gameObject.active)
        {
            this.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Runs after a daily quest is finished or abandoned and hides the button once none remain.
    /// </summary>
    void BtnClose(int id)
    {
        if(GuideDailyQuest())
        {
            this.gameObject.SetActive(false);
        }
    }
}
