/// <summary>
/// Looks up, once, the field numbers of the table in CDataMgr.GodWeapon and keeps them in static
/// read-only ints. Several names differ from the columns they read: GWEffect reads 'GodsEffect',
/// GWAnimation reads 'Prefab' and DefaultAttrNum reads 'AttrNum7'. If the table is null on first
/// use, all eight fields stay 0.
/// </summary>
public class WDB_GodWeapon
{
    public static readonly int ID;
    public static readonly int Name;
    public static readonly int Height;
    public static readonly int GWEffect;
    public static readonly int GWAnimation;// 动画资源
    public static readonly int Desc;
    public static readonly int HoleNum;
    public static readonly int DefaultAttrNum;

    static WDB_GodWeapon()
    {
        WDBData Data = CDataMgr.GodWeapon;
        if (null != Data)
        {
            Data.GetFieldByName("ID", out ID);
            Data.GetFieldByName("Name", out Name);
            Data.GetFieldByName("Height", out Height);
            Data.GetFieldByName("GodsEffect", out GWEffect);
            Data.GetFieldByName("Desc", out Desc);
            Data.GetFieldByName("Prefab", out GWAnimation);
            Data.GetFieldByName("HoleNum", out HoleNum);
            Data.GetFieldByName("AttrNum7", out DefaultAttrNum);
        }
    }
}
