/// <summary>
/// One line of a quest dialog with the flag written before it in the dialog text.
/// </summary>
public class QuestDialogItem
{
    public int m_Flag;
    public string m_strDialog;

    public QuestDialogItem()
    {
    }
}
