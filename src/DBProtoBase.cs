/// <summary>
/// Base of the objects that wrap one row of a table and read its cells by column index.
/// </summary>
public class DBProtoBase
{
    private WDBSheetLine m_DBLine;

    public DBProtoBase()
    {
    }

    /// <summary>
    /// Takes the row with this id from the table; false (and no row) when the table is missing or
    /// has no such row.
    /// </summary>
    public bool InitDB(int id, WDBData table)
    {
        m_DBLine = null;
        if (table != null)
        {
            m_DBLine = table.GetData(id);
        }
        return m_DBLine != null;
    }

    public void InitDB(WDBSheetLine line)
    {
        m_DBLine = line;
    }

    /// <summary>
    /// Null before a row is set.
    /// </summary>
    public object GetData(int col)
    {
        if (m_DBLine == null)
            return null;
        return m_DBLine.GetData(col);
    }

    public T GetData<T>(int col)
    {
        return WDBSheetLine.ConvertCell<T>(GetData(col));
    }
}
