using UnityEngine;

/// <summary>
/// Shakes the 2D camera it sits on: after Apply the camera is offset by the asset's curve times its
/// scale, left-right, up-down or both, until the curve's last key; then it is back in place.
/// </summary>
public class ScreenShake : MonoBehaviour
{
    public ScreenShakeAsset m_Asset;

    private float m_fTime = -1f;
    private Vector3 m_vOffset = Vector3.zero;

    public void Load(string path)
    {
        ScreenShakeAsset asset = Resources.Load(path, typeof(ScreenShakeAsset)) as ScreenShakeAsset;
        if (asset != null)
        {
            m_Asset = asset;
        }
    }

    public void Apply()
    {
        if (m_Asset != null && m_Asset.m_Curve != null && m_Asset.m_Curve.length > 0)
        {
            m_fTime = 0f;
        }
    }

    void Update()
    {
        transform.position -= m_vOffset;
        m_vOffset = Vector3.zero;
    }

    void LateUpdate()
    {
        if (m_fTime < 0f || m_Asset == null || m_Asset.m_Curve == null)
        {
            return;
        }
        m_fTime += Time.deltaTime;
        Keyframe[] keys = m_Asset.m_Curve.keys;
        if (keys.Length == 0 || m_fTime > keys[keys.Length - 1].time)
        {
            m_fTime = -1f;
            return;
        }
        float value = m_Asset.m_Curve.Evaluate(m_fTime) * m_Asset.m_fScale;
        switch (m_Asset.m_ShakeType)
        {
            case ScreenShakeAsset.ShakeType.E_ST_RL:
                m_vOffset = new Vector3(value, 0f, 0f);
                break;
            case ScreenShakeAsset.ShakeType.E_ST_UD:
                m_vOffset = new Vector3(0f, value, 0f);
                break;
            default:
                m_vOffset = new Vector3(value, value, 0f);
                break;
        }
        transform.position += m_vOffset;
    }
}
