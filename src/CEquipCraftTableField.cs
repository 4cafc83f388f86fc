/// <summary>
/// Column indices for the equipment craft table. Material slot i reads the headers
/// "MaterialIndex{i+1}" (item id) and "MaterialCount{i+1}" (count needed).
/// </summary>
public class CEquipCraftTableField
{
    public static readonly int ID;
    public static readonly int EquipItem;
    public static readonly int Success;
    public static readonly int[] MaterialIndex = new int[CEquipCraftTableConst.MAX_MATERIAL_COUNT];
    public static readonly int[] MaterialCount = new int[CEquipCraftTableConst.MAX_MATERIAL_COUNT];

    static CEquipCraftTableField()
    {
        WDBData tabData = CDataMgr.EquipCraft;
        if (tabData == null)
            return;
        tabData.GetFieldByName("ID", out ID);
        tabData.GetFieldByName("EquipItem", out EquipItem);
        tabData.GetFieldByName("Success", out Success);
        for (int i = 0; i < CEquipCraftTableConst.MAX_MATERIAL_COUNT; ++i)
        {
            tabData.GetFieldByName(string.Format("MaterialIndex{0:d}", i + 1), out MaterialIndex[i]);
            tabData.GetFieldByName(string.Format("MaterialCount{0:d}", i + 1), out MaterialCount[i]);
        }
    }
}
