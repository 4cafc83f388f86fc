/// <summary>
/// Kinds of damage number. Each value indexes DamageEffect.Colors, and green gets a plus sign.
/// </summary>
public enum E_DamageColorTP
{
    E_DefaultColor,
    E_RedColor,
    E_GreenColor,
    E_FlameColor,
    E_IceColor,
    E_DarkColor,
    E_ThunderColor,
    E_OtherColor
}
