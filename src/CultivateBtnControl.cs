using net_protocol;
using UnityEngine;

/// <summary>
/// The train button of the fairy screen: it trains the fighting fairy with the option last chosen
/// (OnOptionChange); no option chosen (-1), no request.
/// </summary>
public class CultivateBtnControl : MonoBehaviour
{
    private int m_OptionID = -1;

    public void OnOptionChange(int optionID)
    {
        m_OptionID = optionID;
    }

    void OnClick()
    {
        if (m_OptionID < 0 || Client.FairyMgr.GetFairy() == null)
        {
            return;
        }
        PBInt option = new PBInt();
        option.int_value = m_OptionID;
        Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_SPRITE_TRAINING, option);
    }
}
