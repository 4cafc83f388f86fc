/// <summary>
/// Move_Type values of the bullets table that aim at a target; the values are EBulletMoveType's
/// (CHASE picks a random target, HOMING follows the given one).
/// </summary>
public enum BulletMoveType
{
    CHASE = EBulletMoveType.E_RANDOM_TARGET,
    HOMING = EBulletMoveType.E_TARGET
}
