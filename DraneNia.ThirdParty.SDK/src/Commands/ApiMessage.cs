/*
 * Defines the message contract, its base class and the registration command. A request comes from
 * the source constructor, which gives it a fresh Identifier, Pending status and Request type. The
 * answer comes from passing that request to the answer constructor, which copies its routing
 * fields and adds the responder, a status, the Response type and a message. Properties with
 * private setters carry JsonProperty, so Newtonsoft.Json can fill them when a message is read
 * back.
 */
using System;
using DraneNia.ThirdParty.SDK.Commands.Enums;
using Newtonsoft.Json;

namespace DraneNia.ThirdParty.SDK.Commands
{
    /// <summary>
    /// A message between a third party, the connector and the analysis program. An answer keeps the
    /// Identifier, Source and SourceIdentifier of its request, so that it finds its way back to the sender.
    /// </summary>
    public interface IApiMessage
    {
        Guid Identifier { get; }

        ApiMessageSource Source { get; }

        Guid SourceIdentifier { get; }

        Guid ResponderIdentifier { get; }

        ApiMessageStatus Status { get; }

        ApiMessageType Type { get; }

        string Message { get; }
    }

    public abstract class ApiMessage : IApiMessage
    {
        /// <summary>
        /// Leaves every property at its default: empty Guids, null Message, and Status and Type at
        /// their first values, Pending and Request.
        /// </summary>
        protected ApiMessage()
        {
        }

        protected ApiMessage(ApiMessageSource source, Guid sourceIdentifier)
        {
            // Each request gets a new Identifier; an answer copies it, so the identifier is what
            // pairs a request with its answer.
            Identifier = Guid.NewGuid();
            Source = source;
            SourceIdentifier = sourceIdentifier;
            // ResponderIdentifier is not set here, so a request keeps Guid.Empty until someone
            // answers it.
            Status = ApiMessageStatus.Pending;
            Type = ApiMessageType.Request;
        }

        /// <summary>
        /// The answer of responderIdentifier to request.
        /// </summary>
        protected ApiMessage(IApiMessage request, Guid responderIdentifier, ApiMessageStatus status, string message)
        {
            // These are copied, not renewed, so the answer carries the same keys as the request it
            // answers.
            Identifier = request.Identifier;
            Source = request.Source;
            SourceIdentifier = request.SourceIdentifier;
            // ResponderIdentifier is the only routing field that differs between a request and its
            // answer.
            ResponderIdentifier = responderIdentifier;
            Status = status;
            Type = ApiMessageType.Response;
            Message = message;
        }

        /// <summary>
        /// JsonProperty lets Newtonsoft.Json set this private setter when reading; Status, Type and
        /// Message have public setters and need no attribute.
        /// </summary>
        [JsonProperty]
        public Guid Identifier { get; private set; }

        [JsonProperty]
        public ApiMessageSource Source { get; private set; }

        [JsonProperty]
        public Guid SourceIdentifier { get; private set; }

        [JsonProperty]
        public Guid ResponderIdentifier { get; private set; }

        public ApiMessageStatus Status { get; set; }

        public ApiMessageType Type { get; set; }

        public string Message { get; set; }

        public override string ToString()
        {
            // E.g. a new RegisterCommand gives "RegisterCommand {id} of ThirdParty {appId}:
            // Pending " with nothing after the status, since Message is null.
            return $"{GetType().Name} {Identifier} of {Source} {SourceIdentifier}: {Status} {Message}";
        }
    }

    /// <summary>
    /// Registers a third party: a request of the third party itself or of the analysis program, answered by
    /// the connector.
    /// </summary>
    public sealed class RegisterCommand : ApiMessage
    {
        /// <summary>
        /// The application identifier also becomes SourceIdentifier, so answers to the registration
        /// go back to that application.
        /// </summary>
        public RegisterCommand(ApiMessageSource source, Guid applicationIdentifier, string applicationName, string workingFolder, string executable)
            : base(source, applicationIdentifier)
        {
            ApplicationIdentifier = applicationIdentifier;
            ApplicationName = applicationName;
            WorkingFolder = workingFolder;
            Executable = executable;
        }

        /// <summary>
        /// The application fields are copied from the request, so the answer repeats what was
        /// registered.
        /// </summary>
        public RegisterCommand(RegisterCommand request, Guid responderIdentifier, ApiMessageStatus status, string message)
            : base(request, responderIdentifier, status, message)
        {
            ApplicationIdentifier = request.ApplicationIdentifier;
            ApplicationName = request.ApplicationName;
            WorkingFolder = request.WorkingFolder;
            Executable = request.Executable;
        }

        private RegisterCommand()
        {
        }

        [JsonProperty]
        public Guid ApplicationIdentifier { get; private set; }

        [JsonProperty]
        public string ApplicationName { get; private set; }

        [JsonProperty]
        public string WorkingFolder { get; private set; }

        [JsonProperty]
        public string Executable { get; private set; }
    }
}
