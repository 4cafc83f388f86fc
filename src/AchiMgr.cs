/*
 * Builds a client-side catalogue of achievements from the CDataMgr.Achi table and tracks the
 * player's completed count and earned points. Init fills two views that share the same
 * AchiDataClient objects: m_Data, keyed by achievement ID, and m_Index, keyed by category1 and
 * then category2. Because the objects are shared, CompleteAchi marks an entry found by ID and that
 * change also shows in the lists GetAchiDataClient returns. Init must run before either lookup.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds two integers, in the same shape as the two category keys that GetAchiDataClient takes.
/// </summary>
public class AchiType
{
    public int type1;
    public int type2;
    public AchiType(int type1, int type2)
    {
        this.type1 = type1;
        this.type2 = type2;
    }
}

/// <summary>
/// Table-backed achievement record plus per-player completion state, which CompleteAchi sets.
/// </summary>
public class AchiDataClient : DBProtoBase
{
    public bool finished = false;
    public long finishedTime = 0;
}

public class AchiMgr
{
    //所有成就的数据
    public Dictionary<int, AchiDataClient> m_Data = new Dictionary<int, AchiDataClient>();

    //成就索引 int key1 = category1 int key2 = category2
    public Dictionary<int, Dictionary<int, ArrayList>> m_Index = new Dictionary<int, Dictionary<int, ArrayList>>();

    //成就点的最大值
    private int totalAchiPoint = 0;
    public int TotalAchiPoint
    {
        get { return totalAchiPoint; }
    }

    //当前拥有成就点
    private int currentAchiPoint = 0;
    public int CurrentAchiPoint
    {
        get { return currentAchiPoint; }
    }

    //总的成就个数
    private int totalCount = 0;
    public int TotalCount
    {
        get { return totalCount; }
    }

    //有效的成就个数
    private int completeCount = 0;
    public int CompleteCount
    {
        get { return completeCount; }
    }

    /// <summary>
    /// Each row is added to m_Data by ID, so a duplicate ID makes Dictionary.Add throw. It is then
    /// filed under m_Index[category1][category2], and the inner dictionary and list are created the
    /// first time a key appears. For example, rows in categories (1,2), (1,2) and (1,3) give
    /// m_Index[1] two lists, holding 2 and 1 records. totalAchiPoint ends as the sum of
    /// AwardAchiPoint over every row.
    /// </summary>
    public void Init()
    {
        WDBData data = CDataMgr.Achi;
        totalAchiPoint = 0;//成就点最大值
        currentAchiPoint = 0;

        totalCount = data.GetRecordCount();
        completeCount = 0;

        for (int i=0; i<data.GetRecordCount(); i++)
        {
            WDBSheetLine line = data.GetDataByNumber(i);
            int id = (int)line.GetData(WDB_Achi.ID);

            AchiDataClient db = new AchiDataClient();
            db.InitDB(line);
            m_Data.Add(id, db);

            int category1 = (int)line.GetData(WDB_Achi.Category1);
            int category2 = (int)line.GetData(WDB_Achi.Category2);
            Dictionary<int,ArrayList> container;
            if (!m_Index.TryGetValue(category1, out container))
            {
                container = new Dictionary<int, ArrayList>();
                m_Index.Add(category1, container);
            }
            ArrayList list;
            if(!container.TryGetValue(category2, out list))
            {
                list = new ArrayList();
                container.Add(category2, list);
            }
            list.Add(db);

            totalAchiPoint += (int)line.GetData(WDB_Achi.AwardAchiPoint);
        }
    }


    /// <summary>
    /// Returns the list stored in the index itself, so callers see later completion changes.
    /// Returns null when either category key is absent.
    /// </summary>
    public ArrayList GetAchiDataClient(int type1, int type2)
    {
        Dictionary<int, ArrayList> container;
        ArrayList list;
        if(m_Index.TryGetValue(type1, out container)
            && container.TryGetValue(type2, out list))
        {
            return list;
        }
        return null;
    }

    //这个值是int
    public AchiDataClient CompleteAchi(int achi, long time)
    {
        AchiDataClient db;
        // An unknown ID returns null and leaves the totals alone. A known ID increments
        // completeCount and adds its AwardAchiPoint on every call, whether or not it was already
        // finished.
        if (m_Data.TryGetValue(achi, out db))
        {
            db.finished = true;
            db.finishedTime = time;
            completeCount++;
            currentAchiPoint += (int)db.GetData(WDB_Achi.AwardAchiPoint);
            return db;
        }
        return null;
    }
}
