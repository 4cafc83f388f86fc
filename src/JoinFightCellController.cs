/*
 * Shows one joined gang and lets the player assign it a fight order. Clicking order stores the
 * gang ID in GVGMgr and raises the view-order event, which opens the order panel. There, an order
 * button sends the chosen ID with its number.
 */
using UnityEngine;

public class JoinFightCellController : MonoBehaviour
{
    public UILabel m_serverName;
    public UILabel m_gangName;
    public UISprite ui_orderSP;
    /// <summary>
    /// Shared sprite prefix. The order, win-count and order-button sprites are named by appending a
    /// number to it.
    /// </summary>
    public static readonly string preName = "encouragement_vip_";

    private long m_gangID;

    public void SetData(string serverName, long gangID, string gangName, int index)
    {
        this.m_serverName.text = serverName;
        this.m_gangID = gangID;
        this.m_gangName.text = gangName;
        // An index of zero or less hides the order sprite, marking a gang with no order yet.
        if (index > 0)
        {
            ui_orderSP.enabled = true;
            ui_orderSP.spriteName = string.Format("{0}{1}", preName, index);
        }
        else
        {
            ui_orderSP.enabled = false;
        }
    }

    void OnSetOrder()
    {
        // The ID must be stored before the event fires, because the order buttons read it when
        // clicked.
        Client.GVGMgr.m_chooseGangID = m_gangID;
        Client.DoViewJoinFighterSet(true);
    }
}
