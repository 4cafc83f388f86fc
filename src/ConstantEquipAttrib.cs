using System.Collections;

/// <summary>
/// Row of the equipment table for an equipment item: its part, its model and its attributes.
/// Effect slot i reads the headers "Effect{i+1}" (public effect id, -1 for none) and
/// "EffectParam{i+1}" (value).
/// </summary>
public class ConstantEquipAttrib : DBProtoBase
{
    ArrayList m_Attribute = new ArrayList(CEquipTableField.MAX_EFFECT);

    public ArrayList Attribute
    {
        get { return m_Attribute; }
    }

    /// <summary>
    /// False when the equipment table is missing or has no row for id.
    /// </summary>
    public bool Init(int id)
    {
        m_Attribute.Clear();
        if (!InitDB(id, CDataMgr.Equip))
            return false;
        WDBData table = CDataMgr.Equip;
        for (int i = 0; i < CEquipTableField.MAX_EFFECT; i++)
        {
            int effectCol;
            if (!table.GetFieldByName(string.Format("Effect{0:d}", i + 1), out effectCol))
                continue;
            int effect = GetData<int>(effectCol);
            if (effect == -1)
                continue;
            ConstantEquipAttribOne one = new ConstantEquipAttribOne(effect, i);
            int valueCol;
            if (table.GetFieldByName(string.Format("EffectParam{0:d}", i + 1), out valueCol))
            {
                one.Value = GetData<int>(valueCol);
            }
            m_Attribute.Add(one);
        }
        return true;
    }

    /// <summary>
    /// The EquipSlot this equipment is worn at.
    /// </summary>
    public int GetPartID()
    {
        return GetData<int>(CEquipTableField.PartID);
    }

    /// <summary>
    /// Name of the model asset that shows this equipment on the role; empty when the table has no
    /// "Model" column.
    /// </summary>
    public string GetEquipModel()
    {
        int col;
        if (CDataMgr.Equip == null || !CDataMgr.Equip.GetFieldByName("Model", out col))
            return string.Empty;
        return GetData<string>(col);
    }
}
