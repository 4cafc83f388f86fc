using UnityEngine;

/// <summary>
/// The "go on" arrow of the battle screen, shown blinking once a wave is cleared until the next
/// monsters come.
/// </summary>
public class GoEffect : MonoBehaviour
{
    public GameObject Arrow;
    public float BlinkTime = 0.5f;

    private bool m_bWorking;
    private float m_fBlink;

    public bool Working
    {
        get { return m_bWorking; }
    }

    public void Play()
    {
        m_bWorking = true;
        m_fBlink = 0f;
        gameObject.SetActive(true);
        if (Arrow != null)
        {
            Arrow.SetActive(true);
        }
    }

    public void Stop()
    {
        m_bWorking = false;
        if (Arrow != null)
        {
            Arrow.SetActive(false);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (!m_bWorking || Arrow == null)
        {
            return;
        }
        m_fBlink += Time.deltaTime;
        if (m_fBlink >= BlinkTime)
        {
            m_fBlink = 0f;
            Arrow.SetActive(!Arrow.activeSelf);
        }
    }
}
