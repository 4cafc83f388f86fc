/*
 * Locks a ghost UI button while no ghost is equipped. EquipGhost(false) turns off the collider and
 * shows m_DisableName, and true restores both. Every OnEnable locks the button until the next
 * EquipGhost(true).
 */
using UnityEngine;

/// <summary>
/// 精灵UI按钮禁用
/// </summary>
public class GhostUIButtonDisable : MonoBehaviour {

    public UISprite m_BackGround;
    public string m_DisableName;
    public string m_NormalName;

    void Awake()
    {
        Client.Instance.EquipGhost += DisableButton;
    }

    void OnDestroy()
    {
        Client.Instance.EquipGhost -= DisableButton;
    }


    void OnEnable()
    {
        DisableButton(false);
    }

    void Update()
    {

    }

    public void DisableButton(bool flag)
    {
        collider.enabled = flag;
        if (flag == true)
        {
            ChangeSprite(m_NormalName);
        }
        else
        {
            ChangeSprite(m_DisableName);
        }
    }

    void ChangeSprite(string name)
    {
        // The sprite is assigned only when it differs from the current one.
        if (!m_BackGround.spriteName.Equals(name))
        {
            m_BackGround.spriteName = name;
        }
    }
}
