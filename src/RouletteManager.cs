/*
 * Holds the roulette score and the level award list; UpdateAwardStatus sets status 2 on every
 * award of the given level and does nothing if the list is unset.
 */
using System.Collections.Generic;
using net_protocol;

public class RouletteManager
{
    public int MyScore;
    public List<S2CRouletteLevelAwards> awardList;

    public void UpdateAwardStatus(int level)
    {
        if (awardList == null)
            return;
        foreach (S2CRouletteLevelAwards award in awardList)
        {
            if (award.level == level)
                award.status = 2;
        }
    }
}
