/*
 * A click sends a power sell request with -1 in place of a slot index.
 */
using UnityEngine;

public class AngelMainSellBtn : MonoBehaviour {

    private void OnClick()
    {
         CClientSendMessage.SendRequestPowerSell(-1);
    }
}
