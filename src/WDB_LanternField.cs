/// <summary>
/// 灵碑寄愿配置表
/// </summary>
public class WDB_LanternField
{
    public static readonly int ID;
    public static readonly int ItemID; // 道具ID
    public static readonly int AwardDesc; //奖励描述
    public static readonly int ItemRequest;

    /// <summary>
    /// Runs once when the class is first used; each field reads the column of its own name, and all
    /// four stay 0 if CDataMgr.Lantern is null.
    /// </summary>
    static WDB_LanternField()
    {
        WDBData Data = CDataMgr.Lantern;
        if (null != Data)
        {
            Data.GetFieldByName("ID", out ID);
            Data.GetFieldByName("ItemID", out ItemID);
            Data.GetFieldByName("AwardDesc", out AwardDesc);
            Data.GetFieldByName("ItemRequest", out ItemRequest);
        }
    }
}
