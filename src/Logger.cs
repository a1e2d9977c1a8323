/*
 * Process-wide logger that timestamps each message, raises OnLog with the stamped text, then
 * writes the raw message to log4net at a level chosen by the event type. The single instance is
 * created lazily through Instance, and its constructor loads log4net settings from the application
 * configuration before anything is written.
 */
using System;
using log4net;
using log4net.Config;

namespace InternetOrder
{
    public class Logger : ILogger
    {
        private static ILogger _logger;

        /// <summary>
        /// The log4net logger is named after LogHelper's type, so configuration entries must target
        /// that name.
        /// </summary>
        private readonly ILog _log4Net = LogManager.GetLogger(typeof(LogHelper));

        protected Logger()
        {
            XmlConfigurator.Configure();
        }

        public static ILogger Instance
        {
            // The first access to Instance runs the constructor and so configures log4net.
            get { return _logger ?? (_logger = new Logger()); }
        }

        #region ILogger Members

        public event System.EventHandler<LogEventArgs> OnLog;

        public string LastMessage { get; private set; }

        public void Log(LogEventType et, string message)
        {
            // The stamp uses local time as day.month.year hours:minutes:seconds in square
            // brackets, followed by a space and the message.
            LastMessage = StringUtils.FormatStr("[{0:dd.MM.yyyy HH:mm:ss}] {1}", DateTime.Now, message);
            if (OnLog != null)
            {
                OnLog(this, new LogEventArgs(this, new LogItem(et, LastMessage)));
            }
            // Error, Track and Warning map to Error, Debug and Warn; every other type, Information
            // included, goes to Info.
            switch (et)
            {
                case LogEventType.Error:
                    _log4Net.Error(message);
                    break;
                default:
                    _log4Net.Info(message);
                    break;
                case LogEventType.Track:
                    _log4Net.Debug(message);
                    break;
                case LogEventType.Warning:
                    _log4Net.Warn(message);
                    break;
            }
        }

        #endregion
    }
}
