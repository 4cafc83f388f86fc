/// <summary>
/// 猎魔天试炼消耗数据表
/// </summary>
public class WDB_KnightTageUseField
{
    public static readonly int Id;
    public static readonly int Renown;
    public static readonly int Money;
    public static readonly int Altar;

    /// <summary>
    /// Runs once on first use; a null CDataMgr.KnightageUse leaves all four fields at 0.
    /// </summary>
    static WDB_KnightTageUseField()
    {
        WDBData Data = CDataMgr.KnightageUse;
        if (null != Data)
        {
            Data.GetFieldByName("ID", out Id);
            Data.GetFieldByName("Renown", out Renown);
            // Money reads the column 'KninhtageMoney', and Id reads 'ID'.
            Data.GetFieldByName("KninhtageMoney", out Money);
            Data.GetFieldByName("Altar", out Altar);
        }
    }
}
