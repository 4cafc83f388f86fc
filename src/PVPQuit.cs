/*
 * Sends the leave-room request to the server when clicked.
 */
using net_protocol;
using UnityEngine;

public class PVPQuit : MonoBehaviour
{
    void OnClick()
    {
        CClientSendMessage.SendPvpQuit();
    }

}
