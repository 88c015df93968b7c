/*
 * Adapts a single Action<string> sink to IApiLogger by giving each of the three levels a handler
 * that prefixes the level name to the message.
 */
using System;

namespace DraneNia.ThirdParty.SDK.Services.Infrastructure
{
    public class ApiLoggerAction : IApiLogger
    {
        private readonly Action<string> logger;

        public ApiLoggerAction(Action<string> loggerIn)
        {
            this.logger = loggerIn;

            // The source, method and line arguments are accepted but never forwarded; only the
            // message text reaches the sink.
            Debug = (message, source, sourceMethod, sourceLineNumber) =>
            {
                logger($"Debug: {message}");
            };

            Info = (message, source, sourceMethod, sourceLineNumber) =>
            {
                logger($"Info: {message}");
            };

            Error = (message, source, sourceMethod, sourceLineNumber) =>
            {
                logger($"Error: {message}");
            };
        }

        public LogEventHandler Debug { get; }

        public LogEventHandler Info { get; }

        public LogEventHandler Error { get; }
    }
}
