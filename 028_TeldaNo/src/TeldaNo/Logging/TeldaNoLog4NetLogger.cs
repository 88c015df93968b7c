/*
 * Passes Prism log messages to a log4net logger, choosing the log4net level from the Prism
 * category; the priority is ignored.
 */
using log4net;
using Microsoft.Practices.Prism.Logging;

namespace TeldaNo.Logging
{
    /// <summary>
    /// The bootstrapper's logger: Prism's log entries written through log4net, at the level of
    /// their category.
    /// </summary>
    public class TeldaNoLog4NetLogger : ILoggerFacade
    {
        /// <summary>
        /// One logger, named after this type, serves every instance.
        /// </summary>
        private static readonly ILog m_log = LogManager.GetLogger(typeof(TeldaNoLog4NetLogger));

        public void Log(string message, Category category, Priority priority)
        {
            // Exception is logged as Error; Info and any other category fall to Info.
            switch (category)
            {
                case Category.Debug:
                    m_log.Debug(message);
                    break;
                case Category.Warn:
                    m_log.Warn(message);
                    break;
                case Category.Exception:
                    m_log.Error(message);
                    break;
                default:
                    m_log.Info(message);
                    break;
            }
        }
    }
}
