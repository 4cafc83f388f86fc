/*
 * Fades every child widget in, keeps them visible, then fades them out. ShowUI starts a fade-in
 * only when not already shown and restarts the hold timer. Update starts the fade-out once the
 * timer runs out. Each widget tween reports to OneWidgetTweenColorEnd, which counts visible
 * widgets and sends TweenColorEnd to this GameObject when the count falls to zero.
 */
using UnityEngine;

public class UIFade : MonoBehaviour 
{
    public float m_KeepVisableInterval = 2;
    public float m_FadeInInterval = 1;
    public float m_FadeOutInterval = 3;
    private bool disappear;
    private int m_AllWidgetCnt;
    private int m_CurVisiableWidgetCnt;
    private float m_CurrentVisable;

    public void ShowUI()
    {
        if (!disappear)
        {
            StartGOAlpha(0,1,m_FadeInInterval);
        }
        disappear = true;
        m_CurrentVisable = m_KeepVisableInterval;
    }

    void Update()
    {
        if (disappear)
        {
            m_CurrentVisable -= Time.deltaTime;
            if (m_CurrentVisable <= 0)
            {
                StartGOAlpha(1,0,m_FadeOutInterval);
                disappear = false;
            }
        }
    }

    void OneWidgetTweenColorEnd(TweenColor tc)
    {
        // A finished fade-in raises the count and a finished fade-out lowers it: three widgets
        // reach 3, and the third fade-out brings it to 0 and sends the message.
        if (tc.to.a == 1) m_CurVisiableWidgetCnt++;
        else m_CurVisiableWidgetCnt--;

        if (m_CurVisiableWidgetCnt <=0)
        {
            base.SendMessage("TweenColorEnd",SendMessageOptions.DontRequireReceiver);
        }
    }

    void StartGOAlpha(float sa, float ea, float duration)
    {
        UIWidget[] widgets = this.gameObject.GetComponentsInChildren<UIWidget>(true);

        foreach( UIWidget wid in widgets)
        {
            Color startvalue = wid.color;
            // Alpha jumps to the start value at once; only alpha changes and RGB is kept.
            startvalue.a = sa;
            wid.color = startvalue;
            Color endvalue = wid.color;
            endvalue.a = ea;
			
            TweenColor tc = TweenColor.Begin(wid.gameObject,duration,endvalue);
            tc.callWhenFinished = "OneWidgetTweenColorEnd";
            tc.eventReceiver = this.gameObject;
        }
    }
}
