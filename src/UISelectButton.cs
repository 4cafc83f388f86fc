using UnityEngine;

/// <summary>
/// A button that can be switched off: disabled, its collider is off and its sprite shows
/// disableSprite (normalSprite when enabled).
/// </summary>
public class UISelectButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string disableSprite;

    private bool m_Enable = true;

    public bool enable
    {
        get { return m_Enable; }
        set
        {
            m_Enable = value;
            Collider col = gameObject.collider;
            if (col != null)
            {
                col.enabled = value;
            }
            string spriteName = value ? normalSprite : disableSprite;
            if (target != null && !string.IsNullOrEmpty(spriteName))
            {
                target.spriteName = spriteName;
            }
        }
    }
}
