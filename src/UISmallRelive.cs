/*
 * Arms a one-shot revive from Display and passes 1 to the handler once, either from a click or
 * from an auto-fight countdown run in Update. There is no give-up answer, and it reuses UIRelive's
 * handler delegate type.
 */
using UnityEngine;

/// <summary>
/// The small revive button of a team fight: shows the revives left and answers 1 to the handler
/// when clicked; with auto-fight on it revives by itself after AutoTime seconds.
/// </summary>
public class UISmallRelive : MonoBehaviour
{
    public UILabel CountLabel;
    public UILabel TimeLabel;
    public GameObject ReliveButton;
    public float AutoTime = 3f;

    private UIRelive.OperateDHandler m_Handler;
    private bool m_bAuto;
    private bool m_bAnswered = true;
    private float m_fTimeLeft;

    void Awake()
    {
        if (ReliveButton != null)
        {
            Button.SetDelegateToButton(ReliveButton, OnReliveClick);
        }
    }

    public void Display(int totalCount, int currCount, UIRelive.OperateDHandler handler, bool auto)
    {
        m_Handler = handler;
        m_bAuto = auto;
        // With no revives left it starts already answered, so clicks and the countdown do nothing.
        m_bAnswered = currCount >= totalCount;
        m_fTimeLeft = AutoTime;
        if (CountLabel != null)
        {
            CountLabel.text = (totalCount - currCount) + "/" + totalCount;
        }
        if (TimeLabel != null)
        {
            TimeLabel.gameObject.SetActive(auto);
        }
        gameObject.SetActive(true);
    }

    public void DestroyAll()
    {
        m_Handler = null;
        Destroy(gameObject);
    }

    void Update()
    {
        // Without auto-fight the timer never runs, and only a click can answer.
        if (m_bAnswered || !m_bAuto)
        {
            return;
        }
        m_fTimeLeft -= Time.deltaTime;
        if (TimeLabel != null)
        {
            TimeLabel.text = Mathf.CeilToInt(Mathf.Max(0f, m_fTimeLeft)).ToString();
        }
        if (m_fTimeLeft <= 0f)
        {
            OnReliveClick();
        }
    }

    private void OnReliveClick()
    {
        // Shared by the click and the timeout; the flag limits the handler to one call per
        // Display.
        if (m_bAnswered)
        {
            return;
        }
        m_bAnswered = true;
        if (m_Handler != null)
        {
            m_Handler(1);
        }
    }
}
