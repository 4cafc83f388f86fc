// Stand-in for the Unity engine: frame time, advanced by Engine.Tick.
namespace UnityEngine
{
    public static class Time
    {
        private static float m_time;
        private static float m_deltaTime;
        private static float m_smoothDeltaTime;
        private static float m_realtime;
        private static float m_timeScale = 1f;
        private static float m_levelLoadTime;
        private static int m_frameCount;

        public static float time
        {
            get { return m_time; }
        }

        public static float deltaTime
        {
            get { return m_deltaTime; }
        }

        public static float smoothDeltaTime
        {
            get { return m_smoothDeltaTime; }
        }

        /// <summary>Unscaled time of the frames run so far.</summary>
        public static float realtimeSinceStartup
        {
            // It grows only by the unscaled deltas passed to Advance, unlike Unity, where it
            // follows the real clock even when no frame runs.
            get { return m_realtime; }
        }

        public static float timeSinceLevelLoad
        {
            get { return m_time - m_levelLoadTime; }
        }

        public static float timeScale
        {
            get { return m_timeScale; }
            set { m_timeScale = value; }
        }

        public static int frameCount
        {
            get { return m_frameCount; }
        }

        internal static void Advance(float unscaledDelta)
        {
            m_frameCount++;
            m_realtime += unscaledDelta;
            m_deltaTime = unscaledDelta * m_timeScale;
            m_time += m_deltaTime;
            m_smoothDeltaTime = m_frameCount == 1 ? m_deltaTime : m_smoothDeltaTime + (m_deltaTime - m_smoothDeltaTime) * 0.2f;
        }

        internal static void LevelLoaded()
        {
            m_levelLoadTime = m_time;
        }
    }
}
