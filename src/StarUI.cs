using UnityEngine;

/// <summary>
/// The constellation map: the star shown (CurAnimpoint) and the effect played on a star that has
/// reached its full level, placed at the star's map position (Xsitz, Ysitz of the star table).
/// </summary>
public class StarUI : MonoBehaviour
{
    public GameObject m_FullUpgradeEffect;
    public float m_FullUpgradeTime = 1.5f;

    private int mCurAnimpoint;

    public int CurAnimpoint
    {
        get { return mCurAnimpoint; }
        set { mCurAnimpoint = value; }
    }

    public void PlayFullUpgradeAnimation(int number)
    {
        float x = CDataMgr.Star.GetData<float>(number, CStarTableField.XSitZ);
        float y = CDataMgr.Star.GetData<float>(number, CStarTableField.YSitZ);
        m_FullUpgradeEffect.transform.localPosition = new Vector3(x, y, m_FullUpgradeEffect.transform.localPosition.z);
        m_FullUpgradeEffect.SetActive(true);
        CancelInvoke("HideFullUpgradeEffect");
        Invoke("HideFullUpgradeEffect", m_FullUpgradeTime);
    }

    void HideFullUpgradeEffect()
    {
        m_FullUpgradeEffect.SetActive(false);
    }
}
