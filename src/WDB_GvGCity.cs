/// <summary>
/// 城市配置表
/// </summary>
public class WDB_GvGCity
{
    public static readonly int ID; // 城市ID
    public static readonly int city; // 城市名称
    public static readonly int icon; // 城市图标
    public static readonly int scale; // 比例
    public static readonly int pos; // 坐标
    public static readonly int income; // 收入
    public static readonly int money;// 金币
    public static readonly int honor; // 荣誉
    public static readonly int silver;// 银币

    /// <summary>
    /// Looks up the nine columns of CDataMgr.GvgCity once, on first use of the class; if the table
    /// is null then, each field keeps 0.
    /// </summary>
    static WDB_GvGCity()
    {
        WDBData Data = CDataMgr.GvgCity;
        if (null != Data)
        {
            // Each field reads the column with exactly its own name, so a new column needs both a
            // matching field and a lookup here, because readonly statics can be set through out
            // only inside this constructor.
            Data.GetFieldByName("ID", out ID);
            Data.GetFieldByName("city", out city);
            Data.GetFieldByName("icon", out icon);
            Data.GetFieldByName("scale", out scale);
            Data.GetFieldByName("pos", out pos);
            Data.GetFieldByName("income", out income);
            Data.GetFieldByName("money", out money);
            Data.GetFieldByName("honor", out honor);
            Data.GetFieldByName("silver", out silver);
        }
    }
}
