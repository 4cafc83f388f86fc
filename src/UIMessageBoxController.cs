/*
 * Message box with OK, cancel and an optional check box. Start places the check box from the
 * printed size of the message. OK and cancel notify CallbackGO by SendMessage, then call their
 * delegates, then destroy the box at once. OnCheck toggles OK_Sprite, whose active state is the
 * check mark that decides whether OK also calls mOnCheck.
 */
using UnityEngine;

public class UIMessageBoxController : MonoBehaviour {
    public UILabel m_LabelMessage;
    public UIImageButton m_OkBtn;
    public UIImageButton m_CancelBtn;
    public MessageBox.OnOK mOnOK;
    public MessageBox.OnCancel mOnCancel;
    public MessageBox.OnCheckBox mOnCheck;
    public UISlicedSprite BackGround;
    public GameObject CheckBox;
    public UISprite OK_Sprite;
    public int lineSpace;
    GameObject m_cb;

    public GameObject CallbackGO
    {
        set { m_cb = value; }
    }

    public string Message
    {
        get { return m_LabelMessage.text; }
        set { m_LabelMessage.text = value; }
    }

    void Start () 
    {
        
        // The size is measured before lineSpace is applied below, so it uses the label's earlier
        // line spacing.
        Vector2 tSize = m_LabelMessage.font.CalculatePrintedSize(m_LabelMessage.processedText, m_LabelMessage.lineSpacingY, m_LabelMessage.supportEncoding, 24, FontStyle.Normal) * m_LabelMessage.FontSize;

        if (CheckBox != null && CheckBox.activeSelf)
        {
            // Puts the check box at the lower left of the text block, raised by 10: a 200 × 60
            // text puts it at (-100, -20).
            Vector3 checkPos = new Vector3(-tSize.x / 2, -tSize.y / 2+10f, CheckBox.transform.localPosition.z);
            CheckBox.transform.localPosition = checkPos;
        }

        m_LabelMessage.lineSpacingY = lineSpace;

    }
	
    void OnClickOK()
    {
        if (m_cb)
            m_cb.SendMessage("OnMessageBoxClickOK", SendMessageOptions.DontRequireReceiver);
        if (mOnOK != null)
        {
            mOnOK();
        }
        if (mOnCheck != null)
        {
            if (OK_Sprite.gameObject.active)
            {
                mOnCheck();
            }
        }
        GameObject.DestroyImmediate(this.gameObject);
    }

    void OnClickCancel()
    {
        if (m_cb)
            m_cb.SendMessage("OnMessageBoxClickCancel", SendMessageOptions.DontRequireReceiver);
        if (mOnCancel != null)
        {
            mOnCancel();
        }
        GameObject.DestroyImmediate(this.gameObject);
    }

    void OnCheck()
    {
        if (OK_Sprite.gameObject.active)
        {
            OK_Sprite.gameObject.SetActive(false);
        }
        else
        {
            OK_Sprite.gameObject.SetActive(true);
        }
    }
}
