using System.Collections.Generic;

/// <summary>
/// Finds the craft recipe of an equipment: the equipment craft table row whose EquipItem is that
/// equipment's table id.
/// </summary>
public class EquipDeCraftFinder
{
    Dictionary<int, WDBSheetLine> m_Recipes = new Dictionary<int, WDBSheetLine>();

    public EquipDeCraftFinder()
    {
    }

    /// <summary>
    /// Reads the craft table; without it there are no recipes. The first row of an equipment wins.
    /// </summary>
    public void Init()
    {
        m_Recipes.Clear();
        WDBData table = CDataMgr.EquipCraft;
        if (table == null)
            return;
        for (int i = 0; i < table.GetRecordCount(); i++)
        {
            WDBSheetLine line = table.GetDataByNumber(i);
            int equip = line.GetData<int>(CEquipCraftTableField.EquipItem);
            if (equip > 0 && !m_Recipes.ContainsKey(equip))
            {
                m_Recipes.Add(equip, line);
            }
        }
    }

    public bool GetEquipDeCraft(int equipIndex, out WDBSheetLine line)
    {
        return m_Recipes.TryGetValue(equipIndex, out line);
    }
}
