/*
 * Arena entrance screen, split into two halves by the screen diagonal. A click on one side opens
 * the room lobby, a click on the other opens the asynchronous arena. Each side works only if the
 * quest linked to its button-open entry is accepted, finishable or finished, which Awake checks
 * once. While m_IsGuide is set, a click only hides this screen.
 */
using net_protocol;
using System;
using UnityEngine;

public class PVPMain : MonoBehaviour
{
    public GameObject PvpBack;
    public GameObject PvpRoleInfo;
    public GameObject PvpHall;
    public GameObject PvpAsync;
    public GameObject PvpZSZZBtn;
    public bool m_IsGuide;

    /// <summary>
    /// Button-open table ids whose linked quests unlock the async arena and the lobby.
    /// </summary>
    public int PvpAsyncOpenId = 31; // "竞技场异步开启";
    public int PvpOpenId = 32; // "竞技场开启";
    /// <summary>
    /// Both start false; the quest checks below turn them on.
    /// </summary>
    private bool m_bPvpEnable = false;
    private bool m_bPvpAsyncEnable = false;

    // 按下
    private bool m_bPressed;
    // 渐隐
    private bool m_bFading;
    
    // 渐隐速度
    public float FadeSpeed = 1.0f;
    private float m_currentAlpha;
    // 切割线
    private Vector2 m_vCutLine;
    // 记录按下位置
    private Vector2 m_vLastTouch;

    // 子界面元素
    private UIWidget[] childWidgets;

    [SerializeField]
    public UITexture m_TexBack;


    void Awake()
    {
        m_vCutLine = new Vector2(Screen.width, Screen.height);
        // Inactive children are included so that OnEnable can restore their alpha too.
        childWidgets = gameObject.GetComponentsInChildren<UIWidget>(true);

        // 检测是否开放
        {
            // The lobby unlocks once this quest is in any of the three quest lists.
            int questIDbk1 = (int)CDataMgr.ButtonOpen.GetData(PvpOpenId, WDB_ButtonOpen.QuestID);    // 开放竞技场开启
            if (Client.QuestMgr.AcceptedQuests.Contains(questIDbk1)
                || Client.QuestMgr.FinishableQuests.Contains(questIDbk1)
                || Client.QuestMgr.FinishedQuests.Contains(questIDbk1))
            {                
                m_bPvpEnable = true;
            }

            int questIDbk2 = (int)CDataMgr.ButtonOpen.GetData(PvpAsyncOpenId, WDB_ButtonOpen.QuestID);    // 开放竞技场开启
            if (Client.QuestMgr.AcceptedQuests.Contains(questIDbk2)
                || Client.QuestMgr.FinishableQuests.Contains(questIDbk2)
                || Client.QuestMgr.FinishedQuests.Contains(questIDbk2))
            {
                m_bPvpAsyncEnable = true;
            }
        }

        m_TexBack.material.mainTexture = (Texture)Singleton<Client>.Instance.BundleManager.SyncLoadTex("UITexture/PVPMain/arenainback.jpg", false);
    }
    void OnEnable()
    {
        foreach (UIWidget item in childWidgets)
        {
            // Every child widget gets full opacity back each time the screen is shown.
            item.color = new Color(item.color.r, item.color.g, item.color.b, 1.0f);
        }
    }
    private void OpenPvpHall()
    {
        if (m_bPvpEnable)
        {
            PvpBack.SetActive(true);
            PvpRoleInfo.SetActive(true);
            PvpHall.SetActive(true);
            m_bFading = true;
            m_currentAlpha = 1f;
            // This is the same activity check used by PVPHall and PVPOpenZSZZ.
            if (Client.ActivityMgr.HasRunActivity(9) || Client.ActivityMgr.PvpZSZZBeDoing)
            {
                PvpZSZZBtn.GetComponent<UIImageButton>().enable = true;
            }
            else
            {
                PvpZSZZBtn.GetComponent<UIImageButton>().enable = false;
            }   
        }
    }

    private void OpenPvpAsync()
    {
        gameObject.SetActive(false);
        if (m_bPvpAsyncEnable)
        {
            PvpBack.SetActive(true);
            PvpRoleInfo.SetActive(true);
            PvpAsync.SetActive(true);
            m_bFading = true;
            m_currentAlpha = 1f;
            m_IsGuide = false;
        }
    }

    void OnClick()
    {
        // The screen hides itself before either panel opens, even when the chosen side is locked.
        gameObject.SetActive(false);
        // Cross product of the click position with the vector to the top-right corner. A positive
        // value means the click lies below the bottom-left to top-right diagonal. On a 1000x500
        // screen, a click at (800, 100) gives 800*500 - 100*1000 = 300000 and opens the lobby; a
        // click at (100, 400) gives -350000 and opens the async arena.
        float isLeftOrRight = Input.mousePosition.x * m_vCutLine.y - Input.mousePosition.y * m_vCutLine.x;
        if (isLeftOrRight > 0)
        {
            if (!m_IsGuide)
            {
                OpenPvpHall();
            }
        }
        else
        {
            if (!m_IsGuide)
            {
                OpenPvpAsync();
            }
        }
    }
}
