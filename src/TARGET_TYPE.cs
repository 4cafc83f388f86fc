/// <summary>
/// The Target of the unit that fired a bullet (its AttackControl.Target), which names the side it attacks:
/// SELF is a unit of the players' side (it attacks the enemies, 2), FRIEND a monster (it attacks the
/// players' side, 1); the values are ETargetType's.
/// </summary>
public enum TARGET_TYPE
{
    SELF = ETargetType.E_ENEMY,
    FRIEND = ETargetType.E_FRIEND
}
