using UnityEngine;

/// <summary>
/// Shows the model of the god weapon being looked at (GodWeaponManager.CurWeaponID). There is one;
/// Instance() makes it when there is none. Hiding it (Visiable = false) deactivates its object.
/// </summary>
public class WeaponController : MonoBehaviour
{
    static WeaponController m_Instance;

    Vector3 m_StartPos;
    GameObject m_Model;

    public static WeaponController Instance()
    {
        if (m_Instance == null)
        {
            GameObject go = new GameObject("WeaponController");
            m_Instance = go.AddComponent<WeaponController>();
        }
        return m_Instance;
    }

    void Awake()
    {
        m_Instance = this;
        m_StartPos = transform.localPosition;
    }

    void OnDestroy()
    {
        if (m_Instance == this)
        {
            m_Instance = null;
        }
    }

    public bool Visiable
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    /// <summary>
    /// Back to where the model stood when it was made.
    /// </summary>
    public void PosReset()
    {
        transform.localPosition = m_StartPos;
    }

    /// <summary>
    /// Shows the current weapon's model (the table's animation prefab) afresh, so its animation
    /// starts again; no weapon or no prefab shows nothing.
    /// </summary>
    public void RefreshAnimation()
    {
        if (m_Model != null)
        {
            Destroy(m_Model);
            m_Model = null;
        }
        int weaponID = Client.GodWeaponMgr != null ? Client.GodWeaponMgr.CurWeaponID : 0;
        if (weaponID <= 0 || CDataMgr.GodWeapon == null)
            return;
        string prefabName = CDataMgr.GodWeapon.GetData<string>(weaponID, WDB_GodWeapon.GWAnimation);
        if (string.IsNullOrEmpty(prefabName))
            return;
        GameObject prefab = Singleton<Client>.Instance.BundleManager.LoadBundleResource(BundleManager.GetDownLoadAssetPath(prefabName), string.Empty, true, typeof(GameObject)) as GameObject;
        if (prefab != null)
        {
            m_Model = NGUITools.AddChild(gameObject, prefab);
        }
    }
}
