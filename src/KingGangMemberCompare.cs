/*
 * Orders gang roles by level, highest first. Equal levels compare as 0, and items other than
 * PBKingGangRole make the cast throw.
 */
using net_protocol;
using System;
using System.Collections;

public class KingGangMemberCompare : IComparer
{

    public KingGangMemberCompare()
    {
    }

    public int Compare(Object x, Object y)
    {
        PBKingGangRole hero1, hero2;
        hero1 = (PBKingGangRole)x;
        hero2 = (PBKingGangRole)y;
        if (hero1.level > hero2.level)
            return -1;
        else if (hero1.level < hero2.level)
            return 1;
        else
            return 0;
    }
}
