using System;
using System.Globalization;

/// <summary>
/// One row of a table. Each cell holds a boxed int, float or string, as its column's type says.
/// </summary>
public class WDBSheetLine
{
    private object[] m_Cells;

    public WDBSheetLine(object[] cells)
    {
        m_Cells = cells;
    }

    /// <summary>
    /// Returns null for a column outside the row.
    /// </summary>
    public object GetData(int col)
    {
        if (col < 0 || col >= m_Cells.Length)
            return null;
        return m_Cells[col];
    }

    public T GetData<T>(int col)
    {
        return ConvertCell<T>(GetData(col));
    }

    /// <summary>
    /// A cell of the asked type is returned as it is; another type is converted (an int column read
    /// as string gives its digits). A missing cell gives default(T).
    /// </summary>
    public static T ConvertCell<T>(object cell)
    {
        if (cell == null)
            return default(T);
        if (cell is T)
            return (T)cell;
        return (T)Convert.ChangeType(cell, typeof(T), CultureInfo.InvariantCulture);
    }
}
