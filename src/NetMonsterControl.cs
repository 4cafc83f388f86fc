using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The equipment models hung on a fighter whose looks come over the network (a PVP player): one
/// model per weapon style, a new one replacing the old.
/// </summary>
public class NetMonsterControl : MonoBehaviour
{
    private Dictionary<ENUM_WEAPON_STYLE, GameObject> m_EquipModels = new Dictionary<ENUM_WEAPON_STYLE, GameObject>();

    public void InitEquipModel(GameObject model, ENUM_WEAPON_STYLE style)
    {
        if (model == null)
        {
            return;
        }
        GameObject old;
        if (m_EquipModels.TryGetValue(style, out old) && old != null && old != model)
        {
            Destroy(old);
        }
        model.transform.parent = transform;
        model.transform.localPosition = Vector3.zero;
        m_EquipModels[style] = model;
    }
}
