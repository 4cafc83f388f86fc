using UnityEngine;
using EasyMotion2D;

/// <summary>
/// One pooled effect object of an animation tree: its sprite animation and renderer, the clip it
/// plays, how long it has run and lasts (-1 runs until hidden), and the bone it follows.
/// </summary>
public class EffectNode
{
    public GameObject obj;
    public Transform transform;
    public SpriteAnimation animation;
    public SpriteRenderer renderer;
    public string strAnimationName;
    public string strComponent;
    public int depthOffset;
    public float fCurrentTime;
    public float fLength;
    public float fOffsetX;
    public float fOffsetY;

    public EffectNode()
    {
    }
}
