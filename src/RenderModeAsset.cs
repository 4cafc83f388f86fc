/*
 * Asset pairing additive and alpha-blend EasyMotion2D render mode settings.
 */
using UnityEngine;

public class RenderModeAsset : ScriptableObject {
    public EasyMotion2D.SpriteRenderModeSetting m_Additive;
    public EasyMotion2D.SpriteRenderModeSetting m_AlphaBlend;
}
