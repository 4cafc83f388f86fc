/// <summary>
/// Action states compared with ActionControl.CurrStatus; the values are EPlayerAction's.
/// </summary>
public enum E_ACT_TYPE
{
    E_AT_STAND = EPlayerAction.E_STAND,
    E_AT_DEATH = EPlayerAction.E_DEATH
}
