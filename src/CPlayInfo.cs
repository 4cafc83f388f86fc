using System;
using net_protocol;

/// <summary>
/// A player of a king battle as the client knows it: the player, its battle state and when that
/// state began. Own is 0 for the local role and -1 for the others.
/// </summary>
public class CPlayInfo
{
    private long m_lRoleId;
    private PlayerAttr m_Player;
    private ENUM_PLAYER_STATE m_eState;
    private DateTime m_StateTime;
    private int m_iOwn;

    public CPlayInfo(long roleId, PlayerAttr player, ENUM_PLAYER_STATE state, DateTime stateTime, int own)
    {
        m_lRoleId = roleId;
        m_Player = player;
        m_eState = state;
        m_StateTime = stateTime;
        m_iOwn = own;
    }

    public void SetState(ENUM_PLAYER_STATE state)
    {
        if (state != m_eState)
        {
            m_eState = state;
            m_StateTime = DateTime.UtcNow;
        }
    }
}
