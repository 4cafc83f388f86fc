/*
 * Switches the kingdom screen between its child UIs according to the king-power step. RefreshUI is
 * subscribed to UpdateKingPowerInfo in Awake and removed in OnDestroy, so it keeps reacting while
 * the object is disabled. OnEnable also runs RefreshUI. Start loads the background texture once.
 * OnDestroy then clears the material so the loaded texture is no longer referenced.
 */
using net_protocol;
using UnityEngine;

public class GvGKingDomUI : MonoBehaviour
{
    /// <summary>
    /// Indexed by KingDomUIState value minus one, so the array order must follow the enum values.
    /// </summary>
    public GameObject[] m_UIs;
    public UITexture m_backGround;

    void Awake()
    {
        Singleton<Client>.Instance.UpdateKingPowerInfo += this.RefreshUI;
    }

    void Start()
    {
        this.BackGround();
    }

    void OnEnable()
    {
        this.RefreshUI();
    }

    void RefreshUI()
    {
        // Step 0 shows the discussion hall, and every other step shows the king fight UI.
        if((int)Client.GVGMgr.GetKingPowerStep() == 0)
        {
            OpenOneUI(KingDomUIState.DiscussHallUI);
        }
        else
        {
            OpenOneUI(KingDomUIState.KingFightUI);
        }
    }

    void BackGround()
    {
        if ((m_backGround != null))
        {
            // Nothing is applied when the texture fails to load, leaving the widget as it was.
            var tempText = Singleton<Client>.Instance.BundleManager.SyncLoadTex("UITexture/Pvstride/shiniebeijing_ui.jpg", false);
            if ((tempText != null))
            {
                Shader sh = Shader.Find("Unlit/Transparent Colored");
                // A new Material is built for the widget here, so it can be given its own texture.
                Material ma = new Material(sh);
                m_backGround.material = ma;
                m_backGround.material.mainTexture = tempText;
                m_backGround.depth = 1;
                m_backGround.transform.localScale = new Vector3(960f, 640f, 1f);
            }
        }
    }

    void OnCloseKingDom()
    {
        CClientSendMessage.SendGetOpenGvgPageData();  //请求关闭GVG，并重新进入时调用
    }

    void CloseAllUI()
    {
        foreach (var item in m_UIs)
        {
            item.SetActive(false);
        }
    }

    /// <summary>
    /// A state whose value is 1 opens m_UIs[0]. A value of 0 or less gives a negative index, which
    /// returns without hiding anything.
    /// </summary>
    void OpenOneUI(KingDomUIState state)
    {
        int index = (int)state - 1;
        if (index >= 0)
        {
            CloseAllUI();
            m_UIs[index].SetActive(true);
        }
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.UpdateKingPowerInfo -= this.RefreshUI;
        if (m_backGround != null && m_backGround.material != null)
        {
            m_backGround.material.mainTexture = null;
            m_backGround.material = null;
            m_backGround = null;
        }
    }
}
