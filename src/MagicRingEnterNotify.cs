/*
 * Clicking this object sends a request for ring information.
 */
using UnityEngine;

public class MagicRingEnterNotify : MonoBehaviour {

    void OnClick()
    {
        CClientSendMessage.SendRingInfo();
    }
}
