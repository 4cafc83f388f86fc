/// <summary>
/// Column indices for the rank order table (CDataMgr.RankOrder).
/// </summary>
public class PlayerRankType
{
    public static readonly int Type;
    public static readonly int Name;

    static PlayerRankType()
    {
        WDBData Data = CDataMgr.RankOrder;
        if (null != Data)
        {
            Data.GetFieldByName("Type", out Type);
            Data.GetFieldByName("Name", out Name);
        }
    }
}
