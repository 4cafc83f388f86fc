/// <summary>
/// How the player entered a gang or king battle (GangBaseSystem.EnterGangBattleType).
/// </summary>
public enum ENUM_ENTERGANGBATTLE
{
    ENUM_ENTERGANGBATTLE_NONE = 0,
    ENUM_ENTERGANGBATTLE_NORMAL = 1,
    ENUM_ENTERGANGBATTLE_PVP = 2,
    ENUM_ENTERGANGBATTLE_CITY = 3
}
