/*
 * Extension methods over ILogger: Log forwards an event type and message only when the logger
 * reference is not null, and LogInfo, LogWarning and LogError each pass a fixed event type along
 * with the message.
 */
namespace InternetOrder
{
    public static class LogHelper
    {
        public static void Log(this ILogger logger, LogEventType eventType, string message)
        {
            if (logger != null)
            {
                logger.Log(eventType, message);
            }
        }

        public static void LogInfo(this ILogger logger, string message)
        {
            logger.Log(LogEventType.Information, message);
        }

        public static void LogWarning(this ILogger logger, string message)
        {
            logger.Log(LogEventType.Warning, message);
        }

        public static void LogError(this ILogger logger, string message)
        {
            logger.Log(LogEventType.Error, message);
        }
    }
}
