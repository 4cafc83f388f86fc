/// <summary>
/// Column indices for the god power table. Effect slot i reads the header "Effect{i+1}" (a public
/// effect id, -1 for none) and "EffectParam{i+1}_1" / "EffectParam{i+1}_2" (base value and gain
/// per level).
/// </summary>
public class CGodPowerTableField
{
    public static readonly int MAX_EFFECT = 4;
    public static readonly int ID;
    public static readonly int Name;
    public static readonly int Exp;
    public static readonly int EffectName;
    public static readonly int ColorSeqID;
    public static readonly int Speed;
    public static readonly int[] Effect = new int[MAX_EFFECT];
    public static readonly int[,] EffectParam = new int[MAX_EFFECT, 2];

    static CGodPowerTableField()
    {
        WDBData tabData = CDataMgr.GodPower;
        if (tabData == null)
            return;
        tabData.GetFieldByName("ID", out ID);
        tabData.GetFieldByName("Name", out Name);
        tabData.GetFieldByName("Exp", out Exp);
        tabData.GetFieldByName("EffectName", out EffectName);
        tabData.GetFieldByName("ColorSeqID", out ColorSeqID);
        tabData.GetFieldByName("Speed", out Speed);
        for (int i = 0; i < MAX_EFFECT; ++i)
        {
            tabData.GetFieldByName(string.Format("Effect{0:d}", i + 1), out Effect[i]);
            tabData.GetFieldByName(string.Format("EffectParam{0:d}_1", i + 1), out EffectParam[i, 0]);
            tabData.GetFieldByName(string.Format("EffectParam{0:d}_2", i + 1), out EffectParam[i, 1]);
        }
    }
}
