/// <summary>
/// Row of the gem resonance table: a description and effect/value pairs. Effect slot i reads the
/// headers "Effect{i+1}" and "EffectParam{i+1}"; slots continue while the table has them.
/// </summary>
public class ConstantGemPhysics : DBProtoBase
{
    int m_nID;

    public ConstantGemPhysics(int id)
    {
        m_nID = id;
        InitDB(id, CDataMgr.GemPhysics);
    }

    public string Desc
    {
        get
        {
            int col;
            if (CDataMgr.GemPhysics == null || !CDataMgr.GemPhysics.GetFieldByName("Desc", out col))
                return string.Empty;
            string desc = GetData<string>(col);
            return desc == null ? string.Empty : desc;
        }
    }

    /// <summary>
    /// The value this row gives to the public effect; 0 when the row does not have it.
    /// </summary>
    public int GetValue(int effect)
    {
        WDBData table = CDataMgr.GemPhysics;
        if (table == null || table.GetData(m_nID) == null)
            return 0;
        int effectCol;
        for (int i = 0; table.GetFieldByName(string.Format("Effect{0:d}", i + 1), out effectCol); i++)
        {
            if (GetData<int>(effectCol) == effect)
            {
                int valueCol;
                if (!table.GetFieldByName(string.Format("EffectParam{0:d}", i + 1), out valueCol))
                    return 0;
                return GetData<int>(valueCol);
            }
        }
        return 0;
    }
}
