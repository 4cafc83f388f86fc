// Stand-in for the Unity engine: the immediate-mode GUI and GL drawing. Nothing is drawn; the GUI keeps its
// colour, skin and matrix, and the pivot helpers change the matrix as the engine does.
using System;

namespace UnityEngine
{
    /// <summary>A 4x4 matrix, row by row; the default value is the identity.</summary>
    public struct Matrix4x4
    {
        /// <summary>
        /// A null array reads as the identity, so default(Matrix4x4) is the identity in this stub,
        /// unlike Unity, where the default matrix is all zeros and identity is a separate value.
        /// </summary>
        private float[] m_values;

        public static Matrix4x4 identity
        {
            get { return new Matrix4x4(); }
        }

        private float Get(int row, int column)
        {
            if (m_values == null)
            {
                return row == column ? 1f : 0f;
            }
            return m_values[row * 4 + column];
        }

        internal static Matrix4x4 Plane2D(float a, float b, float c, float d, float tx, float ty)
        {
            Matrix4x4 m = new Matrix4x4();
            m.m_values = new float[] { a, b, 0f, tx, c, d, 0f, ty, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f };
            return m;
        }

        public static Matrix4x4 operator *(Matrix4x4 l, Matrix4x4 r)
        {
            Matrix4x4 m = new Matrix4x4();
            m.m_values = new float[16];
            for (int row = 0; row < 4; row++)
            {
                for (int column = 0; column < 4; column++)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        m.m_values[row * 4 + column] += l.Get(row, k) * r.Get(k, column);
                    }
                }
            }
            return m;
        }
    }

    public class GUIStyleState
    {
        private Texture2D m_background;

        public Texture2D background
        {
            get { return m_background; }
            set { m_background = value; }
        }
    }

    public class GUIStyle
    {
        private GUIStyleState m_normal = new GUIStyleState();

        public GUIStyleState normal
        {
            get { return m_normal; }
        }
    }

    public class GUISkin
    {
        private GUIStyle m_box = new GUIStyle();

        public GUIStyle box
        {
            get { return m_box; }
        }
    }

    public static class GUI
    {
        private static Color s_color = Color.white;
        private static Matrix4x4 s_matrix = Matrix4x4.identity;
        private static GUISkin s_skin = new GUISkin();

        public static Color color
        {
            get { return s_color; }
            set { s_color = value; }
        }

        public static Matrix4x4 matrix
        {
            get { return s_matrix; }
            set { s_matrix = value; }
        }

        public static GUISkin skin
        {
            get { return s_skin; }
        }

        public static void DrawTexture(Rect position, Texture image)
        {
        }
    }

    public static class GUIUtility
    {
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
        {
            AroundPivot(Matrix4x4.Plane2D(scale.x, 0f, 0f, scale.y, 0f, 0f), pivotPoint);
        }

        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            float c = (float)Math.Cos(angle * Mathf.Deg2Rad);
            float s = (float)Math.Sin(angle * Mathf.Deg2Rad);
            AroundPivot(Matrix4x4.Plane2D(c, -s, s, c, 0f, 0f), pivotPoint);
        }

        private static void AroundPivot(Matrix4x4 change, Vector2 pivot)
        {
            GUI.matrix = Matrix4x4.Plane2D(1f, 0f, 0f, 1f, pivot.x, pivot.y) * change * Matrix4x4.Plane2D(1f, 0f, 0f, 1f, -pivot.x, -pivot.y) * GUI.matrix;
        }
    }

    /// <summary>Lays out immediate-mode GUI; nothing is drawn.</summary>
    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect, GUIStyle style)
        {
        }

        public static void EndArea()
        {
        }

        public static void BeginHorizontal()
        {
        }

        public static void EndHorizontal()
        {
        }

        public static void BeginVertical()
        {
        }

        public static void EndVertical()
        {
        }

        public static void Label(string text)
        {
        }
    }

    /// <summary>Low-level drawing; nothing is drawn.</summary>
    public static class GL
    {
        public const int QUADS = 7;

        public static void Begin(int mode)
        {
        }

        public static void End()
        {
        }

        public static void TexCoord2(float x, float y)
        {
        }

        public static void Vertex3(float x, float y, float z)
        {
        }
    }
}
