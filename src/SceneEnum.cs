/// <summary>
/// Names for the action states ActionControl.CurrStatus holds (see EPlayerAction).
/// </summary>
public class SceneEnum
{
    public class actor_status
    {
        public const int Walk = EPlayerAction.E_WALK;
        public const int Run = EPlayerAction.E_RUN;
        public const int Skill = EPlayerAction.E_SKILL;
        /// <summary>
        /// Knocked back on the ground.
        /// </summary>
        public const int Hit = EPlayerAction.E_UNDER_ATTACK;
        /// <summary>
        /// Knocked into the air.
        /// </summary>
        public const int ReverseAttack = EPlayerAction.E_ATTACK_FLY;
        public const int DeadUnderAttack = EPlayerAction.E_ATTACK_FLY;
        public const int Dead = EPlayerAction.E_DEATH;
        public const int DeadStop = EPlayerAction.E_DEATH;
        /// <summary>
        /// The pause between two pulses of a pulsed move.
        /// </summary>
        public const int Leap = EPlayerAction.E_INTERMISSION;
    }
}
