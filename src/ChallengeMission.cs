/*
 * Tracks which challenge quests the player has finished and lists those currently available. init
 * stores the finished-quest ID list. Until it is called, the list query returns empty, IsFinished
 * returns false, and addQuestToFinished does nothing. GetChallengeQuestList scans the
 * ChallengeQuest table, filters rows by level, occupation and prerequisite quest, and marks the
 * finished ones. GetChallengeCount maps an occupation code to a count through a fixed switch.
 */
using System;
using System.Collections.Generic;

public class Challenge
{
    public int questIndex;
    public int questID;
    public string questTitle;
    public bool isFinished;
}
public class ChallengeManager
{
    public int CurIndex
    {
        get { return m_CurIndex; }
        set { m_CurIndex = value; }
    }

    private int m_CurIndex;
    private List<int> finishedQuest = null;

    public ChallengeManager()
    {
        m_CurIndex = 0;
    }

    public void init(List<int> tasks)
    {
        // Keeps the caller's list object itself, so later additions from addQuestToFinished also
        // appear in it.
        finishedQuest = tasks;
    }

    public List<Challenge> GetChallengeQuestList()
    {
        List<Challenge> challengeQuestIDList = new List<Challenge>();
        if (finishedQuest == null)
        {
            return challengeQuestIDList;
        }
        int clientLv = Client.ClientRole.level;
        int occupation = Client.ClientRole.occupation; 
        int iNum = CDataMgr.ChallengeQuest.GetRecordCount();
        for (int i = 0; i < iNum; i++)
        {
            WDBSheetLine WDB_Line = CDataMgr.ChallengeQuest.GetDataByNumber(i);
            if (WDB_Line != null)
            {
                // Columns are read by index: 3, 4 and 5 feed the level, occupation and
                // prerequisite checks below, and 0 and 1 give the quest ID and title.
                int unlockLv = WDB_Line.GetData<int>(3);
                int unlockOccupationId = WDB_Line.GetData<int>(4);
                int unlockTask = WDB_Line.GetData<int>(5);
                bool TaskOpen = true;
                // A prerequisite of 0 or less means there is none; otherwise that quest must
                // already be in the finished list.
                if (unlockTask > 0)
                {
                    TaskOpen = finishedQuest.Contains(unlockTask);
                }
                if (unlockLv <= clientLv)
                {
                    // Occupation 5 matches every player. For example, a row with level 10,
                    // occupation 5 and prerequisite 0 is listed for a level-12 player of any
                    // occupation.
                    if (unlockOccupationId == 5 || unlockOccupationId == occupation)
                    {
                        if (TaskOpen)
                        {
                            int questID = WDB_Line.GetData<int>(0);
                            string questTitle = WDB_Line.GetData<string>(1);
                            Challenge challenge = new Challenge();
                            challenge.questID = questID;
                            // Records the row's position in the table, not the quest ID.
                            challenge.questIndex = i;
                            challenge.questTitle = questTitle;
                            if (finishedQuest.Contains(questID))
                            {
                                challenge.isFinished = true;
                            }
                            challengeQuestIDList.Add(challenge);
                        }
                    }
                }
                
            }
        }
        return challengeQuestIDList;
    }


    public void addQuestToFinished(int questID)
    {
        if (finishedQuest != null)
        {
            // Duplicate IDs are ignored, so each quest appears at most once.
            if (!finishedQuest.Contains(questID))
            {
                finishedQuest.Add(questID);
            }
        }
    }

    public bool IsFinished(int taskID)
    {
        return finishedQuest != null && finishedQuest.Contains(taskID);
    }

    public int GetChallengeCount(int upgradedOccupation)
    {
        int challenge_count = 0;
        // 10, 110 and 210 give 1; 20, 120 and 220 give 2; 30, 130 and 230 give 3; any other code
        // gives 0.
        switch (upgradedOccupation)
        {
            case 10:
            case 110:
            case 210: challenge_count = 1; break;
            case 20:
            case 120:
            case 220: challenge_count = 2; break;
            case 30:
            case 130:
            case 230: challenge_count = 3; break;

        }
        return challenge_count;
    }
}
