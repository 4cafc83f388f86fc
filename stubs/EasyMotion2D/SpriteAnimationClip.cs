// Stand-in for the EasyMotion2D 2D animation plug-in: the clip data (SpriteAnimationClip, its components,
// key frames, events and sprites) and the helpers that walk it.
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
    public class Sprite
    {
        public string name;
        public Texture image;
        public Texture atlas;
        public string linkedTexturePath;
        /// <summary>
        /// The sprite's pixels within image; empty means the whole image.
        /// </summary>
        public Rect imageRect;

        private Vector2 m_Size;
        private bool m_Ready;

        internal Vector2 size
        {
            get
            {
                if (!m_Ready)
                {
                    Init();
                }
                return m_Size;
            }
        }

        /// <summary>
        /// Takes the sprite's size from its rectangle or, failing that, from its image.
        /// </summary>
        public void Init()
        {
            if (imageRect.width > 0f && imageRect.height > 0f)
            {
                m_Size = new Vector2(imageRect.width, imageRect.height);
            }
            else if (image != null)
            {
                m_Size = new Vector2(image.width, image.height);
            }
            else
            {
                m_Size = Vector2.zero;
            }
            m_Ready = true;
        }
    }

    public class SpriteAnimationEvent
    {
        public float time;
        public string functionName;
        public int intParameter;
        public string stringParameter;
        public Object objectReferenceParameter;
    }

    public class SpriteAnimationKeyFrame
    {
        public float time;
        public Vector2 position;
        public Sprite sprite;

        private SpriteAnimationClip m_Clip;

        internal SpriteAnimationClip clip
        {
            get { return m_Clip; }
        }

        /// <summary>
        /// Links a sub-clip that plays from this key frame.
        /// </summary>
        public void SetClip(SpriteAnimationClip clip)
        {
            m_Clip = clip;
        }

        internal SpriteAnimationKeyFrame Clone()
        {
            SpriteAnimationKeyFrame k = new SpriteAnimationKeyFrame();
            k.time = time;
            k.position = position;
            k.sprite = sprite;
            k.m_Clip = m_Clip;
            return k;
        }
    }

    /// <summary>
    /// One bone of a clip with its key frames in time order.
    /// </summary>
    public class SpriteAnimationComponent
    {
        public string name;
        public SpriteAnimationKeyFrame[] keyFrames = new SpriteAnimationKeyFrame[0];

        internal SpriteAnimationComponent Clone()
        {
            SpriteAnimationComponent c = new SpriteAnimationComponent();
            c.name = name;
            c.keyFrames = new SpriteAnimationKeyFrame[keyFrames.Length];
            for (int i = 0; i < keyFrames.Length; i++)
            {
                c.keyFrames[i] = keyFrames[i] != null ? keyFrames[i].Clone() : null;
            }
            return c;
        }
    }

    public class SpriteAnimationClip : ScriptableObject
    {
        public float length;
        public WrapMode wrapMode;
        public SpriteAnimationComponent root;
        public SpriteAnimationComponent[] subComponents = new SpriteAnimationComponent[0];
        public SpriteAnimationEvent[] events = new SpriteAnimationEvent[0];

        /// <summary>
        /// A copy of the clip; a deep copy has its own components and key frames, so their sprites can
        /// be changed without touching the source.
        /// </summary>
        public static SpriteAnimationClip Duplicate(SpriteAnimationClip clip, bool deep)
        {
            SpriteAnimationClip copy = new SpriteAnimationClip();
            copy.name = clip.name;
            copy.length = clip.length;
            copy.wrapMode = clip.wrapMode;
            copy.events = (SpriteAnimationEvent[])clip.events.Clone();
            copy.root = deep && clip.root != null ? clip.root.Clone() : clip.root;
            copy.subComponents = new SpriteAnimationComponent[clip.subComponents.Length];
            for (int i = 0; i < copy.subComponents.Length; i++)
            {
                SpriteAnimationComponent c = clip.subComponents[i];
                copy.subComponents[i] = deep && c != null ? c.Clone() : c;
            }
            return copy;
        }
    }

    public static class SpriteAnimationClipUtility
    {
        /// <summary>
        /// Returns false to stop the walk.
        /// </summary>
        public delegate bool ComponentDelegate(SpriteAnimationComponent component);

        /// <summary>
        /// Visits the root and then the sub-components; recursive also visits the clips linked to key frames.
        /// </summary>
        public static void EnumComponent(SpriteAnimationClip clip, ComponentDelegate visit, bool recursive)
        {
            Visit(clip, visit, recursive, new List<SpriteAnimationClip>());
        }

        private static bool Visit(SpriteAnimationClip clip, ComponentDelegate visit, bool recursive, List<SpriteAnimationClip> seen)
        {
            if (clip == null || seen.Contains(clip))
            {
                return true;
            }
            seen.Add(clip);
            List<SpriteAnimationComponent> components = new List<SpriteAnimationComponent>();
            components.Add(clip.root);
            components.AddRange(clip.subComponents);
            foreach (SpriteAnimationComponent c in components)
            {
                if (c == null)
                {
                    continue;
                }
                if (!visit(c))
                {
                    return false;
                }
                if (recursive && c.keyFrames != null)
                {
                    foreach (SpriteAnimationKeyFrame k in c.keyFrames)
                    {
                        if (k != null && !Visit(k.clip, visit, recursive, seen))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
    }

    public static class SpriteAnimationUtility
    {
        public static SpriteAnimationClip[] GetAnimationClips(SpriteAnimation animation)
        {
            return animation.GetClips();
        }
    }
}
