using UnityEngine;

/// <summary>
/// A line of the final-battle bracket: laid out along or across the page and stretched to its
/// node's scale; lit when a player who won through it is on it.
/// </summary>
public class PvsRankBattPath : MonoBehaviour
{
    public UISprite m_Path;
    public GameObject m_Light;

    public void SetData(bool bVertical, Vector3 scale)
    {
        m_Path.transform.localEulerAngles = new Vector3(0f, 0f, bVertical ? 90f : 0f);
        m_Path.transform.localScale = scale;
        m_Light.transform.localEulerAngles = m_Path.transform.localEulerAngles;
        m_Light.transform.localScale = scale;
    }

    public void SetActive(bool lit)
    {
        m_Light.SetActive(lit);
    }
}
