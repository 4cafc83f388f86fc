/// <summary>
/// Allows the kingdom panel when the player's kingdom has a positive king role id or a non-zero
/// king-power step; a known kingdom meeting neither shows a notice instead.
/// </summary>
public class OpenGvGUICondition_KingDom : OpenGvGUICondition
{
    public override bool CanOpenUI()
    {
        bool ret = false;
        if (Client.GVGMgr.m_MyKingDom != null)
        {
            if (Client.GVGMgr.m_MyKingDom.king_role_id <= 0 && Client.GVGMgr.GetKingPowerStep() == 0)
            {
                Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_3307), 1);
            }
            else
            {
                ret = true;
            }
        }
        return ret;
    }
}
