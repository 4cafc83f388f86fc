/*
 * A click requests patch generation when VIP allows summoning or the role level reaches
 * CPlayerConfig.SummonPlayerLevel; otherwise it shows text 10006 with that level and 4.
 */
using UnityEngine;

public class AngelMainLowbierBtn : MonoBehaviour {

    private void OnClick()
    {
        if ( Client.VipMgr.Vip.CanSummon || Client.ClientRole.level >= CPlayerConfig.SummonPlayerLevel )
        {
            CClientSendMessage.SendRequestGeneratePatch();
        }
        else
        {
            Client.ShowSystemText(EClientText.E_CT_10006, new object[]{CPlayerConfig.SummonPlayerLevel,4});
        }
    }
}
