/// <summary>
/// One guide pop-up (a row of the PopUp table): what kind it is and its parameter, the window it
/// points at, its text, its offset from the window and the pop-up that follows it.
/// </summary>
public class PopUp
{
    private int m_PopUpType;
    private int m_PopUpParam;
    private string m_WindowName = string.Empty;
    private string m_Text = string.Empty;
    private int m_OffsetX;
    private int m_OffsetY;
    private int m_NextPopUp;

    public int PopUpType
    {
        get { return m_PopUpType; }
        set { m_PopUpType = value; }
    }

    public int PopUpParam
    {
        get { return m_PopUpParam; }
        set { m_PopUpParam = value; }
    }

    public string WindowName
    {
        get { return m_WindowName; }
        set { m_WindowName = value; }
    }

    public string Text
    {
        get { return m_Text; }
        set { m_Text = value; }
    }

    public int OffsetX
    {
        get { return m_OffsetX; }
        set { m_OffsetX = value; }
    }

    public int OffsetY
    {
        get { return m_OffsetY; }
        set { m_OffsetY = value; }
    }

    public int NextPopUp
    {
        get { return m_NextPopUp; }
        set { m_NextPopUp = value; }
    }
}
