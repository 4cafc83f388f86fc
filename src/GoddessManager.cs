/*
 * Keeps the goddess award state received from the server. InitAwardData replaces the daily award
 * list and builds the set of distinct goddess ids that have entries. HasGoddessData checks that
 * set, which the award screen uses to choose which goddess to show. RestAwardData marks one
 * goddess-day entry as claimed, and isPrayed is a flag set by the goddess screen.
 */
using System.Collections.Generic;
using net_protocol;


public class GoddessManager
{
    public List<S2CLakessDailyAwards> m_dailyAwards = new List<S2CLakessDailyAwards>();

    private bool m_getAward;
    public bool isPrayed;

    private List<int> goddessIDs = new List<int>();

    public bool CanGetAward
    {
        get { return m_getAward; }
        set { m_getAward = value; }
    }

    public void InitAwardData(List<S2CLakessDailyAwards> awards)
    {
        m_dailyAwards.Clear();
        goddessIDs.Clear();
        // Assignment keeps the caller's list object rather than a copy, so m_dailyAwards and the
        // caller's list are the same list from here on.
        m_dailyAwards = awards;
        foreach (S2CLakessDailyAwards award in m_dailyAwards)
        {
            int id = award.lakessId;
            // Removes duplicates. For example, entries for goddess 1 days 1 to 5 and goddess 2
            // days 1 to 5 give goddessIDs [1, 2].
            if (!HasGoddessData(id))
            {
                goddessIDs.Add(id);
            }
        }
    }

    public bool HasGoddessData(int gid)
    { 
        return goddessIDs.Contains(gid);
    }

    public void RestAwardData(int gid,int day)
    {
        foreach (S2CLakessDailyAwards award in m_dailyAwards)
        {
            if(award.lakessId == gid && award.day == day)
            {
                // 0 is the value that makes GoddessAwardDayController disable the obtain button,
                // since only 1 enables it.
                award.available = 0;
            }
        }
    }
}
