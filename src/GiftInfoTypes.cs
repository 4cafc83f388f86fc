/// <summary>
/// Names the kind of gift or rule information a panel shows.
/// </summary>
public enum GiftInfoTypes
{
    DoubleBigGiftBag,
    PVPStrideRule,
    WingRule
}
