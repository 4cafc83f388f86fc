/*
 * Asks Client to open the market button numbered index whenever this object is enabled, and to
 * hide it on disable.
 */
using UnityEngine;

public class SendNotifyCation : MonoBehaviour {

    public int index;

    void OnEnable()
    {
        Client.DoOpenMarketBtn((E_COST_ACTIVE)index);
    }

    void OnDisable()
    {
        Client.DoHideMarketBtn((E_COST_ACTIVE)index);
    }
}
