/// <summary>
/// KingSystemManager.BattleState as SceneControl names it; the values are ENUM_BATTLE_STATE's.
/// </summary>
public class KINGBATTLESTATE
{
    public const ENUM_BATTLE_STATE ENUM_KINGBATTLESTATE_NONE = ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_NONE;
}
