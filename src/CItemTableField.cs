/// <summary>
/// 道具表
/// </summary>
public class CItemTableField
{
    /// <summary>
    /// Each field below holds the number GetFieldByName reports for one column of CDataMgr.Item,
    /// not the content of any row; WDB_KnightField passes such numbers to GetDataByNumber together
    /// with a row index for its own table.
    /// </summary>
    public static readonly int ItemID; // 道具ID
    public static readonly int ItemName; // 道具名字
    public static readonly int ItemDesc; // 道具描述
    public static readonly int Quality; // 品质
    public static readonly int StackSum; // 背包最大可占格子数
    public static readonly int CountLimit; // 玩家个数限制
    public static readonly int DayLife; // 存留天数
    public static readonly int IsSold; // 是否可回收
    public static readonly int IsDesert; // 是否可遗弃
    public static readonly int DropType; // 死亡掉落
    public static readonly int UsableField; // 可使用的功能
    public static readonly int UseLevel; // 佩戴等级
    public static readonly int UseProfession; // 使用职业要求
    public static readonly int UseCD; // 使用冷却时间
    public static readonly int CostType; // 消耗类型
    /// <summary>
    /// Expend and Expend_1 to Expend_3 are four separate columns, each looked up by its exact name.
    /// </summary>
    public static readonly int Expend; // 使用消耗
    public static readonly int Expend_1; // 使用消耗
    public static readonly int Expend_2; // 使用消耗
    public static readonly int Expend_3; // 使用消耗
    /// <summary>
    /// Price and Price_1 likewise read two separate columns.
    /// </summary>
    public static readonly int Price; // 商店商品价格
    public static readonly int Price_1; // 商店商品价格
    public static readonly int Icon; // 图标
    public static readonly int Function; // 功能类型
    public static readonly int Para1; // 功能参数1
    public static readonly int Para2; // 功能参数2
    public static readonly int Para3; // 功能参数3
    public static readonly int Para4; // 功能参数4

    /// <summary>
    /// The runtime runs this once, right before the first read of any field here, so CDataMgr.Item
    /// must already be loaded by then; a later load is not picked up.
    /// </summary>
    static CItemTableField()
    {
        WDBData Data = CDataMgr.Item;
        // With no table, the block is skipped and all twenty-seven fields keep the int default 0.
        if (null != Data)
        {
            // ItemID, ItemName and ItemDesc read the columns 'ID', 'Name' and 'Desc'; every other
            // field reads the column of its own name. Readonly statics can be passed by out only
            // inside this constructor, so a new column needs both a field and a lookup here.
            Data.GetFieldByName("ID", out ItemID);
            Data.GetFieldByName("Name", out ItemName);
            Data.GetFieldByName("Desc", out ItemDesc);
            Data.GetFieldByName("Quality", out Quality);
            Data.GetFieldByName("StackSum", out StackSum);
            Data.GetFieldByName("CountLimit", out CountLimit);
            Data.GetFieldByName("DayLife", out DayLife);
            Data.GetFieldByName("IsSold", out IsSold);
            Data.GetFieldByName("IsDesert", out IsDesert);
            Data.GetFieldByName("DropType", out DropType);
            Data.GetFieldByName("UsableField", out UsableField);
            Data.GetFieldByName("UseLevel", out UseLevel);
            Data.GetFieldByName("UseProfession", out UseProfession);
            Data.GetFieldByName("UseCD", out UseCD);
            Data.GetFieldByName("CostType", out CostType);
            Data.GetFieldByName("Expend", out Expend);
            Data.GetFieldByName("Expend_1", out Expend_1);
            Data.GetFieldByName("Expend_2", out Expend_2);
            Data.GetFieldByName("Expend_3", out Expend_3);
            Data.GetFieldByName("Price", out Price);
            Data.GetFieldByName("Price_1", out Price_1);
            Data.GetFieldByName("Icon", out Icon);
            Data.GetFieldByName("Function", out Function);
            Data.GetFieldByName("Para1", out Para1);
            Data.GetFieldByName("Para2", out Para2);
            Data.GetFieldByName("Para3", out Para3);
            Data.GetFieldByName("Para4", out Para4);
        }
    }
}
