/// <summary>
/// 造兵船配置表
/// </summary>
public class WDB_GvGPrice
{
    public static readonly int ID; // 造兵船ID
    public static readonly int soldierPrice; // 士兵花费
    public static readonly int boatPrice;// 战船花费
    public static readonly int casern; // 兵营最高数量
    public static readonly int dock;// 船坞最高数量

    static WDB_GvGPrice()
    {
        WDBData Data = CDataMgr.GvgPrice;

        if (null != Data)
        {
            Data.GetFieldByName("ID", out ID);
            Data.GetFieldByName("soidierprice", out soldierPrice);
            Data.GetFieldByName("boatprice", out boatPrice);
            Data.GetFieldByName("casern", out casern);
            Data.GetFieldByName("dock", out dock);
        }
    }
}
