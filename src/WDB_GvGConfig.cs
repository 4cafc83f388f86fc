/// <summary>
/// Holds the field numbers of the GvG settings table in CDataMgr.GvGConfig, one static read-only
/// int per column, set once by the static constructor before any of them is first read. Each field
/// reads the column that carries its exact name, so the C# names and the table headers must stay in
/// step. If the table is null at that moment, all twenty-five fields stay 0 and are not looked up
/// again.
/// </summary>
public class WDB_GvGConfig
{
    public static readonly int ID;
    public static readonly int JoinLevel;// 加入GVG等级限制
    public static readonly int FoundLevel;// 创建公会等级限制
    public static readonly int FoundCost;// 创建公会花费
    public static readonly int Member;// 公会成员上限
    public static readonly int MaxAsk;// 公会请求加入的上限
    public static readonly int StoneCost;
    public static readonly int FoodCost;
    public static readonly int SCost;// 石化对抗胜利奖励
    public static readonly int VipSCost;// 石化对抗胜利奖励
    public static readonly int FCost;// 鬼师对抗失败奖励
    /// <summary>
    /// Profit1 to Profit3 are three separate columns, each with its own lookup.
    /// </summary>
    public static readonly int Profit1;// 城主收益
    public static readonly int Profit2;
    public static readonly int Profit3;
    public static readonly int PetPrice;
    public static readonly int MaxFight;
    public static readonly int IconWater;// 龙王池界面图标
    /// <summary>
    /// ScaleWater and ScaleMonster are columns of their own, separate from IconWater and
    /// IconMonster.
    /// </summary>
    public static readonly int ScaleWater;
    public static readonly int IconMonster;// 兽潮界面图标
    public static readonly int ScaleMonster;// 兽潮界面图标尺寸
    public static readonly int Time1;
    public static readonly int BuffLevel;
    public static readonly int BuffCount;
    public static readonly int BuffScene;
    public static readonly int BuffScene1;

    /// <summary>
    /// Because the lookups are never retried, CDataMgr.GvGConfig must be loaded before any code
    /// reads a member of this class; an earlier read fixes every field at 0.
    /// </summary>
    static WDB_GvGConfig()
    {
        WDBData Data = CDataMgr.GvGConfig;
        if (null != Data)
        {
            Data.GetFieldByName("ID", out ID);
            Data.GetFieldByName("JoinLevel", out JoinLevel);
            Data.GetFieldByName("FoundLevel", out FoundLevel);
            Data.GetFieldByName("FoundCost", out FoundCost);
            Data.GetFieldByName("Member", out Member);
            Data.GetFieldByName("MaxAsk", out MaxAsk);
            Data.GetFieldByName("StoneCost", out StoneCost);
            Data.GetFieldByName("FoodCost", out FoodCost);
            Data.GetFieldByName("SCost", out SCost);
            Data.GetFieldByName("VipSCost", out VipSCost);
            Data.GetFieldByName("FCost", out FCost);
            Data.GetFieldByName("Profit1", out Profit1);
            Data.GetFieldByName("Profit2", out Profit2);
            Data.GetFieldByName("Profit3", out Profit3);
            Data.GetFieldByName("PetPrice", out PetPrice);
            Data.GetFieldByName("MaxFight", out MaxFight);
            Data.GetFieldByName("IconWater", out IconWater);
            Data.GetFieldByName("ScaleWater", out ScaleWater);
            Data.GetFieldByName("IconMonster", out IconMonster);
            Data.GetFieldByName("ScaleMonster", out ScaleMonster);
            Data.GetFieldByName("Time1", out Time1);
            Data.GetFieldByName("BuffLevel", out BuffLevel);
            Data.GetFieldByName("BuffCount", out BuffCount);
            // BuffScene and BuffScene1 are distinct columns and are looked up separately.
            Data.GetFieldByName("BuffScene", out BuffScene);
            Data.GetFieldByName("BuffScene1", out BuffScene1);
        }
    }
}
