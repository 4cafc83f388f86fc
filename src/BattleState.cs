/// <summary>
/// Battle states shared by the gang and king battle managers.
/// </summary>
public class BattleState
{
    public const ENUM_BATTLE_STATE None = ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_NONE;
}
