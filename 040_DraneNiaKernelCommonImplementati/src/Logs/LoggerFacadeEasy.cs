using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.Logs;
using System;
using System.Text;

namespace DraneNia.Kernel.Common.Implementation.Logs
{
    /// <inheritdoc />
    internal sealed class LoggerFacadeEasy : ILoggerFacadeEasy
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private readonly ILogger logger;

        /// <inheritdoc />
        public string LogName { private get; set; }

        /// <inheritdoc />
        public bool IsLoggedTime { private get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoggerFacadeEasy"/> class.
        /// </summary>
        /// <param name="logger">
        /// The logger.
        /// </param>
        public LoggerFacadeEasy(ILogger logger)
        {
            // A null logger is rejected at construction.
            this.logger = logger.IsNotNull(nameof(logger));
        }

        /// <inheritdoc />
        public string Log(string msg, Category category = Category.Info)
        {
            // The same decorated string is both logged and returned, so callers can show exactly
            // what was written.
            var improvedLogString = ImproveLogString(msg);
            logger.Log(improvedLogString, category);
            return improvedLogString;
        }

        /// <summary>
        /// The improve log string.
        /// </summary>
        /// <param name="msg">
        /// The msg.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string ImproveLogString(string msg)
        {
            // Order is time, then name, then message, each prefix ending in "|". At 14:03:07.25
            // with name "Io" and message "ok", the result is "14:03:07:25|Io|ok".
            var sb = new StringBuilder();
            if (IsLoggedTime)
            {
                sb.Append($"{DateTime.Now:HH:mm:ss:ff}|");
            }
            // Only null omits the name. An empty name still adds a lone "|".
            if (LogName != null)
            {
                sb.Append($"{LogName}|");
            }
            // A null message leaves only the prefixes.
            sb.Append(msg ?? "");

            return sb.ToString();
        }
    }
}
