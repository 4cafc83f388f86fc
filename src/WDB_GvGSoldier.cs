/// <summary>
/// 士兵配置表
/// </summary>
public class WDB_GvGSoldier
{
    public static readonly int ID; // 士兵ID
    public static readonly int soldier; // 士兵名称
    public static readonly int icon;// 士兵图标
    public static readonly int morale;// 士兵士气
    public static readonly int addMorale;// 士兵士气增加上限

    /// <summary>
    /// Runs once when the class is first used; if CDataMgr.GvgSoldier is null then, all five fields
    /// keep 0.
    /// </summary>
    static WDB_GvGSoldier()
    {
        WDBData Data = CDataMgr.GvgSoldier;

        if (null != Data)
        {
            Data.GetFieldByName("ID", out ID);
            // soldier reads the column 'soidier' and addMorale reads 'addmorale'; the others match
            // their own names.
            Data.GetFieldByName("soidier", out soldier);
            Data.GetFieldByName("icon", out icon);
            Data.GetFieldByName("morale", out morale);
            Data.GetFieldByName("addmorale", out addMorale);
        }
    }
}
