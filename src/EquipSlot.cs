/// <summary>
/// Equip parts: the PartID column of the equip table and the slots of the equip bag.
/// </summary>
public class EquipSlot
{
    public const int WEAPON = 0;
    public const int BODY = 1;
    public const int HEAD = 2;
    public const int NECKLACE = 3;
    public const int RING = 4;
    public const int SHOE = 5;
    public const int MAX = 6;
}
