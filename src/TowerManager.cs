using System.Collections;

/// <summary>
/// The towers of the tower table (St_Tower, in table order) and the tower the player chose to
/// enter.
/// </summary>
public class TowerManager
{
    private ArrayList m_TowerList;
    private int m_TowerEnterID;

    public TowerManager()
    {
    }

    public ArrayList TowerList
    {
        get
        {
            if (m_TowerList == null)
            {
                m_TowerList = new ArrayList();
                WDBData data = CDataMgr.Tower;
                int count = data == null ? 0 : data.GetRecordCount();
                for (int i = 0; i < count; i++)
                {
                    St_Tower tower = new St_Tower();
                    tower.LoadConfig(data, data.GetDataByNumber(i));
                    m_TowerList.Add(tower);
                }
            }
            return m_TowerList;
        }
    }

    public int TowerEnterID
    {
        get { return m_TowerEnterID; }
        set { m_TowerEnterID = value; }
    }
}
