/// <summary>
/// Column indices for the convoy people table.
/// </summary>
public class WDB_ConvoyPeopleField
{
    public static readonly int life;
    public static readonly int FightTime;

    static WDB_ConvoyPeopleField()
    {
        WDBData tabData = CDataMgr.ConvoyPeople;
        if (tabData == null)
            return;
        tabData.GetFieldByName("life", out life);
        tabData.GetFieldByName("FightTime", out FightTime);
    }
}
