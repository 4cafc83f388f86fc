using UnityEngine;

/// <summary>
/// One row of an LKUITableView. identifier names the pool the cell is reused from; cellSize.y is the
/// row height the view lays out with.
/// </summary>
public class LKUITableViewCell : MonoBehaviour
{
    public string identifier;
    public Vector2 cellSize = new Vector2(100f, 100f);
    public int cellIndex;

    private LKUITableView m_TableView;
    private Vector3 m_Position;

    /// <summary>
    /// Read: where the cell is drawn, scroll offset included. Set: its place in the table's content,
    /// the offset is added when drawn.
    /// </summary>
    public Vector3 localPostionInTableView
    {
        get { return transform.localPosition; }
        set
        {
            m_Position = value;
            ApplyOffset();
        }
    }

    public Vector3 localPostionInTableViewIgnoreOffset
    {
        get { return m_Position; }
    }

    public LKUITableView TableView
    {
        get { return m_TableView; }
        set { m_TableView = value; }
    }

    public void ApplyOffset()
    {
        Vector3 offset = m_TableView != null ? new Vector3(0f, m_TableView.ScrollOffset, 0f) : Vector3.zero;
        transform.localPosition = m_Position + offset;
    }
}
