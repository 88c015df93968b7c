/*
 * Logs by turning each debug, info or error message into a LogEvent of the matching level and
 * publishing it on the event service given at construction. The bootstrapper passes in either the
 * event service it received or the one from the Model Exchanger scope. Each public property hands
 * out a delegate to a private method, so callers log through LogEventHandler rather than calling
 * methods on this class.
 */
using GarveNor.Events;
using DraneNia.ThirdParty.SDK.Services.Infrastructure;
using System.Runtime.CompilerServices;

namespace DraneNia.ThirdParty.SDK.ADM.UnitTests.Utilities
{
    /// <summary>
    /// A logger implementation that logs straight into the IEventService, this need no further overview, and can not be combined with the other loggers.
    /// </summary>
    internal sealed class ApiLoggerForIEventService : IApiLogger
    {
        private readonly IEventService eventService;

        public ApiLoggerForIEventService(IEventService eventService)
        {
            // Kept for the logger's lifetime; all three levels publish through this one service,
            // so its subscribers see every level.
            this.eventService = eventService;
        }

        public LogEventHandler Debug => OnDebug;

        /// <summary>
        /// When no value is given, source and sourceFile default to null and sourceLineNumber to
        /// -1. All three are copied unchanged into the event.
        /// </summary>
        private void OnDebug(
            string message,
            [CallerMemberName] string source = null,
            [CallerFilePath] string sourceFile = null,
            [CallerLineNumber] int sourceLineNumber = -1)
        {
            eventService.Publish(LogEvent.Debug(message, source, sourceFile, sourceLineNumber));
        }

        public LogEventHandler Info => OnInfo;

        private void OnInfo(
            string message,
            [CallerMemberName] string source = null,
            [CallerFilePath] string sourceFile = null,
            [CallerLineNumber] int sourceLineNumber = -1)
        {
            eventService.Publish(LogEvent.Info(message, source, sourceFile, sourceLineNumber));
        }

        public LogEventHandler Error => OnError;

        private void OnError(
            string message,
            [CallerMemberName] string source = null,
            [CallerFilePath] string sourceFile = null,
            [CallerLineNumber] int sourceLineNumber = -1)
        {
            eventService.Publish(LogEvent.Error(message, source, sourceFile, sourceLineNumber));
        }
    }
}
