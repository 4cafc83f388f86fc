/// <summary>
/// The skill cost table, keyed by skill level. A skill names its money and honour formula by
/// index; formula n is the column "Money{n}" or "Honor{n}".
/// </summary>
public class WDB_CostTableField
{
    /// <summary>
    /// -1 (a column no row has) when the table or the header is missing.
    /// </summary>
    public static int MoneyField(int index)
    {
        return FindField(string.Format("Money{0:d}", index));
    }

    public static int HonorField(int index)
    {
        return FindField(string.Format("Honor{0:d}", index));
    }

    private static int FindField(string header)
    {
        WDBData tabData = CDataMgr.Cost;
        int column;
        if (tabData == null || !tabData.GetFieldByName(header, out column))
            return -1;
        return column;
    }
}
