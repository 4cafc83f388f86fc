/// <summary>
/// The wing virtue table, keyed by virtue id: attribute t of the virtue for occupation o is the
/// buff id in the column "Attr{t}_{o}".
/// </summary>
public class WDB_WingVirtue
{
    /// <summary>
    /// 0 when the virtue or the column is missing.
    /// </summary>
    public static int GetVirtueAttr(int virtueId, int occupation, int type)
    {
        WDBData tabData = CDataMgr.WingVirtue;
        if (tabData == null)
            return 0;
        return tabData.GetData<int>(virtueId, string.Format("Attr{0:d}_{1:d}", type, occupation));
    }
}
