// Stand-in for the Unity engine: a curve of keyframes, evaluated with Hermite interpolation between keys.
namespace UnityEngine
{
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
            inTangent = 0f;
            outTangent = 0f;
        }
    }

    [System.Serializable]
    public class AnimationCurve
    {
        private Keyframe[] m_keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            m_keys = keys == null ? new Keyframe[0] : (Keyframe[])keys.Clone();
            System.Array.Sort(m_keys, delegate(Keyframe a, Keyframe b) { return a.time.CompareTo(b.time); });
        }

        public Keyframe[] keys
        {
            get { return (Keyframe[])m_keys.Clone(); }
        }

        public int length
        {
            get { return m_keys.Length; }
        }

        /// <summary>The value at time; before the first key the first value, after the last key the last value.</summary>
        public float Evaluate(float time)
        {
            if (m_keys.Length == 0)
            {
                return 0f;
            }
            // Times outside the keys always clamp to the first or last value here, whereas Unity's
            // curve can also loop or ping-pong there, as its preWrapMode and postWrapMode choose.
            if (time <= m_keys[0].time)
            {
                return m_keys[0].value;
            }
            for (int i = 1; i < m_keys.Length; i++)
            {
                Keyframe k0 = m_keys[i - 1];
                Keyframe k1 = m_keys[i];
                if (time <= k1.time)
                {
                    float dt = k1.time - k0.time;
                    if (dt <= 0f)
                    {
                        return k1.value;
                    }
                    float s = (time - k0.time) / dt;
                    float s2 = s * s;
                    float s3 = s2 * s;
                    return (2f * s3 - 3f * s2 + 1f) * k0.value + (s3 - 2f * s2 + s) * dt * k0.outTangent
                        + (-2f * s3 + 3f * s2) * k1.value + (s3 - s2) * dt * k1.inTangent;
                }
            }
            return m_keys[m_keys.Length - 1].value;
        }
    }
}
