/*
 * A click sends a power collect request with -1 in place of a slot index.
 */
using UnityEngine;

public class AngelmainPickupBtn : MonoBehaviour {

    private void OnClick()
    {
        CClientSendMessage.SendRequestPowerCollect(-1);
    }
}
