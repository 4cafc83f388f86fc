/*
 * Wraps one PlayerBattleAttr value in a read/write Battle property and adds no logic of its own.
 */
using net_protocol;

public class BattleAttibute
{
    PlayerBattleAttr data;

    public PlayerBattleAttr Battle
    {
        get { return data; }
        set { data = value; }
    }
}
