/// <summary>
/// Action of a help entry: the ReqParam3 column of the Help table, from 1.
/// </summary>
public enum HelpActionType
{
    LoadLevel = 1,
    OpenUI = 2,
    GangBattle = 3,
    DailyMission = 4,
    GoBattle = 5,
    BuyForce = 6,
    GoNPC = 7
}
