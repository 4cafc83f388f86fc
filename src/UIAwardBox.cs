/*
 * Shows a titled award message with a countdown line. PutData2UI sets the texts and the seconds,
 * then Update counts down and rewrites the hint every frame while time remains. The box destroys
 * itself when disabled or when it gets a TweenColorEnd message, such as the one UIFade sends to
 * its own GameObject.
 */
using UnityEngine;

public class UIAwardBox : MonoBehaviour 
{
    public UILabel m_labelTitle;
    public UILabel m_labelAwardContent;
    public UILabel m_labelAutoCloseDesc;

    public float tick_time = 0;

    private bool disappear;
    
    public void Start()
    {
        FreshUICloseDesc();
    }

    void OnDisable()
    {
        GameObject.Destroy(this.gameObject);
    }

    void TweenColorEnd()
    {
        GameObject.Destroy(this.gameObject);
    }

    public void PutData2UI(string title, string txt, float interval_forclosehint)
    {
        m_labelTitle.text = title;
        m_labelAwardContent.text = txt;
        tick_time = interval_forclosehint;
        disappear = true;
    }

    void FreshUICloseDesc()
    {
        string closehint = string.Empty;
        // The remaining time is cast to int, so 4.9 seconds shows as 4.
        closehint = string.Format(CDataMgr.GetText(EClientText.E_CT_7003), (int)tick_time);
        m_labelAutoCloseDesc.text = closehint;
    }

    void Update()
    {
        if (disappear)
        {
            tick_time -= Time.deltaTime;
            if( tick_time > 0 )
            {
                FreshUICloseDesc();
            }
        }
    }
}
