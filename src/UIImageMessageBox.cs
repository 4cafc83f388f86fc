/*
 * Image message box that forwards its button events to CallbackGO by SendMessage, with no receiver
 * required: OK sends OnImageMessageBoxClickOK and close sends OnImageMessageBoxClickCancel. With
 * no callback object set, or once it is destroyed, clicks do nothing; the box does not close
 * itself.
 */
using UnityEngine;

public class UIImageMessageBox : MonoBehaviour {
    public UILabel m_LabelMessage;
    public UISprite m_SprTitle;
    public UISprite m_SprContent;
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

    public UISprite SpriteTitle
    {
        get { return m_SprTitle; }
        set { m_SprTitle = value; }
    }

    public UISprite SpriteContent
    {
        get { return m_SprContent; }
        set { m_SprContent = value; }
    }

    void Start () {
	
	}
	
    void OnClickOK()
    {
        if (m_cb)
            m_cb.SendMessage("OnImageMessageBoxClickOK", SendMessageOptions.DontRequireReceiver);
    }

    void OnClose()
    {
        if (m_cb)
            m_cb.SendMessage("OnImageMessageBoxClickCancel", SendMessageOptions.DontRequireReceiver);
    }
}
