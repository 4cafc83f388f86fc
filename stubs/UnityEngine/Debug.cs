// Stand-in for the Unity engine: the log, written to the console and handed to the log callback.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
            // The log callback gets an empty stack trace here for Log, LogWarning and LogError,
            // while Unity normally passes the calling script's stack trace.
            Application.CallLogCallback(Convert.ToString(message), string.Empty, LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
            Application.CallLogCallback(Convert.ToString(message), string.Empty, LogType.Warning);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
            Application.CallLogCallback(Convert.ToString(message), string.Empty, LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
            Application.CallLogCallback(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);
        }
    }
}
