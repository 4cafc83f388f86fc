/// <summary>
/// Index of the slot machine reel that rolls now; E_Stop follows the four reels.
/// </summary>
public enum EGroupPos
{
    E_First = 0,
    E_Second = 1,
    E_Third = 2,
    E_Forth = 3,
    E_Stop = 4
}
