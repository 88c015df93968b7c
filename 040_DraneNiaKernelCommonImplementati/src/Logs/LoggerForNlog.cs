/*
 * Writes messages to an NLog logger at the level matching their Category, and maps each Category
 * to an NLog LogLevel. Only Info, Debug, Warning and Error are handled; any other value throws
 * NotImplementedException.
 */
using System;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Models.Logs;
using LogLevel = NLog.LogLevel;

namespace DraneNia.Kernel.Common.Implementation.Logs
{
    /// <summary>
    /// The logger for NLog.
    /// </summary>
    public class LoggerForNLog : ILoggerForApp
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private readonly NLog.ILogger logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoggerForNLog"/> class.
        /// </summary>
        /// <param name="logger">
        /// The logger.
        /// </param>
        public LoggerForNLog(NLog.ILogger logger)
        {
            // A null logger is rejected at construction, so Log never calls through a null
            // reference.
            this.logger = logger.IsNotNull(nameof(logger));
        }

        /// <inheritdoc />
        public void Log(string message, Category category)
        {
            // Warning maps to NLog's Warn method; the other three keep their names.
            switch (category)
            {
                case Category.Info:
                    this.logger.Info(message);
                    break;
                case Category.Debug:
                    this.logger.Debug(message);
                    break;
                case Category.Warning:
                    this.logger.Warn(message);
                    break;
                case Category.Error:
                    this.logger.Error(message);
                    break;
                // A Category value outside the four handled ones throws instead of being dropped.
                default:
                    throw new NotImplementedException();
            }
        }

        /// <inheritdoc />
        public LogLevel GetLevelForCategory(Category category)
        {
            // Must stay in step with the switch in Log, so a category logs and filters at the same
            // level.
            switch (category)
            {
                case Category.Debug:
                    return LogLevel.Debug;
                case Category.Warning:
                    return LogLevel.Warn;
                case Category.Error:
                    return LogLevel.Error;
                case Category.Info:
                    return LogLevel.Info;
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
