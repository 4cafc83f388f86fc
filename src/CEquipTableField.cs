/// <summary>
/// Column indices for the equipment table. MAX_EFFECT is the number of effects an equipment can
/// carry.
/// </summary>
public class CEquipTableField
{
    public static readonly int MAX_EFFECT = 4;
    public static readonly int PartID;

    static CEquipTableField()
    {
        WDBData tabData = CDataMgr.Equip;
        if (tabData == null)
            return;
        tabData.GetFieldByName("PartID", out PartID);
    }
}
