/// <summary>
/// Award kinds as the quest and help tables and the server give them, from 1.
/// </summary>
public enum AwardType
{
    AT_EXP = 1,
    AT_Money = 2,
    AT_Item = 3,
    AT_Honour = 4,
    AT_StarStone = 5,
    AT_Flower = 6,
    AT_RouletteScore = 7
}
