/// <summary>
/// Where a rune is shown: nowhere with buttons, in the rune bag or laid into the weapon.
/// </summary>
public enum EnumRune_ToolTip
{
    EnmRune_ToolTip_None,
    EnmRune_ToolTip_Bag,
    EnmRune_ToolTip_Equip,
}
