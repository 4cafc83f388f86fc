// Stand-in for the EasyMotion2D 2D animation plug-in: the player (SpriteAnimation) with the clips its
// prefab holds and its per-clip states. Clips play by name, advance with the engine's frame loop, pose
// the SpriteRenderer's bones, send their events by name and report play/stop; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
    public enum SpriteAnimationAction
    {
        Play,
        Stop,
    }

    public enum SpriteAnimationComponentUpdateType
    {
        Position,
        LateUpdate,
    }

    public class SpriteAnimationState
    {
        private string m_Name;
        private SpriteAnimationClip m_Clip;
        private float m_Speed = 1f;
        private WrapMode m_WrapMode;
        private bool m_Paused;
        internal bool m_Playing;
        internal float m_Time;
        internal float m_EventCursor;
        internal int m_Frame;
        internal float m_FadeOut = -1f;

        internal SpriteAnimationState(string name, SpriteAnimationClip clip)
        {
            m_Name = name;
            m_Clip = clip;
            m_WrapMode = clip.wrapMode;
        }

        internal string name
        {
            get { return m_Name; }
        }

        public SpriteAnimationClip clip
        {
            get { return m_Clip; }
        }

        public float length
        {
            get { return m_Clip.length; }
        }

        public float speed
        {
            get { return m_Speed; }
            set { m_Speed = value; }
        }

        public WrapMode wrapMode
        {
            get { return m_WrapMode; }
            set { m_WrapMode = value; }
        }

        public bool isPaused
        {
            get { return m_Paused; }
            internal set { m_Paused = value; }
        }
    }

    [RequireComponent(typeof(SpriteRenderer))]
    public class SpriteAnimation : MonoBehaviour
    {
        public delegate void SpriteAnimatonDelegate(SpriteAnimation animation);

        public bool playAutomatically = true;
        public bool smoothAnimation = true;
        public SpriteRendererUpdateMode updateMode = SpriteRendererUpdateMode.Update;
        [NonSerialized]
        public Action<SpriteAnimationState, SpriteAnimationAction> onAnimationStateChange;

        /// <summary>
        /// The clips the component holds as its prefab was saved; Clear keeps them, and each plays under its name.
        /// </summary>
        public SpriteAnimationClip[] animations = new SpriteAnimationClip[0];
        [NonSerialized]
        private List<SpriteAnimationState> m_States = new List<SpriteAnimationState>();
        [NonSerialized]
        private Dictionary<SpriteAnimationComponentUpdateType, SpriteAnimatonDelegate> m_Handlers = new Dictionary<SpriteAnimationComponentUpdateType, SpriteAnimatonDelegate>();

        public SpriteAnimationState this[string name]
        {
            get
            {
                foreach (SpriteAnimationState s in m_States)
                {
                    if (s.name == name)
                    {
                        return s;
                    }
                }
                foreach (SpriteAnimationClip clip in animations)
                {
                    if (clip != null && clip.name == name)
                    {
                        SpriteAnimationState state = new SpriteAnimationState(name, clip);
                        m_States.Add(state);
                        return state;
                    }
                }
                return null;
            }
        }

        public bool isPlaying
        {
            get
            {
                foreach (SpriteAnimationState s in m_States)
                {
                    if (s.m_Playing)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public void AddClip(SpriteAnimationClip clip)
        {
            AddClip(clip, clip.name);
        }

        /// <summary>
        /// Adds the clip under the name (replacing a clip of that name) and gives the renderer its bones.
        /// </summary>
        public void AddClip(SpriteAnimationClip clip, string name)
        {
            if (clip == null)
            {
                return;
            }
            SpriteAnimationState old = this[name];
            if (old != null)
            {
                m_States.Remove(old);
            }
            m_States.Add(new SpriteAnimationState(name, clip));
            SpriteRenderer render = GetComponent<SpriteRenderer>();
            if (render != null)
            {
                SpriteAnimationClipUtility.EnumComponent(clip, delegate(SpriteAnimationComponent c)
                {
                    render.AddTransform(c.name);
                    return true;
                }, false);
            }
        }

        public int GetClipCount()
        {
            return m_States.Count;
        }

        internal SpriteAnimationClip[] GetClips()
        {
            List<SpriteAnimationClip> clips = new List<SpriteAnimationClip>();
            foreach (SpriteAnimationState s in m_States)
            {
                clips.Add(s.clip);
            }
            foreach (SpriteAnimationClip clip in animations)
            {
                if (clip != null && !clips.Contains(clip))
                {
                    clips.Add(clip);
                }
            }
            return clips.ToArray();
        }

        public void Clear()
        {
            Stop();
            m_States.Clear();
            SpriteRenderer render = GetComponent<SpriteRenderer>();
            if (render != null)
            {
                render.ClearTransforms();
            }
        }

        public void Play(string name)
        {
            CrossFade(name, 0f);
        }

        /// <summary>
        /// Starts the clip; the others keep playing (under it) for fadeLength seconds, then stop.
        /// </summary>
        public void CrossFade(string name, float fadeLength)
        {
            SpriteAnimationState state = this[name];
            if (state == null)
            {
                return;
            }
            foreach (SpriteAnimationState s in m_States.ToArray())
            {
                if (s != state && s.m_Playing)
                {
                    if (fadeLength > 0f)
                    {
                        s.m_FadeOut = fadeLength;
                    }
                    else
                    {
                        StopState(s);
                    }
                }
            }
            m_States.Remove(state);
            m_States.Add(state);
            state.m_Playing = true;
            state.isPaused = false;
            state.m_Time = 0f;
            state.m_EventCursor = -1f;
            state.m_FadeOut = -1f;
            state.m_Frame = Time.frameCount;
            Sample();
            if (onAnimationStateChange != null)
            {
                onAnimationStateChange(state, SpriteAnimationAction.Play);
            }
        }

        public void Pause(string name)
        {
            SpriteAnimationState s = this[name];
            if (s != null)
            {
                s.isPaused = true;
            }
        }

        public void Resume(string name)
        {
            SpriteAnimationState s = this[name];
            if (s != null)
            {
                s.isPaused = false;
                s.m_Frame = Time.frameCount;
            }
        }

        public void Stop()
        {
            foreach (SpriteAnimationState s in m_States.ToArray())
            {
                if (s.m_Playing)
                {
                    StopState(s);
                }
            }
        }

        /// <summary>
        /// Stops every clip and rewinds them all, paused ones included.
        /// </summary>
        public void StopAll()
        {
            Stop();
            foreach (SpriteAnimationState s in m_States)
            {
                s.m_Time = 0f;
                s.isPaused = false;
            }
        }

        private void StopState(SpriteAnimationState s)
        {
            s.m_Playing = false;
            s.m_FadeOut = -1f;
            if (onAnimationStateChange != null)
            {
                onAnimationStateChange(s, SpriteAnimationAction.Stop);
            }
        }

        public void AddComponentUpdateHandler(SpriteAnimationComponentUpdateType type, SpriteAnimatonDelegate handler)
        {
            SpriteAnimatonDelegate d;
            m_Handlers.TryGetValue(type, out d);
            m_Handlers[type] = d + handler;
        }

        public void RemoveComponentUpdateHandler(SpriteAnimationComponentUpdateType type, SpriteAnimatonDelegate handler)
        {
            SpriteAnimatonDelegate d;
            if (m_Handlers.TryGetValue(type, out d))
            {
                m_Handlers[type] = d - handler;
            }
        }

        public void ClearComponentUpdateHandler(SpriteAnimationComponentUpdateType type)
        {
            m_Handlers.Remove(type);
        }

        /// <summary>
        /// Poses the renderer's bones from the playing clips at their current time.
        /// </summary>
        public void CalculateData()
        {
            Sample();
        }

        void Start()
        {
            if (playAutomatically && m_States.Count > 0 && !isPlaying)
            {
                Play(m_States[0].name);
            }
        }

        public void Update()
        {
            Step(SpriteRendererUpdateMode.Update);
        }

        void LateUpdate()
        {
            Step(SpriteRendererUpdateMode.LateUpdate);
            Raise(SpriteAnimationComponentUpdateType.LateUpdate);
        }

        private void Step(SpriteRendererUpdateMode mode)
        {
            if (updateMode != mode)
            {
                return;
            }
            foreach (SpriteAnimationState s in m_States.ToArray())
            {
                if (s.m_Playing && !s.isPaused)
                {
                    Advance(s);
                }
            }
            Sample();
            Raise(SpriteAnimationComponentUpdateType.Position);
        }

        /// <summary>
        /// Moves the state on by this frame's time (once per frame), sends the events passed and
        /// stops a clip that does not loop at its end.
        /// </summary>
        private void Advance(SpriteAnimationState s)
        {
            float delta = s.m_Frame != Time.frameCount ? Time.deltaTime * s.speed : 0f;
            s.m_Frame = Time.frameCount;
            if (s.m_FadeOut >= 0f)
            {
                s.m_FadeOut -= delta;
                if (s.m_FadeOut <= 0f)
                {
                    StopState(s);
                    return;
                }
            }
            float length = s.length;
            s.m_Time += delta;
            if (s.wrapMode == WrapMode.Loop && length > 0f)
            {
                while (s.m_Time > length)
                {
                    SendEvents(s, length);
                    s.m_Time -= length;
                    s.m_EventCursor = -1f;
                }
                SendEvents(s, s.m_Time);
            }
            else if (s.m_Time >= length)
            {
                s.m_Time = length;
                SendEvents(s, length);
                SpriteRenderer render = GetComponent<SpriteRenderer>();
                if (render != null)
                {
                    SampleState(render, s);
                    render.UpdateBounds();
                }
                StopState(s);
            }
            else
            {
                SendEvents(s, s.m_Time);
            }
        }

        private void SendEvents(SpriteAnimationState s, float upTo)
        {
            SpriteAnimationEvent[] events = s.clip.events;
            if (events != null)
            {
                foreach (SpriteAnimationEvent e in events)
                {
                    if (e != null && e.time > s.m_EventCursor && e.time <= upTo && !string.IsNullOrEmpty(e.functionName))
                    {
                        gameObject.SendMessage(e.functionName, e, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
            s.m_EventCursor = upTo;
        }

        private void Raise(SpriteAnimationComponentUpdateType type)
        {
            SpriteAnimatonDelegate d;
            if (m_Handlers.TryGetValue(type, out d) && d != null)
            {
                d(this);
            }
        }

        private void Sample()
        {
            SpriteRenderer render = GetComponent<SpriteRenderer>();
            if (render == null)
            {
                return;
            }
            foreach (SpriteAnimationState s in m_States)
            {
                if (s.m_Playing)
                {
                    SampleState(render, s);
                }
            }
            render.UpdateBounds();
        }

        private void SampleState(SpriteRenderer render, SpriteAnimationState s)
        {
            float time = s.m_Time;
            SpriteAnimationClipUtility.EnumComponent(s.clip, delegate(SpriteAnimationComponent c)
            {
                SampleComponent(render, c, time);
                return true;
            }, false);
        }

        private void SampleComponent(SpriteRenderer render, SpriteAnimationComponent c, float time)
        {
            SpriteAnimationKeyFrame[] frames = c.keyFrames;
            if (frames == null || frames.Length == 0)
            {
                return;
            }
            int k = 0;
            while (k + 1 < frames.Length && frames[k + 1].time <= time)
            {
                k++;
            }
            Vector2 pos = frames[k].position;
            if (smoothAnimation && k + 1 < frames.Length && frames[k + 1].time > frames[k].time && time > frames[k].time)
            {
                float f = Mathf.Clamp01((time - frames[k].time) / (frames[k + 1].time - frames[k].time));
                Vector2 next = frames[k + 1].position;
                pos = new Vector2(pos.x + (next.x - pos.x) * f, pos.y + (next.y - pos.y) * f);
            }
            SpriteTransform t = render.AddTransform(c.name);
            t.position = new Vector3(pos.x, pos.y, 0f);
            t.sprite = frames[k].sprite;
        }
    }
}
