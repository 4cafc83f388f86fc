using net_protocol;

/// <summary>
/// One line of the stored chat list (Client.Chats): the message as the server sent it.
/// </summary>
public class ChatCellData
{
    private S2CChatMessage m_Message;

    public ChatCellData(S2CChatMessage message)
    {
        m_Message = message;
    }
}
