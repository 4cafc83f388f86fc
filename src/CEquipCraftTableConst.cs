/// <summary>
/// Number of material columns of the equip craft table (CEquipCraftTableField.MaterialIndex and
/// MaterialCount).
/// </summary>
public class CEquipCraftTableConst
{
    public const int MAX_MATERIAL_COUNT = 4;
}
