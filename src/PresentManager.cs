/// <summary>
/// The choices of the flower present screen: the friend and the present picked, which the send
/// button sends together.
/// </summary>
public class PresentManager
{
    private FriendItemController m_ActiveFriendItem;
    private PresentItemController m_ActivePresentItem;

    public PresentManager()
    {
    }

    public FriendItemController GetActiveFriendItem()
    {
        return m_ActiveFriendItem;
    }

    public void SetActiveFriendItem(FriendItemController item)
    {
        m_ActiveFriendItem = item;
    }

    public PresentItemController GetActivePresentItem()
    {
        return m_ActivePresentItem;
    }

    /// <summary>
    /// Called by the present item the player clicks, as the friend item does.
    /// </summary>
    public void SetActivePresentItem(PresentItemController item)
    {
        m_ActivePresentItem = item;
    }
}
