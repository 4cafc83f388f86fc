/// <summary>
/// 猎魔天试炼效果表
/// </summary>
public class WDB_KnightTageBuffField
{
    public static readonly int Id;
    public static readonly int Desc;
    public static readonly int Type;
    public static readonly int BufferID;
    public static readonly int BaseValue;
    public static readonly int AddValue;
    public static readonly int Icon;
    public static readonly int Name;

    /// <summary>
    /// Runs once on first use; a null CDataMgr.KnightageBuff leaves all eight fields at 0.
    /// </summary>
    static WDB_KnightTageBuffField()
    {
        WDBData Data = CDataMgr.KnightageBuff;
        if (null != Data)
        {
            Data.GetFieldByName("Id", out Id);
            Data.GetFieldByName("Name", out Name);
            Data.GetFieldByName("Desc", out Desc);
            Data.GetFieldByName("Type", out Type);
            // BufferID reads 'Buffer_1', BaseValue reads 'Param_1_1' and AddValue reads
            // 'Param_1_3'; Id reads 'Id' rather than 'ID'.
            Data.GetFieldByName("Buffer_1", out BufferID);
            Data.GetFieldByName("Param_1_1", out BaseValue);
            Data.GetFieldByName("Param_1_3", out AddValue);
            Data.GetFieldByName("Icon", out Icon);
        }
    }
}
