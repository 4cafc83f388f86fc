/// <summary>
/// Subjects of the diamond balance: red diamonds are bought, blue ones are given in the game.
/// 0 is no subject.
/// </summary>
public enum EDiamondTypes
{
    E_DIAMOND_RED = 1,
    E_DIAMOND_BLUE = 2,
}
