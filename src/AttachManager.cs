/*
 * Keeps a list of effect nodes pinned to named sprite components of this object's animation. Start
 * registers binderHandler with the SpriteAnimation for position updates, and OnDestroy removes
 * that same delegate. Each time the handler runs, every node whose component is found is moved to
 * that component's position plus its offset, converted to world space, and given the bound
 * renderer's scale and a depth relative to it.
 */
using UnityEngine;
using EasyMotion2D;
using System.Collections.Generic;

public class AttachManager : MonoBehaviour
{
    /// <summary>
    /// Must be set: binderHandler reads its scale and depth for every node it finds.
    /// </summary>
    public EasyMotion2D.SpriteRenderer m_BindRenderer;

    public List<EffectNode> m_Nodes = new List<EffectNode>();

    /// <summary>
    /// Holds the exact delegate instance that Start added, so OnDestroy can remove it; null means
    /// nothing was registered.
    /// </summary>
    private SpriteAnimation.SpriteAnimatonDelegate moveDelegate;
    private EasyMotion2D.SpriteRenderer spriteRenderer;

    void Start()
    {
        if (moveDelegate == null)
        {
            spriteRenderer = GetComponent<EasyMotion2D.SpriteRenderer>();
            moveDelegate = new SpriteAnimation.SpriteAnimatonDelegate(binderHandler);
            GetComponent<SpriteAnimation>().AddComponentUpdateHandler(SpriteAnimationComponentUpdateType.Position, moveDelegate);
        }
        // The behaviour disables itself once set up because its work comes from the animation
        // callback, and that callback stays registered while it is disabled.
        enabled = false;
    }

    void OnDestroy()
    {
        if (moveDelegate != null)
        {
            GetComponent<SpriteAnimation>().RemoveComponentUpdateHandler(SpriteAnimationComponentUpdateType.Position, moveDelegate);
        }
    }

    void binderHandler(SpriteAnimation ani)
    {
        foreach (EffectNode node in m_Nodes)
        {
            SpriteTransform transform = spriteRenderer.GetSpriteTransform(node.strComponent);
            if (transform != null)
            {
                Vector3 position = transform.position;
                // The offset is added before scaling, so a negative bound x scale mirrors it as
                // well: x 10, offset 2, scale -1 gives -12. The y offset is never scaled.
                position.x = (position.x + node.fOffsetX) * m_BindRenderer.localScale.x;
                position.y = position.y + node.fOffsetY;
                node.transform.position = this.transform.TransformPoint(position);
                node.renderer.localScale = m_BindRenderer.localScale;
                node.renderer.depth = m_BindRenderer.depth + node.depthOffset;
            }
        }
    }
}
