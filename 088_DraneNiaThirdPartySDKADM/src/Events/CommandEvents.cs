using System;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Models.Commands;
using GarveNor.Events;

namespace DraneNia.ThirdParty.SDK.ADM.Events
{
    /// <summary>
    /// A log event of the SDK, handed to the third party's callback.
    /// </summary>
    public delegate void OnLogEventHandler(object sender, LogEvent logEvent);

    /// <summary>
    /// A command was sent; CommandTarget names the service that waits for its end.
    /// </summary>
    internal sealed class CommandStartedEvent : IEvent
    {
        public CommandStartedEvent(string commandId, Guid commandTarget)
        {
            CommandId = commandId;
            CommandTarget = commandTarget;
        }

        public CommandStartedEvent(IApiMessage command, Guid commandTarget)
            : this(command.Identifier.ToString(), commandTarget)
        {
        }

        public string CommandId { get; }

        public Guid CommandTarget { get; }
    }

    /// <summary>
    /// A command has ended: with the status and message of its response.
    /// </summary>
    internal sealed class CommandFinishedEvent : IEvent
    {
        public CommandFinishedEvent(string commandId, ApiResponseStatus status, Guid commandTarget)
        {
            CommandId = commandId;
            Status = status;
            CommandTarget = commandTarget;
        }

        public CommandFinishedEvent(IApiMessage message, Guid commandTarget)
            : this(message.Identifier.ToString(), default(ApiResponseStatus), commandTarget)
        {
            Message = message.Message;
        }

        public string CommandId { get; }

        public ApiResponseStatus Status { get; }

        public Guid CommandTarget { get; }

        public string Message { get; set; }
    }
}
