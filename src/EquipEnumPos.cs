/// <summary>
/// How an equipment is laid: worn, or shown as worn on the bottom (first) cell.
/// </summary>
public enum EquipEnumPos
{
    EquipEnumPos_Equip,
    EquipEnumPos_LAYINBOTTOM,
}
