/// <summary>
/// Circle effects started and ended by the left activity messages; the values are CircleType's.
/// </summary>
public enum ELeftActivityShow
{
    ELeftActLevelAward = CircleType.CT_LevelAward,
    ELeftActSevenDay = CircleType.CT_SevenDayAward
}
