/*
 * Orders union bids by amount, largest first. Equal amounts compare as 0, so ArrayList.Sort may
 * leave those in any order.
 */
using net_protocol;
using System;
using System.Collections;

public class KingBidCompare : IComparer
{

    public KingBidCompare()
    {
    }

    public  int Compare(Object x, Object y)
    {
       
        PBUnionBid hero1,hero2;
        hero1 = (PBUnionBid)x;
        hero2 = (PBUnionBid)y;
        if (hero1.amount > hero2.amount)
            return -1;
        else if (hero1.amount < hero2.amount)
            return 1;
        else
            return 0;
    }

}
