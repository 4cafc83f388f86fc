using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Vertical list that asks its data source only for the rows inside the visible area (viewHeight
/// high) and reuses the cells of rows scrolled away. Rows run downward from the view's origin,
/// cellPadding apart; dragging scrolls them.
/// </summary>
public class LKUITableView : MonoBehaviour
{
    public ILKUITableViewDataSourceInterface dataSource;
    public TableType tableType = TableType.Normal;
    public float cellPadding;
    public float viewHeight = 400f;

    protected List<LKUITableViewCell> activedCells = new List<LKUITableViewCell>();
    private List<LKUITableViewCell> m_UnactivedCells = new List<LKUITableViewCell>();
    private List<float> m_RowHeights = new List<float>();
    private int m_RowCount;
    private float m_DefaultRowHeight;
    private float m_ContentHeight;
    private float m_Offset;

    /// <summary>
    /// How far the rows are scrolled up.
    /// </summary>
    public float ScrollOffset
    {
        get { return m_Offset; }
    }

    protected bool ScrolledToEnd
    {
        get { return m_RowCount > 0 && m_Offset >= MaxOffset(); }
    }

    /// <summary>
    /// Asks the data source again for everything and scrolls back to the first row.
    /// </summary>
    public void ReloadData()
    {
        Reload(false);
    }

    protected void Reload(bool keepOffset)
    {
        for (int i = activedCells.Count - 1; i >= 0; i--)
        {
            Recycle(activedCells[i]);
        }
        m_RowHeights.Clear();
        m_RowCount = dataSource != null ? dataSource.NumberOfRowsForTableView(this) : 0;
        if (!keepOffset)
        {
            m_Offset = 0f;
        }
        TailorVisibleArea();
        RestrictTableView();
    }

    /// <summary>
    /// A pooled cell with this identifier, made active again, or null when the pool has none.
    /// </summary>
    public LKUITableViewCell GetUnactivedCell(string identifier)
    {
        for (int i = 0; i < m_UnactivedCells.Count; i++)
        {
            LKUITableViewCell cell = m_UnactivedCells[i];
            if (cell == null)
            {
                m_UnactivedCells.RemoveAt(i);
                i--;
                continue;
            }
            if (cell.identifier == identifier)
            {
                m_UnactivedCells.RemoveAt(i);
                cell.gameObject.SetActive(true);
                return cell;
            }
        }
        return null;
    }

    /// <summary>
    /// Asks the data source again for the row at index, if that row is shown.
    /// </summary>
    public virtual void UpdateCellAtIndex(int index)
    {
        LKUITableViewCell cell = FindActiveCell(index);
        if (cell == null)
        {
            return;
        }
        Recycle(cell);
        CreateCell(index);
        TailorVisibleArea();
        RestrictTableView();
    }

    /// <summary>
    /// Lays the rows out from their heights, recycles the cells of rows outside the visible area and
    /// asks the data source for the rows that came into it.
    /// </summary>
    public void TailorVisibleArea()
    {
        for (int i = 0; i < activedCells.Count; i++)
        {
            SetRowHeight(activedCells[i].cellIndex, activedCells[i].cellSize.y);
        }
        float top = 0f;
        for (int row = 0; row < m_RowCount; row++)
        {
            float height = RowHeight(row);
            bool visible = top + height >= m_Offset && top <= m_Offset + viewHeight;
            LKUITableViewCell cell = FindActiveCell(row);
            if (visible && cell == null)
            {
                cell = CreateCell(row);
            }
            else if (!visible && cell != null)
            {
                Recycle(cell);
                cell = null;
            }
            if (cell != null)
            {
                height = cell.cellSize.y;
                SetRowHeight(row, height);
                cell.localPostionInTableView = new Vector3(0f, -top, 0f);
            }
            top += height + cellPadding;
        }
        m_ContentHeight = m_RowCount > 0 ? top - cellPadding : 0f;
    }

    /// <summary>
    /// Keeps the scroll offset between the first row and the last one and redraws the cells there.
    /// </summary>
    public void RestrictTableView()
    {
        m_Offset = Mathf.Clamp(m_Offset, 0f, MaxOffset());
        for (int i = 0; i < activedCells.Count; i++)
        {
            activedCells[i].ApplyOffset();
        }
    }

    protected virtual void OnDrag(Vector2 delta)
    {
        m_Offset += delta.y;
        TailorVisibleArea();
        RestrictTableView();
    }

    private float MaxOffset()
    {
        return Mathf.Max(0f, m_ContentHeight - viewHeight);
    }

    private LKUITableViewCell CreateCell(int row)
    {
        LKUITableViewCell cell = dataSource != null ? dataSource.TableViewCellAtIndexPath(this, row) : null;
        if (cell == null)
        {
            return null;
        }
        Transform t = cell.transform;
        if (t.parent != transform)
        {
            t.parent = transform;
            t.localScale = Vector3.one;
        }
        if (!cell.gameObject.activeSelf)
        {
            cell.gameObject.SetActive(true);
        }
        cell.cellIndex = row;
        cell.TableView = this;
        if (m_DefaultRowHeight <= 0f)
        {
            m_DefaultRowHeight = cell.cellSize.y;
        }
        int at = 0;
        while (at < activedCells.Count && activedCells[at].cellIndex < row)
        {
            at++;
        }
        activedCells.Insert(at, cell);
        return cell;
    }

    private void Recycle(LKUITableViewCell cell)
    {
        activedCells.Remove(cell);
        if (cell == null)
        {
            return;
        }
        cell.gameObject.SetActive(false);
        m_UnactivedCells.Add(cell);
    }

    private LKUITableViewCell FindActiveCell(int row)
    {
        for (int i = 0; i < activedCells.Count; i++)
        {
            if (activedCells[i].cellIndex == row)
            {
                return activedCells[i];
            }
        }
        return null;
    }

    private float RowHeight(int row)
    {
        return row < m_RowHeights.Count && m_RowHeights[row] >= 0f ? m_RowHeights[row] : m_DefaultRowHeight;
    }

    private void SetRowHeight(int row, float height)
    {
        while (m_RowHeights.Count <= row)
        {
            m_RowHeights.Add(-1f);
        }
        m_RowHeights[row] = height;
    }
}
