// Stand-in for the Unity engine: the running player, its platform, level loading and the log callback.
using System;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        private static LogCallback m_logCallback;
        private static string m_loadedLevelName = string.Empty;
        private static string m_dataPath = AppContext.BaseDirectory;
        private static RuntimePlatform m_platform = RuntimePlatform.LinuxPlayer;
        private static NetworkReachability m_internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>Raised with the level name after LoadLevel cleared the objects not kept; a host builds the level's objects here.</summary>
        public static event Action<string> onLevelLoaded;

        public static string loadedLevelName
        {
            get { return m_loadedLevelName; }
        }

        /// <summary>The game's data folder; the host may set it.</summary>
        public static string dataPath
        {
            get { return m_dataPath; }
            set { m_dataPath = value; }
        }

        /// <summary>The platform the player says it runs on; the host may set it.</summary>
        public static RuntimePlatform platform
        {
            get { return m_platform; }
            set { m_platform = value; }
        }

        public static NetworkReachability internetReachability
        {
            get { return m_internetReachability; }
            set { m_internetReachability = value; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        /// <summary>At the end of the current frame (at once outside a frame) destroys every root object not kept by DontDestroyOnLoad.</summary>
        public static void LoadLevel(string name)
        {
            Engine.LoadLevel(name);
        }

        public static void Quit()
        {
            Engine.Quit();
        }

        /// <summary>The handler gets every message the log prints, and every exception the engine caught in a script.</summary>
        public static void RegisterLogCallback(LogCallback handler)
        {
            m_logCallback = handler;
        }

        internal static void CallLogCallback(string condition, string stackTrace, LogType type)
        {
            if (m_logCallback != null)
            {
                m_logCallback(condition, stackTrace, type);
            }
        }

        internal static void LevelLoaded(string name)
        {
            m_loadedLevelName = name;
            if (onLevelLoaded != null)
            {
                onLevelLoaded(name);
            }
        }
    }
}
