// Stand-in for Unity's UnityEngine.Debug: log lines go to standard output, errors to standard error.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { EngineLoop.Out.WriteLine(message); }

        public static void LogWarning(object message) { EngineLoop.Out.WriteLine("Warning: " + message); }

        public static void LogError(object message) { EngineLoop.Err.WriteLine("Error: " + message); }

        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }

        public static void LogException(Exception exception) { EngineLoop.Err.WriteLine("Exception: " + exception); }
    }
}
