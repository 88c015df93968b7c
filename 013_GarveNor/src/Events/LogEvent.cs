/*
 * Carries one log message with its severity, the calling member, the source file's name without
 * its directory or extension, the line number and the local time it was created. Instances come
 * only from the static factories, one per level except Critical. The compiler's caller-info
 * attributes fill in the call site for each factory.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace GarveNor.Events
{
    /// <summary>
    /// A log message published through the event service, with its severity and the place in the code it comes from.
    /// </summary>
    public sealed class LogEvent : IEvent
    {
        /// <summary>
        /// Severities; Critical stands below Error in this order.
        /// </summary>
        public enum Level
        {
            Trace,
            Debug,
            Info,
            Warning,
            Critical,
            Error
        }

        private LogEvent(Level severity, string message, string sourceMethod, string sourceFile, int sourceLineNumber)
        {
            Severity = severity;
            // A null message becomes empty, so readers need not check Message for null.
            Message = message ?? string.Empty;
            SourceMethod = sourceMethod;
            Source = string.IsNullOrEmpty(sourceFile) ? null : Path.GetFileNameWithoutExtension(sourceFile);
            SourceLineNumber = sourceLineNumber;
            // This is local time, taken when the event is created, which is before it is
            // published.
            Timestamp = DateTime.Now;
        }

        public Level Severity { get; }

        public string Message { get; }

        /// <summary>The source class, taken from the name of its file.</summary>
        public string Source { get; }

        public string SourceMethod { get; }

        /// <summary>
        /// The default of -1 appears only when no line number is supplied.
        /// </summary>
        public int SourceLineNumber { get; }

        public DateTime Timestamp { get; }

        /// <summary>
        /// Trace alone allows the message to be omitted, and it is then stored as an empty string.
        /// </summary>
        public static LogEvent Trace(string message = null, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
            => new LogEvent(Level.Trace, message, source, sourceFile, sourceLineNumber);

        public static LogEvent Debug(string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
            => new LogEvent(Level.Debug, message, source, sourceFile, sourceLineNumber);

        public static LogEvent Info(string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
            => new LogEvent(Level.Info, message, source, sourceFile, sourceLineNumber);

        public static LogEvent Warn(string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
            => new LogEvent(Level.Warning, message, source, sourceFile, sourceLineNumber);

        public static LogEvent Error(string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
            => new LogEvent(Level.Error, message, source, sourceFile, sourceLineNumber);
    }
}
