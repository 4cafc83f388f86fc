/// <summary>
/// Action states compared with ActionControl.CurrStatus in UnderAttackControl; BeginMove is the
/// entrance move a unit makes while it is being initialised.
/// </summary>
public class ActionStatus
{
    public const int AttackFly = EPlayerAction.E_ATTACK_FLY;
    public const int Death = EPlayerAction.E_DEATH;
    public const int BeginMove = EPlayerAction.E_INIT;
}
