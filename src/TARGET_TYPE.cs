/// <summary>
/// Side of the unit that fired a bullet (its AttackControl.Target): SELF is the players' side,
/// FRIEND the monsters', whose bullets hit the players; the values are ETargetType's.
/// </summary>
public enum TARGET_TYPE
{
    SELF = ETargetType.E_FRIEND,
    FRIEND = ETargetType.E_ENEMY
}
