/// <summary>
/// Column indices for the player title table (CDataMgr.PlayerTitle). PlayerTitle.cs holds the
/// title model and its comparer.
/// </summary>
public class PlayerTitle
{
    public static readonly int Type;
    public static readonly int Name;

    static PlayerTitle()
    {
        WDBData Data = CDataMgr.PlayerTitle;
        if (null != Data)
        {
            Data.GetFieldByName("Type", out Type);
            Data.GetFieldByName("Name", out Name);
        }
    }
}
