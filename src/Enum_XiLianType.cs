/// <summary>
/// Three values, NORMAL_XILIAN, Enum_XiLian_Equip and Enum_XiLian_Bag, numbered 0 to 2 in order.
/// </summary>
public enum Enum_XiLianType
{
    NORMAL_XILIAN,
    Enum_XiLian_Equip,
    Enum_XiLian_Bag
}
