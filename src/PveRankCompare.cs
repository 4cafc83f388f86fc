using System.Collections;

/// <summary>
/// Orders the gang PVE ranking: the highest floor first, then the most altar pieces, then the most
/// runs left.
/// </summary>
public class PveRankCompare : IComparer
{
    public PveRankCompare()
    {
    }

    public int Compare(object x, object y)
    {
        CRankPve a = x as CRankPve;
        CRankPve b = y as CRankPve;
        if (a == null || b == null)
        {
            return (a == null ? 1 : 0) - (b == null ? 1 : 0);
        }
        if (a.HighestFloor != b.HighestFloor)
        {
            return b.HighestFloor.CompareTo(a.HighestFloor);
        }
        if (a.AlterPieceSum != b.AlterPieceSum)
        {
            return b.AlterPieceSum.CompareTo(a.AlterPieceSum);
        }
        return b.LeftPveCount.CompareTo(a.LeftPveCount);
    }
}
