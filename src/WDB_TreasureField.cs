/// <summary>
/// Column indices for the treasure tables, read from the header of CDataMgr.Treasure; the
/// TreasureNew table has the same columns in the same order.
/// </summary>
public class WDB_TreasureField
{
    public static readonly int Icon1;
    public static readonly int Icon2;
    public static readonly int Typename;
    public static readonly int Typename1;
    public static readonly int miaoshu;
    public static readonly int Add_a;
    public static readonly int Add_b;
    public static readonly int Add_c;
    public static readonly int Add_d;

    static WDB_TreasureField()
    {
        WDBData Data = CDataMgr.Treasure;
        if (null != Data)
        {
            Data.GetFieldByName("Icon1", out Icon1);
            Data.GetFieldByName("Icon2", out Icon2);
            Data.GetFieldByName("Typename", out Typename);
            Data.GetFieldByName("Typename1", out Typename1);
            Data.GetFieldByName("miaoshu", out miaoshu);
            Data.GetFieldByName("Add_a", out Add_a);
            Data.GetFieldByName("Add_b", out Add_b);
            Data.GetFieldByName("Add_c", out Add_c);
            Data.GetFieldByName("Add_d", out Add_d);
        }
    }
}
