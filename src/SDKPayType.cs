/// <summary>
/// The lkPayType number of the platform XML. The pay types without a name here (0, and 2, the
/// parser's default) download no product list.
/// </summary>
public enum SDKPayType
{
    SDK_PAY_Type_Mi = 1,
    SDK_PAY_Type_Apple = 3,
}
