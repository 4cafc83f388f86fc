using UnityEngine;

public class FighterOrderNumberController : MonoBehaviour
{
    /// <summary>
    /// Shows this button's order number, using the same sprite-name prefix as the join-fight cells.
    /// </summary>
    public UISprite m_order;
    private int m_index;
    private GameObject m_parent;

    public void SetData(int index, GameObject parent)
    {
        m_order.spriteName = string.Format("{0}{1}", JoinFightCellController.preName, index);
        m_index = index;
        m_parent = parent;
    }

    /// <summary>
    /// Acts only after a gang has been picked: JoinFightCellController.OnSetOrder stores its ID in
    /// m_chooseGangID. An ID of zero or less does nothing. Otherwise the gang is assigned this
    /// order slot and the order panel is hidden.
    /// </summary>
    void OnClick()
    {
        long chooseGang = Client.GVGMgr.m_chooseGangID;
        if (chooseGang > 0)
        {
            CClientSendMessage.SendKingPowerGangSet(chooseGang, m_index);
            Client.DoHideJoinFighterSet();
        }
    }
}
