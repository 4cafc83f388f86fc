// Stand-in for the EasyMotion2D 2D animation plug-in: the renderer (SpriteRenderer) with its posed bones
// (SpriteTransform) and bounding box, its settings, and the 2D camera (Camera2D). They keep what is
// set on them; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
    public enum SpriteRenderMode
    {
        AlphaBlend,
        Additive,
        Single,
        Split,
    }

    public enum SpriteRendererUpdateMode
    {
        Update,
        LateUpdate,
    }

    /// <summary>
    /// Blend settings of a renderer (shader data of the asset it comes from).
    /// </summary>
    [System.Serializable]
    public class SpriteRenderModeSetting
    {
    }

    public class SpriteTransform
    {
        public Vector3 position;
        public Sprite sprite;
    }

    public struct SpriteBoundingBox
    {
        public Rect position;
    }

    public class SpriteRenderer : MonoBehaviour
    {
        public Color color = Color.white;
        public int depth;
        public Vector2 localScale = new Vector2(1f, 1f);
        public float scaleFactor = 1f;
        public bool visible = true;
        public SpriteRenderModeSetting renderMode;
        public SpriteRendererUpdateMode updateMode = SpriteRendererUpdateMode.Update;

        [System.NonSerialized]
        private Dictionary<string, SpriteTransform> m_Transforms = new Dictionary<string, SpriteTransform>();
        private SpriteBoundingBox m_Bounds;

        public SpriteBoundingBox boundingAABB
        {
            get { return m_Bounds; }
        }

        public SpriteTransform GetSpriteTransform(string name)
        {
            SpriteTransform t;
            if (name != null && m_Transforms.TryGetValue(name, out t))
            {
                return t;
            }
            return null;
        }

        internal SpriteTransform AddTransform(string name)
        {
            SpriteTransform t = GetSpriteTransform(name);
            if (t == null && name != null)
            {
                t = new SpriteTransform();
                m_Transforms[name] = t;
            }
            return t;
        }

        internal void ClearTransforms()
        {
            m_Transforms.Clear();
            m_Bounds.position = new Rect(0f, 0f, 0f, 0f);
        }

        /// <summary>
        /// The box around every bone that shows a sprite, in the renderer's scaled space.
        /// </summary>
        internal void UpdateBounds()
        {
            bool any = false;
            float xMin = 0f;
            float yMin = 0f;
            float xMax = 0f;
            float yMax = 0f;
            float sx = localScale.x * scaleFactor;
            float sy = localScale.y * scaleFactor;
            foreach (SpriteTransform t in m_Transforms.Values)
            {
                if (t.sprite == null)
                {
                    continue;
                }
                Vector2 half = t.sprite.size * 0.5f;
                float cx = t.position.x * sx;
                float cy = t.position.y * sy;
                float hx = half.x * Mathf.Abs(sx);
                float hy = half.y * Mathf.Abs(sy);
                if (!any || cx - hx < xMin)
                {
                    xMin = cx - hx;
                }
                if (!any || cy - hy < yMin)
                {
                    yMin = cy - hy;
                }
                if (!any || cx + hx > xMax)
                {
                    xMax = cx + hx;
                }
                if (!any || cy + hy > yMax)
                {
                    yMax = cy + hy;
                }
                any = true;
            }
            m_Bounds.position = new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
        }
    }

    /// <summary>
    /// The 2D camera: shows screenWidth by screenHeight units around its position.
    /// </summary>
    public class Camera2D : MonoBehaviour
    {
        public float screenWidth = 960f;
        public float screenHeight = 640f;
        public bool clipping;

        /// <summary>
        /// Sets the camera on the object to show screenHeight units from bottom to top.
        /// </summary>
        public void Apply()
        {
            Camera cam = gameObject.camera;
            if (cam != null)
            {
                cam.orthographicSize = screenHeight * 0.5f;
            }
        }
    }
}
