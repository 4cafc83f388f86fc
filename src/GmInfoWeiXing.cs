/*
 * Shows a localized text followed by the current user ID in lbl_weixin once on Start.
 */
using UnityEngine;

public class GmInfoWeiXing : MonoBehaviour {

    public UILabel lbl_weixin;

	// Use this for initialization
	void Start () {
	    lbl_weixin.text = CDataMgr.GetText((int)ChatView.ECharText.E_CT_13000)+Singleton<CClientConfig>.Instance.UserId.ToString();
	}
}
