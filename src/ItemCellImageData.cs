using UnityEngine;

/// <summary>
/// The icon of an item cell; a null or empty icon name hides it.
/// </summary>
public class ItemCellImageData : MonoBehaviour
{
    public UITexture m_Texture;

    public void SetImageData(string icon)
    {
        if (string.IsNullOrEmpty(icon))
        {
            m_Texture.enabled = false;
            return;
        }
        m_Texture.material = Singleton<TextureMgr>.Instance.GetMaterial(icon, m_Texture);
        m_Texture.enabled = true;
    }
}
