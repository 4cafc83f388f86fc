/// <summary>
/// 韩国商店表
/// </summary>
public class WDB_KoreanShopField
{
    public static readonly int ID; // ID
    public static readonly int Name; // 名字
    public static readonly int StackSum; // 当前商店的货物总数
    public static readonly int ShopType; // 当前商店的类型
    public static readonly int VIPLv; // 当前商店对应的VIP等级
    public static readonly int RoleLv; // 当前商店对应的玩家等级需求
    public static readonly int CostType; // 货币类型
    public static readonly int ItemID; // 道具ID
    public static readonly int Expend; // 价格
    public static readonly int Icon; // 图标

    /// <summary>
    /// Reads the CDataMgr.ShopHG table, which is separate from the ShopHG column of
    /// WDB_ItemFunction; runs once on first use and leaves all ten fields at 0 if the table is
    /// null.
    /// </summary>
    static WDB_KoreanShopField()
    {
        WDBData Data = CDataMgr.ShopHG;
        if (null != Data)
        {
            Data.GetFieldByName("ID", out ID);
            Data.GetFieldByName("Name", out Name);
            Data.GetFieldByName("StackSum", out StackSum);
            // ShopType and VIPLv read the columns 'shopType' and 'vipLv'; every other field uses
            // its own name.
            Data.GetFieldByName("shopType", out ShopType);
            Data.GetFieldByName("vipLv", out VIPLv);
            Data.GetFieldByName("RoleLv", out RoleLv);
            Data.GetFieldByName("CostType", out CostType);
            Data.GetFieldByName("ItemID", out ItemID);
            Data.GetFieldByName("Expend", out Expend);
            Data.GetFieldByName("Icon", out Icon);
        }
    }
}
