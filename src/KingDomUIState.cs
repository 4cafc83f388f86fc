/// <summary>
/// Page of the kingdom window; GvGKingDomUI shows m_UIs[state - 1].
/// </summary>
public enum KingDomUIState
{
    DiscussHallUI = 1,
    KingFightUI = 2
}
