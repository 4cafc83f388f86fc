/// <summary>
/// Column indices for the crystal power table. EffectParam[0, 0] and [0, 1] read the headers
/// "EffectParam1_1" (base bonus) and "EffectParam1_2" (bonus per level), both in 1/10000.
/// </summary>
public class WDB_Enchant_Power
{
    public static readonly int PartID;
    public static readonly int Quality;
    public static readonly int[,] EffectParam = new int[1, 2];

    static WDB_Enchant_Power()
    {
        WDBData tabData = CDataMgr.Enchant_Power;
        if (tabData == null)
            return;
        tabData.GetFieldByName("PartID", out PartID);
        tabData.GetFieldByName("Quality", out Quality);
        for (int i = 0; i < EffectParam.GetLength(0); ++i)
        {
            tabData.GetFieldByName(string.Format("EffectParam{0:d}_1", i + 1), out EffectParam[i, 0]);
            tabData.GetFieldByName(string.Format("EffectParam{0:d}_2", i + 1), out EffectParam[i, 1]);
        }
    }
}
