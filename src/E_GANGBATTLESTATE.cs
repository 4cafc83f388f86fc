/// <summary>
/// GangSystemManager.BattleState as SceneControl names it; the values are ENUM_BATTLE_STATE's.
/// </summary>
public class E_GANGBATTLESTATE
{
    public const ENUM_BATTLE_STATE ENUM_GANGBATTLESTATE_NONE = ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_NONE;
}
