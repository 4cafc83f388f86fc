/*
 * Ready button inside a room. The master uses it to start the match; every other player uses it to
 * toggle their own ready state.
 */
using net_protocol;
using UnityEngine;

public class PVPReady : MonoBehaviour
{
    public UILabel m_Ready;

    void OnEnable()
    {
        m_Ready.text = CDataMgr.GetText(EClientText.E_CT_4016);
    }

    void OnClick()
    {
        // The master can start only when every seat holds a player and all of them are ready. An
        // empty seat is reported first, then any player who is not ready.
        if (Client.Pvp.IsMaster)
        {
            bool isReady = true;
            foreach (PVPRoomPlayer room in Client.Pvp.Players)
            {
                if (room.m_Attr == null)
                {
                    Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_4035), 1);
                    Client.ShowUniqueSystemText(CDataMgr.GetText(EClientText.E_CT_4035), 1);
                    return;
                }
                // The master's own seat is included in this check; PVPRoom marks that seat ready
                // when the room is created or the master changes.
                isReady = isReady && room.m_bReady;
            }
            if (!isReady)
            {
                Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_4036), 1);
                Client.ShowUniqueSystemText(CDataMgr.GetText(EClientText.E_CT_4036), 1);
                return;
            }
            CClientSendMessage.SendPvpStartGame();
        }
        else if (Client.Pvp.IsReady)
        {
            CClientSendMessage.SendPvpPlayerUnready();
        }
        else
        {
            CClientSendMessage.SendPvpPlayerReady();
        }
    }
}
