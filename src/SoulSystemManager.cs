using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The sect (soul) battle: its boss, the other monsters and how many of each, and the area of the
/// soul city (soul city table row of the current scene) where they stand.
/// </summary>
public class SoulSystemManager
{
    private int m_SoulID;
    private List<COtherMonster> m_MonsterList = new List<COtherMonster>();

    public SoulSystemManager()
    {
    }

    /// <summary>
    /// The boss monster.
    /// </summary>
    public int SoulID
    {
        get { return m_SoulID; }
        set { m_SoulID = value; }
    }

    public List<COtherMonster> MonsterList
    {
        get { return m_MonsterList; }
    }

    /// <summary>
    /// A random place inside the ellipse of the battle area (SoulBattlePos "x,y" with
    /// SoulBattleRadiusX and SoulBattleRadiusY); the origin when the scene has no soul city.
    /// </summary>
    public Vector3 GetRandomRoulPos()
    {
        WDBData data = CDataMgr.SoulCity;
        int count = data == null ? 0 : data.GetRecordCount();
        for (int i = 0; i < count; i++)
        {
            WDBSheetLine line = data.GetDataByNumber(i);
            if (line.GetData<int>(WDB_SoulCityField.SceneID) != Client.CurrentScene.ID)
            {
                continue;
            }
            string[] center = line.GetData<string>(WDB_SoulCityField.SoulBattlePos).Split(',');
            float radiusX = line.GetData<float>(WDB_SoulCityField.SoulBattleRadiusX);
            float radiusY = line.GetData<float>(WDB_SoulCityField.SoulBattleRadiusY);
            float angle = Random.Range(0f, Mathf.PI * 2f);
            float distance = Mathf.Sqrt(Random.Range(0f, 1f));
            return new Vector3(float.Parse(center[0], CultureInfo.InvariantCulture) + Mathf.Cos(angle) * radiusX * distance,
                float.Parse(center[1], CultureInfo.InvariantCulture) + Mathf.Sin(angle) * radiusY * distance, 0f);
        }
        return Vector3.zero;
    }
}
