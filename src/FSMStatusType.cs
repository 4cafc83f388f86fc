/// <summary>
/// Lying-down action states (dead or knocked flying) as BulletControl compares them with CurrStatus.
/// </summary>
public class FSMStatusType
{
    public const int U_Dead = EPlayerAction.E_DEATH;
    public const int U_FipTheBucketDown = EPlayerAction.E_ATTACK_FLY;
}
