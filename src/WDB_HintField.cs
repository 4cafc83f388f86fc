/// <summary>
/// 引导提示
/// </summary>
public class WDB_HintField
{
    public static readonly int Id;
    public static readonly int Desc;

    static WDB_HintField()
    {
        WDBData Data = CDataMgr.Hint;
        if (null != Data)
        {
            Data.GetFieldByName("ID", out Id);
            // Desc reads the column 'Dec'; if CDataMgr.Hint is null on first use, both fields stay
            // 0.
            Data.GetFieldByName("Dec", out Desc);
        }
    }
}
