/// <summary>
/// State of a king battle as the server sends it (S2CKingBattleEnter.status).
/// </summary>
public enum ENUM_BATTLE_STATE
{
    ENUM_BATTLE_STATE_NONE = 0,
    ENUM_BATTLE_STATE_READY = 1,
    ENUM_BATTLE_STATE_FIGHT_COUNTDOWN = 2,
    ENUM_BATTLE_STATE_START = 3,
    ENUM_BATTLE_STATE_BATTLE = 4
}
