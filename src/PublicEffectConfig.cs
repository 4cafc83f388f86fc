/// <summary>
/// Column indices for the public effect table, resolved by header name in the static constructor.
/// </summary>
public class PublicEffectConfig
{
    public static readonly int Param;

    static PublicEffectConfig()
    {
        WDBData tabData = CDataMgr.PublicEffects;
        if (tabData == null)
        {
            return;
        }
        tabData.GetFieldByName("Param", out Param);
    }
}
