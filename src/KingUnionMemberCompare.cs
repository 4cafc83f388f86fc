using net_protocol;
using System;
using System.Collections;

/// <summary>
/// A member with job 1 comes first against anyone without job 1 from a different gang. After that, higher job
/// ranks first, and then higher prestige.
/// </summary>
public class KingUnionMemberCompare : IComparer
{

    public KingUnionMemberCompare()
    {
    }

    public int Compare(Object x, Object y)
    {
        PBUnionMember hero1, hero2;
        hero1 = (PBUnionMember)x;
        hero2 = (PBUnionMember)y;
        // Two members with job 1 in different gangs are ordered by the job and prestige
        // comparisons below.
        if (hero1.union_job == 1 && hero2.union_job != 1 && hero1.gang_id != hero2.gang_id)
            return -1;
        else if (hero2.union_job == 1 && hero1.union_job != 1 && hero1.gang_id != hero2.gang_id)
            return 1;
        if (hero1.union_job > hero2.union_job)
            return -1;
        else if (hero1.union_job < hero2.union_job)
            return 1;
        if (hero1.prestige > hero2.prestige)
            return -1;
        else if (hero1.prestige < hero2.prestige)
            return 1;
        else
            return 0;
    }
}
