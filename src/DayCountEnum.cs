/// <summary>
/// Day counter types as the server sends them (S2CDayCount), from 1.
/// </summary>
public enum DayCountEnum
{
    DC_SLOT_MACHINE = 1,
    DC_ROULETTE_FREE_PLAY = 2,
    DC_ROULEETE_PLAY_COUNT = 3,
    DC_DAILY_QUEST = 4,
    DC_DAILY_QUEST_COUNT = 5,
    DC_CONVOY_COUNT = 6,
    DC_WREST_COUNT = 7,
    DC_PVP_COUNT_BUY = 8,
    FLOWER_PER_DAY_GET = 9,
    FLOWER_PER_DAY_PRESENT = 10,
    GODPOWER_ENABLE_NPC = 11,
    WING_LIGHT_LESS_TIME = 12,
    WING_LIGHT_ALREADY_BUY_TIME = 13
}
