using System;
using UnityEngine;

/// <summary>
/// One light on the god light map; a click passes the light to the handler given in SetData.
/// Big lights show m_BigSprite, the others m_SmallSprite.
/// </summary>
public class WingMapVirtue : MonoBehaviour
{
    public UISprite m_Sprite;
    public string m_BigSprite;
    public string m_SmallSprite;

    private St_WingMapLight mCurLight;
    private Action<St_WingMapLight> mClickHandle;

    public St_WingMapLight CurLight
    {
        get { return mCurLight; }
    }

    public void SetData(St_WingMapLight light, Action<St_WingMapLight> handle)
    {
        mClickHandle = handle;
        RefreshData(light);
    }

    public void RefreshData(St_WingMapLight light)
    {
        mCurLight = light;
        m_Sprite.spriteName = light.Type == WingMapLightType.Big ? m_BigSprite : m_SmallSprite;
    }

    /// <summary>
    /// Flies from one place to the other at the given speed (units per second), then is destroyed.
    /// </summary>
    public void PalyMoveEffect(Vector3 from, Vector3 to, float speed)
    {
        transform.localPosition = from;
        float duration = speed > 0f ? Vector3.Distance(from, to) / speed : 0f;
        TweenPosition tween = TweenPosition.Begin(gameObject, duration, to);
        tween.eventReceiver = gameObject;
        tween.callWhenFinished = "OnMoveEnd";
    }

    void OnMoveEnd()
    {
        Destroy(gameObject);
    }

    void OnClick()
    {
        if (mClickHandle != null)
        {
            mClickHandle(mCurLight);
        }
    }
}
