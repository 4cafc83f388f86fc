/*
 * Asset data for a screen effect: a curve, a texture and a colour that defaults to white.
 */
using UnityEngine;

public class ScreenEffectAsset : ScriptableObject {
	public AnimationCurve m_Curve;                //曲线
    public Texture m_Texture;
    public Color m_Color = Color.white;
}
