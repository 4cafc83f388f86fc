/// <summary>
/// The flower experience table, keyed by role level. For flower gift id n, "Exp{n}" is what the
/// giver gains and "ReceiveExp{n}" what the receiver gains.
/// </summary>
public class WDB_FlowerExp
{
    /// <summary>
    /// 0 when the level, the gift or the table is missing.
    /// </summary>
    public static int GetFlowerExp(int level, int flowerId, bool bGiver)
    {
        WDBData tabData = CDataMgr.FlowerExp;
        if (tabData == null)
            return 0;
        string header = string.Format(bGiver ? "Exp{0:d}" : "ReceiveExp{0:d}", flowerId);
        return tabData.GetData<int>(level, header);
    }
}
