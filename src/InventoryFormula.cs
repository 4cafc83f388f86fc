/// <summary>
/// An item's slot packs its bag and its place in that bag: slot = (bag &lt;&lt; 16) | place.
/// The invalid slot -1 gives bag -1.
/// </summary>
public class InventoryFormula
{
    public const int MainBag = 0;
    public const int GemBag = 1;
    public const int RuneBag = 2;
    public const int AngelBag = 3;
    public const int PetBag = 4;
    public const int StoneBag = 6;
    public const int EquipBag = 8;
    /// <summary>
    /// The equipment of the fairy with bag id n is bag SpriteEquipBag + n (16 to 23).
    /// </summary>
    public const int SpriteEquipBag = 16;
    public const int SpriteEquipBagCount = 8;

    public static int GetBag(int slot)
    {
        return slot >> 16;
    }

    public static int GetBagSlot(int slot)
    {
        return slot & 0xFFFF;
    }
}
