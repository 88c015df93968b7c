/*
 * Logs through an event service by building a LogEvent of the matching level and publishing it.
 * With the shown EventService, subscribers to LogEvent or to IEvent receive it. The compiler fills
 * in the caller's member name, file path and line number at each call site, and a caller may
 * override them by passing the values explicitly.
 */
using System.Runtime.CompilerServices;

namespace GarveNor.Events
{
    /// <summary>
    /// Publishes a log event of a level, with the caller's member, file and line.
    /// </summary>
    public static class EventServiceExtensions
    {
        /// <summary>
        /// Trace is the only helper that lets the message be left out; LogEvent stores a missing
        /// message as an empty string.
        /// </summary>
        public static void Trace(this IEventService eventService, string message = null, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
        {
            // The caller info is passed on explicitly, so LogEvent records the caller of Trace
            // rather than this method.
            eventService.Publish(LogEvent.Trace(message, source, sourceFile, sourceLineNumber));
        }

        public static void Debug(this IEventService eventService, string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
        {
            eventService.Publish(LogEvent.Debug(message, source, sourceFile, sourceLineNumber));
        }

        public static void Info(this IEventService eventService, string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
        {
            eventService.Publish(LogEvent.Info(message, source, sourceFile, sourceLineNumber));
        }

        /// <summary>
        /// Publishes at Level.Warning; no helper here publishes Critical.
        /// </summary>
        public static void Warn(this IEventService eventService, string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
        {
            eventService.Publish(LogEvent.Warn(message, source, sourceFile, sourceLineNumber));
        }

        public static void Error(this IEventService eventService, string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
        {
            eventService.Publish(LogEvent.Error(message, source, sourceFile, sourceLineNumber));
        }
    }
}
