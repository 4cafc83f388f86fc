/// <summary>
/// Action states compared with ActionControl.CurrStatus: the EPlayerAction values under the names
/// SkillControl uses (hurt, knocked down, dead, resting in the intermission pose).
/// </summary>
public class ActionEnum
{
    public const int E_HURTING = EPlayerAction.E_UNDER_ATTACK;
    public const int E_FALL = EPlayerAction.E_ATTACK_FLY;
    public const int E_DEATH = EPlayerAction.E_DEATH;
    public const int E_SITDOWN = EPlayerAction.E_INTERMISSION;
}
