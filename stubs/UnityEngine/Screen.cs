// Stand-in for the Unity engine: screen size, device info and input; the host sets what the player would see.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        P = 112,
        Y = 121
    }

    public static class Screen
    {
        private static int m_width = 1280;
        private static int m_height = 720;

        public static int width
        {
            get { return m_width; }
        }

        public static int height
        {
            get { return m_height; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            m_width = width;
            m_height = height;
        }
    }

    public static class SystemInfo
    {
        public static int processorCount
        {
            get { return System.Environment.ProcessorCount; }
        }
    }

    /// <summary>Input of the current frame: what a host or test reports with PressKey/ReleaseMouseButton holds for the next frame run.</summary>
    public static class Input
    {
        private static List<KeyCode> s_keysDown = new List<KeyCode>();
        private static List<int> s_buttonsUp = new List<int>();
        private static Vector3 s_mousePosition;

        public static Vector3 mousePosition
        {
            get { return s_mousePosition; }
            set { s_mousePosition = value; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_keysDown.Contains(key);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return s_buttonsUp.Contains(button);
        }

        public static void PressKey(KeyCode key)
        {
            s_keysDown.Add(key);
        }

        public static void ReleaseMouseButton(int button)
        {
            s_buttonsUp.Add(button);
        }

        internal static void EndFrame()
        {
            s_keysDown.Clear();
            s_buttonsUp.Clear();
        }
    }
}
