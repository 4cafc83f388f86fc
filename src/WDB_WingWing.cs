using System.Globalization;
using UnityEngine;

/// <summary>
/// The wing table, keyed by wing level: its name, the virtue level that activates it, its
/// attribute text and bonus (AttrNum, in 1/10000), the effect clip of each wing effect (a column
/// named after the WingEffectType) and the offset of the wing on each occupation's body per action
/// (a column "{action}Offset{occupation}" holding "x,y").
/// </summary>
public class WDB_WingWing
{
    public static readonly int ID;
    public static readonly int WingName;
    public static readonly int ActLevel;
    private static readonly int Attr;
    private static readonly int AttrNum;

    static WDB_WingWing()
    {
        WDBData tabData = CDataMgr.WingWing;
        if (tabData == null)
            return;
        tabData.GetFieldByName("ID", out ID);
        tabData.GetFieldByName("WingName", out WingName);
        tabData.GetFieldByName("ActLevel", out ActLevel);
        tabData.GetFieldByName("Attr", out Attr);
        tabData.GetFieldByName("AttrNum", out AttrNum);
    }

    /// <summary>
    /// Empty for a level without a row.
    /// </summary>
    public static string GetWingAttr(int level)
    {
        WDBData tabData = CDataMgr.WingWing;
        string text = tabData == null ? null : tabData.GetData<string>(level, Attr);
        return text == null ? string.Empty : text;
    }

    public static int GetWingAttrNum(int level)
    {
        WDBData tabData = CDataMgr.WingWing;
        if (tabData == null)
            return 0;
        return tabData.GetData<int>(level, AttrNum);
    }

    public static string GetWingEffect(int level, WingEffectType type)
    {
        WDBData tabData = CDataMgr.WingWing;
        string clip = tabData == null ? null : tabData.GetData<string>(level, type.ToString());
        return clip == null ? string.Empty : clip;
    }

    /// <summary>
    /// Vector2.zero when the level or the column is missing.
    /// </summary>
    public static Vector2 GetWingOffset(int occupation, int level, WingActionState state)
    {
        WDBData tabData = CDataMgr.WingWing;
        string text = tabData == null ? null : tabData.GetData<string>(level, string.Format("{0}Offset{1:d}", state, occupation));
        if (string.IsNullOrEmpty(text))
            return Vector2.zero;
        string[] xy = text.Split(',');
        return new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
    }
}
