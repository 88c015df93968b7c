/*
 * Logging settings for external applications, bound to JSON: whether logging is on, the target
 * file, the minimum severity and a line template. FormatLogEvent fills the template from a
 * LogEvent, and ShouldLog decides whether a severity passes the configured minimum.
 */
using GarveNor.Events;
using Newtonsoft.Json;

namespace DraneNia.ThirdParty.Business.Implementation.Models
{
    public sealed class ExternalAppLoggingConfig
    {
        [JsonProperty("enabled")]
        public bool IsEnabled { get; set; }

        [JsonProperty("file")]
        public string LogFilePath { get; set; }

        /// <summary>
        /// Defaults to Warning unless JSON or a caller overrides it.
        /// </summary>
        [JsonProperty("level")]
        public LogEvent.Level MinimumSeverity { get; set; } = LogEvent.Level.Warning;

        /// <summary>
        /// Determines how the log line for third party applications should be formatted.
        /// Format as follows:
        /// %time%      : timestamp (absolute)
        /// %severity%  : severity of log message
        /// %source%    : source class
        /// %method%    : source method
        /// %message%   : log message
        /// </summary>
        [JsonProperty("format")]
        public string Format { get; set; } = "%time%\t[%severity%]\t[%source%::%method%:%linenumber%]\t\t\t%message%";

        public ExternalAppLoggingConfig()
        {
            // Newtonsoft.Json uses this public parameterless constructor when deserializing, so
            // logging stays disabled with an empty path unless the JSON sets "enabled" and "file".
            IsEnabled = false;
            LogFilePath = string.Empty;
        }

        public ExternalAppLoggingConfig(string filePath)
        {
            IsEnabled = true;
            LogFilePath = filePath;
        }

        public string FormatLogEvent(LogEvent logEvent)
        {
            // Placeholders are replaced literally, one after another; any not present in Format
            // are skipped. %linenumber% is replaced too, and the timestamp uses 24-hour yyyy-MM-dd
            // HH:mm:ss.
            return Format
                .Replace("%time%", logEvent.Timestamp.ToString("yyyy-MM-dd HH:mm:ss"))
                .Replace("%severity%", logEvent.Severity.ToString().ToUpper())
                .Replace("%source%", logEvent.Source)
                .Replace("%method%", logEvent.SourceMethod)
                .Replace("%linenumber%", logEvent.SourceLineNumber.ToString())
                .Replace("%message%", logEvent.Message);
        }

        public bool ShouldLog(LogEvent.Level severity)
        {
            // Error and Critical are special-cased: with minimum Critical an Error is refused, and
            // with minimum Error a Critical is accepted, whatever the enum order. All other pairs
            // fall back to comparing enum values.
            if (MinimumSeverity == LogEvent.Level.Critical && severity == LogEvent.Level.Error)
                return false;
            if (MinimumSeverity == LogEvent.Level.Error && severity == LogEvent.Level.Critical)
                return true;
            return severity >= MinimumSeverity;
        }
    }
}
