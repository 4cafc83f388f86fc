/*
 * Fills the invite label with localized text on wake; clicking it does nothing.
 */
using net_protocol;
using UnityEngine;

public class PVPInvite : MonoBehaviour
{
    public UILabel m_InviteLabel;

	// Use this for initialization
	void Awake()
    {
        m_InviteLabel.text = CDataMgr.GetText(EClientText.E_CT_4017);
	}
	
	void OnClick()
    {
	}
}
