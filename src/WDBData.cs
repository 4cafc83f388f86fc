using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

/// <summary>
/// A data table read from an .ndb file: UTF-8 text, tab-separated. Line 1 holds the column names,
/// line 2 the column types (int, float, string), then one row per line with its int id in
/// column 0. Rows keep the file's order for GetDataByNumber.
/// </summary>
public class WDBData
{
    private string[] m_Names = new string[0];
    private string[] m_Types = new string[0];
    private List<WDBSheetLine> m_Lines = new List<WDBSheetLine>();
    private Dictionary<int, WDBSheetLine> m_LineById = new Dictionary<int, WDBSheetLine>();

    public WDBData()
    {
    }

    /// <summary>
    /// Reads the table from the .ndb bytes. The .tbl bytes are not needed by this format and may be
    /// null. A later row with the id of an earlier one replaces it in the id lookup.
    /// </summary>
    public void LoadNDB(byte[] ndb, byte[] tbl)
    {
        m_Lines.Clear();
        m_LineById.Clear();
        string text = new UTF8Encoding(false).GetString(ndb);
        if (text.Length > 0 && text[0] == '\uFEFF')
            text = text.Substring(1);
        string[] lines = text.Split('\n');
        if (lines.Length < 2)
            throw new FormatException("ndb: the names and types lines are missing");

        m_Names = SplitLine(lines[0]);
        m_Types = SplitLine(lines[1]);
        if (m_Types.Length != m_Names.Length)
            throw new FormatException("ndb: " + m_Names.Length + " names but " + m_Types.Length + " types");
        if (m_Types[0] != "int")
            throw new FormatException("ndb: column 0 (the id) must be int");

        for (int i = 2; i < lines.Length; i++)
        {
            string line = lines[i].TrimEnd('\r');
            if (line.Length == 0)
                continue;
            string[] cells = line.Split('\t');
            object[] values = new object[m_Names.Length];
            for (int col = 0; col < values.Length; col++)
            {
                values[col] = ParseCell(col < cells.Length ? cells[col] : string.Empty, m_Types[col], i + 1);
            }
            WDBSheetLine sheetLine = new WDBSheetLine(values);
            m_Lines.Add(sheetLine);
            m_LineById[(int)values[0]] = sheetLine;
        }
    }

    private static string[] SplitLine(string line)
    {
        return line.TrimEnd('\r').Split('\t');
    }

    private static object ParseCell(string cell, string type, int lineNumber)
    {
        switch (type)
        {
            case "int":
                return cell.Length == 0 ? 0 : int.Parse(cell, NumberStyles.Integer, CultureInfo.InvariantCulture);
            case "float":
                return cell.Length == 0 ? 0f : float.Parse(cell, NumberStyles.Float, CultureInfo.InvariantCulture);
            case "string":
                return cell;
        }
        throw new FormatException("ndb line " + lineNumber + ": unknown column type '" + type + "'");
    }

    /// <summary>
    /// The header must match exactly (case-sensitive). An unknown header gives false and column 0.
    /// </summary>
    public bool GetFieldByName(string header, out int column)
    {
        column = Array.IndexOf(m_Names, header);
        if (column < 0)
        {
            column = 0;
            return false;
        }
        return true;
    }

    public int GetRecordCount()
    {
        return m_Lines.Count;
    }

    /// <summary>
    /// The row with this id, or null.
    /// </summary>
    public WDBSheetLine GetData(int id)
    {
        WDBSheetLine line;
        if (m_LineById.TryGetValue(id, out line))
            return line;
        return null;
    }

    public object GetData(int id, int column)
    {
        WDBSheetLine line = GetData(id);
        if (line == null)
            return null;
        return line.GetData(column);
    }

    /// <summary>
    /// Null when the row or the header is missing.
    /// </summary>
    public object GetData(int id, string header)
    {
        int column;
        if (!GetFieldByName(header, out column))
            return null;
        return GetData(id, column);
    }

    public T GetData<T>(int id, int column)
    {
        return WDBSheetLine.ConvertCell<T>(GetData(id, column));
    }

    public T GetData<T>(int id, string header)
    {
        return WDBSheetLine.ConvertCell<T>(GetData(id, header));
    }

    /// <summary>
    /// The row at this position in file order (0-based), or null.
    /// </summary>
    public WDBSheetLine GetDataByNumber(int index)
    {
        if (index < 0 || index >= m_Lines.Count)
            return null;
        return m_Lines[index];
    }

    public object GetDataByNumber(int index, int column)
    {
        WDBSheetLine line = GetDataByNumber(index);
        if (line == null)
            return null;
        return line.GetData(column);
    }

    public T GetDataByNumber<T>(int index, int column)
    {
        return WDBSheetLine.ConvertCell<T>(GetDataByNumber(index, column));
    }
}
