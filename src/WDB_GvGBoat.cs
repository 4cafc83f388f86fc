/// <summary>
/// 战船配置表
/// </summary>
public class WDB_GvGBoat
{
    public static readonly int ID; // 战船ID
    public static readonly int boat; // 战船名称
    public static readonly int icon;// 战船图标
    public static readonly int load;// 战船源材料
    public static readonly int addLoad;
    public static readonly int speed;// 战船出巡速度
    public static readonly int addSpeed;

    /// <summary>
    /// Runs once on first access; if CDataMgr.GvgBoat is null then, all seven fields stay 0.
    /// </summary>
    static WDB_GvGBoat()
    {
        WDBData Data = CDataMgr.GvgBoat;

        if (null != Data)
        {
            Data.GetFieldByName("ID", out ID);
            Data.GetFieldByName("boat", out boat);
            Data.GetFieldByName("icon", out icon);
            Data.GetFieldByName("load", out load);
            // addLoad and addSpeed read the lower-case columns 'addload' and 'addspeed'; the other
            // fields use their own names.
            Data.GetFieldByName("addload", out addLoad);
            Data.GetFieldByName("speed", out speed);
            Data.GetFieldByName("addspeed", out addSpeed);
        }
    }
}
