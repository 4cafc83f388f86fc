// Stand-in for the Unity engine: the seeded random number source.
namespace UnityEngine
{
    public static class Random
    {
        private static int m_seed = System.Environment.TickCount;
        private static System.Random m_random = new System.Random(m_seed);

        public static int seed
        {
            get { return m_seed; }
            set
            {
                m_seed = value;
                m_random = new System.Random(value);
            }
        }

        /// <summary>An int from min (inclusive) to max (exclusive); min when they are equal.</summary>
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return m_random.Next(min, max);
        }

        /// <summary>A float from min to max, both inclusive.</summary>
        public static float Range(float min, float max)
        {
            return min + (float)m_random.NextDouble() * (max - min);
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = m_random.NextDouble() * System.Math.PI * 2.0;
                double radius = System.Math.Sqrt(m_random.NextDouble());
                return new Vector2((float)(System.Math.Cos(angle) * radius), (float)(System.Math.Sin(angle) * radius));
            }
        }
    }
}
