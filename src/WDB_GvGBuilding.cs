/// <summary>
/// 建筑表里其它表
/// </summary>
public class WDB_GvGBuilding
{
    public static readonly int Level; // 等级
    public static readonly int casernOre; // 兵营矿石需求
    public static readonly int casernFood; // 兵营食物需求
    public static readonly int casernServiceFood; // 兵营后勤食物需求
    public static readonly int soldierFood;// 士兵食物需求
    public static readonly int dockOre;// 船坞矿石需求
    public static readonly int dockFood; // 船坞食物需求
    public static readonly int dockServiceOre;// 船坞后勤矿石需求
    public static readonly int boatOre;// 战船矿石需求

    /// <summary>
    /// Static constructor, run once before first use; a null CDataMgr.GvgBuilding leaves all nine
    /// fields at 0.
    /// </summary>
    static WDB_GvGBuilding()
    {
        WDBData Data = CDataMgr.GvgBuilding;
        if (null != Data)
        {
            Data.GetFieldByName("Level", out Level);
            // Every lookup except 'Level' uses a lower-case column name, and several differ from
            // the C# names: casernServiceFood reads 'servicefood', soldierFood reads 'soidierfood'
            // and dockServiceOre reads 'serviceore'. Renaming a field doesn't change which column
            // it reads.
            Data.GetFieldByName("casernore", out casernOre);
            Data.GetFieldByName("casernfood", out casernFood);
            Data.GetFieldByName("servicefood", out casernServiceFood);
            Data.GetFieldByName("soidierfood", out soldierFood);
            Data.GetFieldByName("dockore", out dockOre);
            Data.GetFieldByName("dockfood", out dockFood);
            Data.GetFieldByName("serviceore", out dockServiceOre);
            Data.GetFieldByName("boatore", out boatOre);
        }
    }
}
