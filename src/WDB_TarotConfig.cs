/// <summary>
/// The tarot table, keyed by the number of the card being opened today: its Expend (0 opens it
/// free) and ExpendStr, the confirmation shown before a paid open.
/// </summary>
public class WDB_TarotConfig
{
    private static readonly int Expend;
    private static readonly int ExpendStr;

    static WDB_TarotConfig()
    {
        WDBData tabData = CDataMgr.TarotConfig;
        if (tabData == null)
            return;
        tabData.GetFieldByName("Expend", out Expend);
        tabData.GetFieldByName("ExpendStr", out ExpendStr);
    }

    /// <summary>
    /// False for a card number without a row.
    /// </summary>
    public static bool ShouldCostMoeny(int openCount)
    {
        WDBData tabData = CDataMgr.TarotConfig;
        return tabData != null && tabData.GetData<int>(openCount, Expend) > 0;
    }

    public static string GetExpendStr(int openCount)
    {
        WDBData tabData = CDataMgr.TarotConfig;
        if (tabData == null)
            return string.Empty;
        string text = tabData.GetData<string>(openCount, ExpendStr);
        return text == null ? string.Empty : string.Format(text, tabData.GetData<int>(openCount, Expend));
    }
}
