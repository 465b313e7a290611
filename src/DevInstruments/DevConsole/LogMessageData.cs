/*
 * Immutable record of one log callback: the message text, its stack trace and the Unity log type.
 * Console builds one for each message it receives.
 */
using UnityEngine;

namespace DevInstruments.DevConsole
{
    public struct LogMessageData
    {
        public readonly string Message;
        public readonly string StackTrace;
        public readonly LogType LogType;

        public LogMessageData(string message, string stackTrace, LogType logType)
        {
            Message = message;
            StackTrace = stackTrace;
            LogType = logType;
        }
    }
}
