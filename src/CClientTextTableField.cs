/// <summary>
/// Column indices for the client text table (Data/Texts): the text, its colour and its priority
/// bits (bit 0 shows it in chat, bit 1 in the centre tip).
/// </summary>
public class CClientTextTableField
{
    public static readonly int m_nText;
    public static readonly int m_nColor;
    public static readonly int m_nPriority;

    static CClientTextTableField()
    {
        WDBData tabData = CDataMgr.Text;
        if (tabData == null)
            return;
        tabData.GetFieldByName("Text", out m_nText);
        tabData.GetFieldByName("Color", out m_nColor);
        tabData.GetFieldByName("Priority", out m_nPriority);
    }
}
