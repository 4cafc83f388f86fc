/*
 * Guide hint box that, after its link button is clicked, replays clicks on other UI objects named
 * in a comma-separated list. PutData2UI queues the names and OnLinkButtonClick arms Update. Update
 * handles the head of the queue once every m_SendClickMsgFrameCnt frames and hides the box after a
 * click. When the queue is empty it deactivates the box, and OnDisable then destroys it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGuideHintBox : MonoBehaviour {
    public UILabel m_labelTitle;
    public UILabel m_labelAwardContent;

    public UILabel m_labelAutoCloseDesc;

    public UISprite m_SpIcon;

    bool m_BtnBeClick = false;
    Queue<string> m_LinkButton = new Queue<string>();

    static readonly int m_SendClickMsgFrameCnt = 15;

    int m_data;
    void OnDisable()
    {
        GameObject.Destroy(this.gameObject);
    }

    void TweenColorEnd()
    {
        GameObject.Destroy(this.gameObject);
    }

    //Title: name of requirement UIIcon icon: icon of reqirement txt:you can use UIHyperText
    //data:details of this requirement
    public void PutData2UI(string title, string txt, string iconname, string linkbtn, int data)
    {
        m_labelTitle.text = title;
        m_labelAwardContent.text = txt;
        m_SpIcon.spriteName = iconname;
        m_SpIcon.MakePixelPerfect();
        m_data = data;
        char[] charSeq = new char[] { ',' };
        // Empty entries are dropped: "BagBtn,,EquipCraft" queues BagBtn, then EquipCraft.
        string[] buttons = linkbtn.Split(charSeq, System.StringSplitOptions.RemoveEmptyEntries);
        foreach (string btn in buttons)
        {
            m_LinkButton.Enqueue(btn);
        }
    }

    void OnLinkButtonClick()
    {
        m_BtnBeClick = true;
    }

    void Update()
    {
        if(!m_BtnBeClick)
        {
            return;
        }
        // Acts only when Time.frameCount is a multiple of 15, so queued clicks are at least 15
        // frames apart.
        if ((Time.frameCount % m_SendClickMsgFrameCnt != 0))
            return;

        if (m_LinkButton.Count != 0)
        {
            string bname = m_LinkButton.Peek();
            // EquipCraft is handled without a GameObject lookup: it opens crafting with m_data.
            if (bname == "EquipCraft")
            {
                Client.GuideMgr.OpenCraft(m_data);
                m_LinkButton.Dequeue();
                return;
            }
            // A name that is not found stays at the head of the queue and is tried again on a
            // later 15th frame.
            GameObject obj = GameObject.Find(bname);
            if (obj != null)
            {
                if (bname == "BigbuttonBtn")
                {
                    MainFunctionButtonMove movel = obj.GetComponent<MainFunctionButtonMove>();
                    // When the button's MainFunctionButtonMove is not Inside, the name is dropped
                    // and the box hidden without sending OnClick.
                    if(!movel.Inside)
                    {
                        m_LinkButton.Dequeue();
                        HideSelf();
                        return;
                    }
                }
                obj.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                m_LinkButton.Dequeue();

                HideSelf();
            }
        }
        else
        {
            m_BtnBeClick = true;
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Makes every child widget fully transparent and starts a 0.01-second tween with no finish
    /// callback or receiver, so no TweenColorEnd follows and the object stays active.
    /// </summary>
    void HideSelf()
    {
        UIWidget[] widgets = this.gameObject.GetComponentsInChildren<UIWidget>(true);
        foreach (UIWidget wid in widgets)
        {
            Color startvalue = wid.color;
            startvalue.a = 0;
            wid.color = startvalue;
            Color endvalue = wid.color;
            endvalue.a = 0;
            TweenColor tc = TweenColor.Begin(wid.gameObject, 0.01f, endvalue);
            tc.callWhenFinished = "";
            tc.eventReceiver = null;
        }
    }
}
