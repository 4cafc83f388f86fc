/*
 * Counts frames, and each time more than one real second has passed it writes the count to a label
 * and starts over; for example, 58 frames in 1.02 s shows FPS:58.
 */
using UnityEngine;

public class FPS : MonoBehaviour {
    public UILabel mFPSLabel;
    float time;
    int c;
	// Use this for initialization
	void Start () {
        // Real time is used so the reading ignores Time.timeScale.
        time = Time.realtimeSinceStartup;
        if(mFPSLabel == null)
        {
            mFPSLabel = gameObject.GetComponent<UILabel>();
        }
	}
	
	// Update is called once per frame
	void Update () 
    {	
        c++;
        if (Time.realtimeSinceStartup - time > 1)
        {
            time = Time.realtimeSinceStartup;
            if (mFPSLabel != null)
            {
                mFPSLabel.text = "FPS:" + c.ToString();
            }
            c = 0;
        }
	}
}
