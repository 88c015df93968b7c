/*
 * Adapts IApiLogger to IEventService. The Debug, Info and Error properties each hand out a
 * delegate to a private method, and that method publishes a LogEvent at the matching level. The
 * message and the source, file and line values are passed through to LogEvent as received.
 */
namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    using System.Runtime.CompilerServices;

    using GarveNor.Events;
    using DraneNia.ThirdParty.SDK.Services.Infrastructure;

    internal sealed class ApiLoggerForIEventService : IApiLogger
    {
        private readonly IEventService eventService;

        public ApiLoggerForIEventService(IEventService eventService)
        {
            this.eventService = eventService;
        }

        public LogEventHandler Debug
        {
            // A method-group conversion, so every get returns a new delegate bound to this
            // instance.
            get { return this.OnDebug; }
        }

        private void OnDebug(string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
        {
            // The caller-info defaults (null, null, -1) are forwarded unchanged when the invoker
            // supplies no values.
            this.eventService.Publish(LogEvent.Debug(message, source, sourceFile, sourceLineNumber));
        }

        public LogEventHandler Info
        {
            get { return this.OnInfo; }
        }

        private void OnInfo(string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
        {
            this.eventService.Publish(LogEvent.Info(message, source, sourceFile, sourceLineNumber));
        }

        public LogEventHandler Error
        {
            get { return this.OnError; }
        }

        private void OnError(string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
        {
            this.eventService.Publish(LogEvent.Error(message, source, sourceFile, sourceLineNumber));
        }
    }
}
