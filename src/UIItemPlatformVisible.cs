/*
 * On each enable, keeps this object active only if the platform config key is true and, when
 * visibleMinVipLevel is positive, the VIP level reaches it.
 */
using UnityEngine;

public class UIItemPlatformVisible : MonoBehaviour
{
    public string mVisibleKeyInPlatformConfig = null;

    public int visibleMinVipLevel = -1;

    void OnEnable()
    {
        bool visible = PlatformSDKConfig.SharedInstance().GetBoolConfig(mVisibleKeyInPlatformConfig, false);
        if (visible && visibleMinVipLevel>0)
        {
            visible = Client.VipMgr.Vip.Level >= visibleMinVipLevel;
        }
        this.gameObject.SetActive(visible);
    }
}
