// Stand-in for the Unity engine (UnityEngine): Debug logging. Each log raises Application.logMessageReceived and prints
// one line (Log to stdout, warnings/errors/exceptions to stderr). Drawing calls do nothing.
using System;
using System.Reflection;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message, null); }
        /// <summary>
        /// Every overload with a context drops the object; Unity keeps it so the console entry
        /// links to that object.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, message, null); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, null); }
        public static void LogError(object message) { Write(LogType.Error, message, null); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message, null); }
        public static void LogException(Exception exception)
        {
            MethodBase where = exception.TargetSite;
            string at = where != null ? " (at " + where.DeclaringType?.Name + "." + where.Name + ")" : string.Empty;
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message + at, exception.StackTrace);
        }

        public static void LogException(Exception exception, Object context) { LogException(exception); }

        public static void Assert(bool condition)
        {
            if (!condition) Write(LogType.Assert, "Assertion failed", null);
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition) Write(LogType.Assert, message, null);
        }

        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }

        private static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            if (type == LogType.Log) Console.Out.WriteLine(text);
            else Console.Error.WriteLine(type + ": " + text);
            Application.RaiseLog(text, stackTrace ?? string.Empty, type);
        }
    }
}
