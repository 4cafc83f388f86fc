/*
 * Main goddess screen. Start requests the prices and the award data. The GetGoddessPrice event
 * delivers the remaining seconds, the goddess ids, their prices and the id already prayed to.
 * RefreshUI starts the countdown, spawns one card per goddess, and then fires the pray-success
 * notice for prayID so the matching card lights up. It also sets GoddessMgr.isPrayed. Update
 * advances the countdown once per second, and OnOpenAward opens a fresh award panel.
 */
using UnityEngine;

public class GoddessContoller : MonoBehaviour {

    public GameObject m_awardPrefab;
    public GameObject m_goddessPrefab;
    public GameObject m_parent;

    public UILabel m_Time;

    private GameObject m_award;

    /// <summary>
    /// These three fields drive the countdown: the flag turns on the ticking, mDelta adds up frame
    /// time, and seconds holds what is left.
    /// </summary>
    private bool m_updateTimeFlag;
    private float mDelta;
    private int seconds;

    void Awake()
    {
        Singleton<Client>.Instance.GetGoddessPrice += RefreshUI;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.GetGoddessPrice -= RefreshUI;
    }

	// Use this for initialization
	void Start ()
	{
        CClientSendMessage.SendGetGoddessPrice();
        CClientSendMessage.SendGetGoddessAward();
	}

    private void RefreshUI(int durtion, System.Collections.Generic.List<int> goddessIDs, System.Collections.Generic.List<int> prices, int prayID)
    { 
        seconds = durtion;
        m_updateTimeFlag = true;
        // Draws the clock at once instead of waiting a full second for the first tick.
        updateTimes();


        for (int i = 0, count = goddessIDs.Count; i < count; i++)
        { 
            int gid = goddessIDs[i];
            // prices[i] goes with goddessIDs[i], so the two lists are read in parallel by index.
            int price = prices[i];

            GameObject goddess = NGUITools.AddChild(m_parent, m_goddessPrefab);
            if (goddess != null)
            {
                GoddessCellController ctrl = goddess.GetComponent<GoddessCellController>();
                ctrl.SetData(gid, price);
            }
        }
        UIGrid grid = m_parent.GetComponent<UIGrid>();
        grid.repositionNow = true;

        // Runs after the cards are created, so their PrayEffect handlers are already subscribed
        // and the card with this id can show its effect.
        Client.DoGoddessPraySuccess(prayID);
        Debug.Log("prayID="+prayID);
        // Any prayID above 0 counts as already prayed; 0 or a negative value means not prayed.
        Client.GoddessMgr.isPrayed = (prayID > 0) ? true : false;
    }

    void Update()
    {
        if (m_updateTimeFlag)
        {
            // Frame time adds up until one second has passed; the reset to 0 below drops any time
            // beyond that second.
            mDelta += Time.deltaTime;
            if (mDelta >= 1)
            {
                updateTimes();
                mDelta = 0;
            }
        }
    }

    private void updateTimes()
    {
        if (seconds > 0)
        {
            // For example, 3725 seconds gives 3725/3600%60 = 1 hour, 3725/60%60 = 2 minutes and
            // 3725%60 = 5 seconds, shown as "01:02:05".
            int hours = seconds / 3600 % 60;
            int minutes = seconds / 60 % 60;
            int sec = seconds % 60;

            string clock = string.Format("{0:d2}:{1:d2}:{2:d2}", hours, minutes, sec);
            m_Time.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3223), clock);
            // The decrement comes after display, so the clock shows the starting value first and
            // reaches 00:00:00 on the tick after 1.
            seconds--;
        }
        else
        {
            // Stopping the flag ends the ticking in Update until the next RefreshUI.
            m_updateTimeFlag = false;
            m_Time.text = string.Format(CDataMgr.GetText(EClientText.E_CT_3223), "00:00:00");
        }
    }

    private void OnOpenAward()
    { 
        if(m_award != null)
        {
            // The old panel is removed at once, so only one award panel exists under this object.
            DestroyImmediate(m_award);
            m_award = null;
        }

        m_award = NGUITools.AddChild(this.gameObject, m_awardPrefab);
        m_award.transform.localPosition = new Vector3(0, 0, -2);
    }
}
