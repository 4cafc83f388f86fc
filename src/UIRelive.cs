/*
 * Drives a one-shot revive prompt. Display arms it with a handler and a countdown, and Update
 * ticks the countdown each frame. A click or the timeout then calls Answer, which passes 1 or 0 to
 * the handler once per Display. The fight statistics panel stays hidden until SetSceneData is
 * called.
 */
using UnityEngine;

/// <summary>
/// The revive dialog of a battle: what a revive costs, how many are left and a countdown. Revive
/// answers 1 to the handler, giving up (or the countdown running out) answers 0; with auto-fight
/// on, the countdown revives while revives are left.
/// </summary>
public class UIRelive : MonoBehaviour
{
    public delegate void OperateDHandler(int type);

    public UILabel CoinLabel;
    public UILabel CountLabel;
    public UILabel TimeLabel;
    public UILabel AwardLabel;
    public GameObject ReliveButton;
    public GameObject GiveUpButton;
    public GameObject SceneDataRoot;
    public UILabel UseTimeLabel;
    public UILabel ComboLabel;
    public UILabel KillLabel;

    private OperateDHandler m_Handler;
    private bool m_bAuto;
    private bool m_bCanRelive;
    /// <summary>
    /// Starts true so Update does nothing until Display arms the dialog.
    /// </summary>
    private bool m_bAnswered = true;
    private float m_fTimeLeft;

    void Awake()
    {
        if (ReliveButton != null)
        {
            Button.SetDelegateToButton(ReliveButton, OnReliveClick);
        }
        if (GiveUpButton != null)
        {
            Button.SetDelegateToButton(GiveUpButton, OnGiveUpClick);
        }
        if (SceneDataRoot != null)
        {
            SceneDataRoot.SetActive(false);
        }
    }

    public void Display(int reliveCoin, int currCount, int totalCount, int uiTime, int award, OperateDHandler handler, bool auto)
    {
        m_Handler = handler;
        m_bAuto = auto;
        // currCount is the revives already used. With 3 of 3 used, the Relive button is hidden and
        // both a click and the timeout can only answer 0.
        m_bCanRelive = currCount < totalCount;
        m_bAnswered = false;
        m_fTimeLeft = uiTime;
        SetText(CoinLabel, reliveCoin.ToString());
        // Shows revives left over the total: currCount 1 and totalCount 3 give 2/3.
        SetText(CountLabel, (totalCount - currCount) + "/" + totalCount);
        SetText(AwardLabel, award.ToString());
        SetText(TimeLabel, uiTime.ToString());
        if (ReliveButton != null)
        {
            ReliveButton.SetActive(m_bCanRelive);
        }
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows how the fight went so far: seconds used, best combo and monsters killed.
    /// </summary>
    public void SetSceneData(GameObject center, int useTime, int maxCombo, int deathMonster)
    {
        if (center != null && transform.parent != center.transform)
        {
            transform.parent = center.transform;
        }
        if (SceneDataRoot != null)
        {
            SceneDataRoot.SetActive(true);
        }
        SetText(UseTimeLabel, useTime.ToString());
        SetText(ComboLabel, maxCombo.ToString());
        SetText(KillLabel, deathMonster.ToString());
    }

    public void DestroyAll()
    {
        // Destroy only takes effect later in the frame, so the handler is cleared first to stop a
        // pending Update from answering into it.
        m_Handler = null;
        Destroy(gameObject);
    }

    void Update()
    {
        if (m_bAnswered)
        {
            return;
        }
        m_fTimeLeft -= Time.deltaTime;
        // Rounds up and floors at zero: 2.3 seconds left shows 3, and a frame overshooting to
        // -0.01 shows 0.
        SetText(TimeLabel, Mathf.CeilToInt(Mathf.Max(0f, m_fTimeLeft)).ToString());
        if (m_fTimeLeft <= 0f)
        {
            // The timeout revives only with auto-fight on and a revive left; otherwise it gives
            // up.
            Answer(m_bAuto && m_bCanRelive ? 1 : 0);
        }
    }

    private void OnReliveClick()
    {
        if (m_bCanRelive)
        {
            Answer(1);
        }
    }

    private void OnGiveUpClick()
    {
        Answer(0);
    }

    private void Answer(int type)
    {
        // Lets the handler fire at most once per Display, even if a click and the timeout land in
        // the same frame.
        if (m_bAnswered)
        {
            return;
        }
        m_bAnswered = true;
        if (m_Handler != null)
        {
            m_Handler(type);
        }
    }

    private static void SetText(UILabel label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }
}
