/*
 * Severity levels plus a logger contract that takes a level and a message, raises OnLog and
 * exposes LastMessage.
 */
using System;

namespace InternetOrder
{
    public enum LogEventType
    {
        /// <summary>
        /// Track sits at -1, below Information at 0.
        /// </summary>
        Track = -1,
        Information = 0,
        Warning = 1,
        Error = 2,
        Hint = 3
    }
    public interface ILogger
    {
        string LastMessage { get; }

        event System.EventHandler<LogEventArgs> OnLog;

        void Log(LogEventType et, string message);
    }
}
