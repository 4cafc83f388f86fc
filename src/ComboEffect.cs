using UnityEngine;

/// <summary>
/// The combo counter of the battle screen: shows the hits in a row from the second hit on, pops
/// at each new hit and hides when the combo breaks or after HideTime seconds without a hit.
/// </summary>
public class ComboEffect : MonoBehaviour
{
    public UILabel ComboLabel;
    public GameObject Root;
    public float HideTime = 3f;
    public float PopScale = 1.3f;
    public float PopTime = 0.15f;

    private float m_fLastHit = -1f;

    public void Play(int combo)
    {
        GameObject root = Root != null ? Root : gameObject;
        if (combo <= 1)
        {
            m_fLastHit = -1f;
            if (Root != null)
            {
                Root.SetActive(false);
            }
            else if (ComboLabel != null)
            {
                ComboLabel.text = string.Empty;
            }
            return;
        }
        root.SetActive(true);
        if (ComboLabel != null)
        {
            ComboLabel.text = combo.ToString();
            ComboLabel.transform.localScale = Vector3.one * PopScale;
            TweenScale.Begin(ComboLabel.gameObject, PopTime, Vector3.one);
        }
        m_fLastHit = Time.time;
    }

    void Update()
    {
        if (m_fLastHit >= 0f && Time.time - m_fLastHit > HideTime)
        {
            Play(0);
        }
    }
}
