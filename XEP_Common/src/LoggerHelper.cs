using Microsoft.Practices.Prism.Logging;

namespace XEP_Common
{
    /// <summary>
    /// Writes to the module's logger, which may be missing (a module built outside the shell has none).
    /// </summary>
    public static class LoggerHelper
    {
        public static void LogException(ILoggerFacade logger, string message, Category category, Priority priority)
        {
            logger?.Log(message, category, priority);
        }
    }
}
