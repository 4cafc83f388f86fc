/// <summary>
/// Bit flags of table columns (text priority, professions, places).
/// </summary>
public class GemFormula
{
    public static int Bit(int index)
    {
        return 1 << index;
    }

    /// <summary>
    /// The bits of flag that value has set; 0 when none.
    /// </summary>
    public static int CheckBitFlag(int flag, int value)
    {
        return flag & value;
    }
}
