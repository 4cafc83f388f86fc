/// <summary>
/// Caches the field numbers of the table exposed as CDataMgr.MagicBox in ten static read-only ints,
/// set once by the static constructor. Each field reads the column with its own name. When
/// CDataMgr.MagicBox is null on first access, no lookup runs and all ten stay 0.
/// </summary>
public class WDB_Gods_EBox
{
    public static readonly int ID;
    public static readonly int Name;
    public static readonly int Kind;
    public static readonly int Output;
    public static readonly int Evalue;
    public static readonly int Erare;
    public static readonly int ErareLevel;
    public static readonly int Element;
    public static readonly int Times;
    public static readonly int Cost;

    static WDB_Gods_EBox()
    {
        WDBData Data = CDataMgr.MagicBox;
        if (null != Data)
        {
            Data.GetFieldByName("ID", out ID);
            Data.GetFieldByName("Name", out Name);
            Data.GetFieldByName("Kind", out Kind);
            Data.GetFieldByName("Output", out Output);
            Data.GetFieldByName("Evalue", out Evalue);
            Data.GetFieldByName("Erare", out Erare);
            Data.GetFieldByName("ErareLevel", out ErareLevel);
            Data.GetFieldByName("Element", out Element);
            Data.GetFieldByName("Times", out Times);
            Data.GetFieldByName("Cost", out Cost);
        }
    }
}
