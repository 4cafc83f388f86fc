/// <summary>
/// Four circle kinds with fixed values 0 to 3, in declared order.
/// </summary>
public enum CircleType
{
    CT_BigGift = 0,
    CT_DoubleBigGift = 1,
    CT_LevelAward = 2,
    CT_SevenDayAward = 3
}
