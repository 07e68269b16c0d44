// Stand-in of the Unity engine (not the real engine): UnityEngine.Debug.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Writes log lines to standard output; errors are counted in Host.ErrorCount.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("WARNING: " + message);
        }

        public static void LogError(object message)
        {
            Host.ErrorCount++;
            Console.WriteLine("ERROR: " + message);
        }
    }
}
