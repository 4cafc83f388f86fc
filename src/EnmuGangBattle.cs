/// <summary>
/// Gang and king battle states as SceneControl names them; the values are ENUM_BATTLE_STATE's.
/// </summary>
public class EnmuGangBattle
{
    public const ENUM_BATTLE_STATE ST_Battle_None = ENUM_BATTLE_STATE.ENUM_BATTLE_STATE_NONE;
}
