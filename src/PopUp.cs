/// <summary>
/// One row of the PopUp table: a guide pop-up that points at a window (WindowName), with its text,
/// its offset from the window and the pop-up that follows it.
/// </summary>
public class PopUp
{
    private int m_Id;
    private int m_PopUpType;
    private int m_PopUpParam;
    private string m_WindowName = string.Empty;
    private string m_Text = string.Empty;
    private int m_OffsetX;
    private int m_OffsetY;
    private int m_NextPopUp;

    /// <summary>
    /// Reads the row with this id; an unknown id leaves the fields empty.
    /// </summary>
    public PopUp(int id)
    {
        m_Id = id;
        WDBData table = CDataMgr.PopUp;
        WDBSheetLine line = table != null ? table.GetData(id) : null;
        if (line == null)
        {
            return;
        }
        m_PopUpType = line.GetData<int>(WDB_PopUpField.PopUpType);
        m_PopUpParam = line.GetData<int>(WDB_PopUpField.PopUpParam);
        m_WindowName = line.GetData<string>(WDB_PopUpField.WindowName);
        m_Text = line.GetData<string>(WDB_PopUpField.Text);
        m_OffsetX = line.GetData<int>(WDB_PopUpField.OffsetX);
        m_OffsetY = line.GetData<int>(WDB_PopUpField.OffsetY);
        m_NextPopUp = line.GetData<int>(WDB_PopUpField.NextPopUp);
    }

    public int Id
    {
        get { return m_Id; }
    }

    public int PopUpType
    {
        get { return m_PopUpType; }
    }

    public int PopUpParam
    {
        get { return m_PopUpParam; }
    }

    public string WindowName
    {
        get { return m_WindowName; }
    }

    public string Text
    {
        get { return m_Text; }
    }

    public int OffsetX
    {
        get { return m_OffsetX; }
    }

    public int OffsetY
    {
        get { return m_OffsetY; }
    }

    public int NextPopUp
    {
        get { return m_NextPopUp; }
    }
}
