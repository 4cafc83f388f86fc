/*
 * A toggle button turns automatic riding on and off by forwarding Unity SendMessage calls to a
 * target object. It also keeps its own label and a second button's enabled state in step with
 * client notifications. Clicks alternate between the two configured message names. The client's
 * AutoBtnOpen event resets the toggle and enables or disables both buttons together. The object
 * hides itself on enable when the VIP state does not allow auto ride.
 */
using UnityEngine;

public class AutoRideClick : MonoBehaviour
{
    public UIImageButton m_AutoRideBtn;
    public UIImageButton m_AutoRideTenBtn;

    /// <summary>
    /// Toggle phase: true after an odd number of clicks since the last AutoBtnState reset. It
    /// decides which message name Send uses.
    /// </summary>
    private bool isClick = false;
    public GameObject target;
    public string functionName1;
    public string functionName2;

    void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy, so the handler stays registered while the
        // object is inactive; that is why AutoBtnState checks gameObject.active itself.
        Client.Instance.AutoBtnOpen += new Client.OnAutoBtnOpen(AutoBtnState);
    }

    void OnEnable()
    {
        if (!Client.VipMgr.Vip.CanAutoRide)
        {
            gameObject.SetActive(false);
            return;
        }
        // Takes the first UILabel among the button's children, inactive ones included, so the
        // button must contain at least one label.
        UILabel lblText = m_AutoRideBtn.GetComponentsInChildren<UILabel>(true)[0];
        lblText.text = CDataMgr.GetText(EClientText.E_CT_3070);
    }

    void OnDestroy()
    {
        Client.Instance.AutoBtnOpen -= new Client.OnAutoBtnOpen(AutoBtnState);
    }

    void OnClick()
    {
        // isClick is reset by AutoBtnState, so the toggle restarts its phase when the server
        // reopens the buttons.
        isClick = !isClick;
        
        UILabel lblText = m_AutoRideBtn.GetComponentsInChildren<UILabel>(true)[0];
        if (isClick)
        {
            // Starting auto ride disables the ten-ride button so both modes cannot run at once;
            // the stop click leaves it untouched, and only AutoBtnState enables it again.
            m_AutoRideTenBtn.enable = false;
            lblText.text = CDataMgr.GetText(EClientText.E_CT_3071);
            Send(functionName1);
        }
        else
        {
            Send(functionName2);
        }
    }
    void Send(string functionName)
    {
        // Messages are dropped when this component is disabled, the object is inactive or the name
        // is empty, so an unset functionName2 makes the stop click send nothing.
        if (!enabled || !gameObject.active || string.IsNullOrEmpty(functionName))
            return;

        // An unset target falls back to this object, so the receiver can sit on the same
        // GameObject; the sender is passed as the message argument.
        if (target == null)
            target = gameObject;

        target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
    private void AutoBtnState(bool isOpen)
    {
        if (!gameObject.active)
            return;

        isClick = false;
        m_AutoRideBtn.enable = isOpen;
        m_AutoRideTenBtn.enable = isOpen;
        UILabel lblText = m_AutoRideBtn.GetComponentsInChildren<UILabel>(true)[0];
        lblText.text = CDataMgr.GetText(EClientText.E_CT_3070);
    }
}
