/*
 * Holds the current convoy target ID and a battle flag, and looks up life and fight time for a
 * convoy person in the ConvoyPeople table. The parameterless overloads use the stored
 * ConvoyObject, which starts at 0. A missing table row yields 0 instead of throwing.
 */
using UnityEngine;

public class ConvoySystem
{
    private int m_iConvoyObject = 0;
    private bool m_bEnterBattle = false;

    public ConvoySystem()
    {

    }

    public int ConvoyObject
    {
        get { return m_iConvoyObject; }
        set { m_iConvoyObject = value; }
    }

    public bool EnterBattle
    {
        get { return m_bEnterBattle; }
        set { m_bEnterBattle = value; }
    }

    public void Init()
    {
      
    }

    public int GetLife(int peopleID)
    {
        WDBSheetLine line = CDataMgr.ConvoyPeople.GetData(peopleID);
        if (line != null)
            return line.GetData<int>(WDB_ConvoyPeopleField.life);
        else
            return 0;
    }

    public int GetLife()
    {
        return GetLife( m_iConvoyObject);
    }

    public int GetFightTime(int peopleID)
    {
        WDBSheetLine line = CDataMgr.ConvoyPeople.GetData(peopleID);
        if (line != null)
            return line.GetData<int>(WDB_ConvoyPeopleField.FightTime);
        else
            return 0;
    }

    public int GetFightTime()
    {
        return GetFightTime(m_iConvoyObject);
    }
}
