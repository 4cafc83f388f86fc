using System.Collections;
using UnityEngine;

/// <summary>
/// The constellation map: the star shown (CurAnimpoint) in the upgrade panel, refreshed as the server's
/// constellation data arrives, and the effect played on a star that has reached its full level, placed
/// at the star's map position (Xsitz, Ysitz of the star table).
/// </summary>
public class StarUI : MonoBehaviour
{
    public GameObject m_FullUpgradeEffect;
    public float m_FullUpgradeTime = 1.5f;
    public StarUpgradeUIController m_UpgradeUI;

    private int mCurAnimpoint;

    public int CurAnimpoint
    {
        get { return mCurAnimpoint; }
        set { mCurAnimpoint = value; }
    }

    void Awake()
    {
        Client.Instance.ConstellationGet += RefreshStar;
        Client.Instance.UpdateStarPro += RefreshStar;
        Client.Instance.ConstellationOpenStar += ShowStar;
    }

    void OnDestroy()
    {
        Client.Instance.ConstellationGet -= RefreshStar;
        Client.Instance.UpdateStarPro -= RefreshStar;
        Client.Instance.ConstellationOpenStar -= ShowStar;
    }

    void Start()
    {
        m_UpgradeUI.SetNextBtnHandle(ShowNextStar);
        ArrayList stars = Client.StarMgr.GetStarList();
        if (stars.Count > 0)
        {
            ShowStar(((Star)stars[0]).GetNumber());
        }
    }

    /// <summary>
    /// Shows the star's level and bonuses and its constellation's resonance in the upgrade panel.
    /// </summary>
    public void ShowStar(int number)
    {
        mCurAnimpoint = number;
        m_UpgradeUI.SetNomalVisible(true);
        m_UpgradeUI.SetResanceVisible(true);
    }

    /// <summary>
    /// The star after the shown one in star table order, back to the first after the last.
    /// </summary>
    void ShowNextStar()
    {
        ArrayList stars = Client.StarMgr.GetStarList();
        for (int i = 0; i < stars.Count; i++)
        {
            if (((Star)stars[i]).GetNumber() == mCurAnimpoint)
            {
                ShowStar(((Star)stars[(i + 1) % stars.Count]).GetNumber());
                return;
            }
        }
    }

    void RefreshStar()
    {
        if (mCurAnimpoint > 0)
        {
            ShowStar(mCurAnimpoint);
        }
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
