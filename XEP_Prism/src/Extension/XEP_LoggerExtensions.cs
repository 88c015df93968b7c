using Microsoft.Practices.Prism.Logging;

namespace XEP_Prism.Extension
{
    public static class XEP_LoggerExtensions
    {
        public static void Log(this ILoggerFacade logger, string message)
        {
            logger.Log(message, Category.Info, Priority.None);
        }

        /// <summary>
        /// Logs the message prefixed with its source, e.g. a class name.
        /// </summary>
        public static void Log(this ILoggerFacade logger, string source, string message)
        {
            logger.Log(source + ": " + message, Category.Info, Priority.None);
        }

        /// <summary>
        /// Logs the message with its source and the exception, inner exceptions included.
        /// </summary>
        public static void LogException(this ILoggerFacade logger, string source, string message, System.Exception exception)
        {
            logger.Log(source + ": " + message + " -> " + exception, Category.Exception, Priority.High);
        }

        /// <summary>
        /// Logs the message followed by whether the value is null.
        /// </summary>
        public static void LogNull(this ILoggerFacade logger, string message, object value)
        {
            logger.Log(message + (value == null ? "null" : "not null"), Category.Debug, Priority.None);
        }
    }
}
