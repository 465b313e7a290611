// Stand-in for UnityEngine.Debug: prints each message and raises Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Write(LogType.Log, message);
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message);
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write(LogType.Log, string.Format(format, args));
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Write(LogType.Error, string.Format(format, args));
        }

        public static void LogException(Exception exception)
        {
            // Unity reports an exception as its type and message; ToString here also adds the
            // stack trace.
            Write(LogType.Exception, exception);
        }

        private static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            string stackTrace = message is Exception e ? e.StackTrace ?? "" : Environment.StackTrace;
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            Application.RaiseLogMessage(text, stackTrace, type);
        }
    }
}
