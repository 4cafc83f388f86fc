/*
 * Shows a VIP level as digit sprites named "vipnb_" plus a number: m_vip2 shows the units digit,
 * and m_vip1 adds the tens digit for levels 10 and up and is hidden otherwise. OnEnable hides
 * m_vip1 while the stored level is below 10.
 */
using UnityEngine;

public class PlayerVip : MonoBehaviour {
    public UISprite m_vip1;
    public UISprite m_vip2;
    private int level = 0;

	void OnEnable () 
    {
        if(level < 10 && m_vip1 != null)
            m_vip1.enabled = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    /// <summary>
    /// 设置VIP等级
    /// </summary>
    /// <param name="lv">VIP等级</param>
    public void SetVipLevel(int lv)
    {
        // Returns only when both sprites are null.
        if (m_vip1 == null && m_vip2 == null) return;
        
        level = lv;

        // The tens sprite is hidden first, so a level of 0 or below shows no tens digit and leaves
        // m_vip2 as it was.
        m_vip1.enabled = false;

        if (level > 0) 
        {
            Vector3 v = m_vip2.gameObject.transform.localPosition;
               
            // Level 23 gives "vipnb_2" and "vipnb_3" with m_vip2 at x 45; level 7 gives "vipnb_7"
            // with m_vip2 at x 30.
            if (level > 9) 
            {
                m_vip1.enabled = true;

                m_vip1.spriteName = string.Format("vipnb_{0:d}", level / 10);
                m_vip1.MakePixelPerfect();

                m_vip2.spriteName = string.Format("vipnb_{0:d}", level % 10);
                m_vip2.MakePixelPerfect();

                v.x = 45;
                m_vip2.gameObject.transform.localPosition = v;
            }
            else 
            {
                m_vip2.spriteName = string.Format("vipnb_{0:d}", level);
                m_vip2.MakePixelPerfect();

                v.x = 30;
                m_vip2.transform.localPosition = v;
            }
        }
    }
}
