/*
 * A button starts a ten-ride auto run. Clicking disables both ride buttons and forwards one
 * SendMessage call to a target. The client's AutoBtnOpen event later enables or disables both
 * buttons together. It hides itself on enable unless the VIP state allows it, and its label shows
 * the configured ride count.
 */
using UnityEngine;

public class AutoRideTenClick : MonoBehaviour
{
    public UIImageButton m_AutoRideBtn;
    public UIImageButton m_AutoRideTenBtn;

    public GameObject target;
    public string functionName;

    void Awake()
    {
        Client.Instance.AutoBtnOpen += new Client.OnAutoBtnOpen(AutoBtnState);
    }

    void OnEnable()
    {
        if (!Client.VipMgr.Vip.CanAutoRideTen)
        {
            gameObject.SetActive(false);
            return;
        }
        
        UILabel lblText =  m_AutoRideTenBtn.GetComponentsInChildren<UILabel>(true)[0];
        // The text template receives the configured ride count as argument {0}.
        lblText.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3072), CPlayerConfig.StoreHouseAutoRideNum);
    }

    void OnDestroy()
    {
        Client.Instance.AutoBtnOpen -= new Client.OnAutoBtnOpen(AutoBtnState);
    }

    void OnClick()
    {
        // Both buttons stay disabled until an AutoBtnState notification with isOpen true arrives.
        m_AutoRideTenBtn.enable = false;
        m_AutoRideBtn.enable = false;
        Send();
    }
    void Send()
    {
        if (!enabled || !gameObject.active || string.IsNullOrEmpty(functionName))
            return;

        if (target == null)
            target = gameObject;

        target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
    private void AutoBtnState(bool isOpen)
    {
        if (!gameObject.active)
            return;

        m_AutoRideBtn.enable = isOpen;
        m_AutoRideTenBtn.enable = isOpen;
    }
}
