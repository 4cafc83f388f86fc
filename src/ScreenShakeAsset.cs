/*
 * Asset describing a screen shake: its type, a curve and a scale factor that defaults to 1.
 */
using UnityEngine;

public class ScreenShakeAsset : ScriptableObject {
    public enum ShakeType
    { 
        E_ST_RL,
        E_ST_UD,
        E_ST_FN,

        
    }

    public ShakeType m_ShakeType = ShakeType.E_ST_RL;
	public AnimationCurve m_Curve;                //曲线
    public float m_fScale = 1f;
}
