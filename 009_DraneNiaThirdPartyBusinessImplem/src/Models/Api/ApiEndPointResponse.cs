/*
 * A message from the analysis program to the connector, serialized with Newtonsoft.Json. The
 * constructor chosen fixes Type and which payload is set: Api for a response, StartExternalInput
 * for a third party to start, and neither when only a type is given.
 */
using System;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.SDK.Models.Commands;
using Newtonsoft.Json;

namespace DraneNia.ThirdParty.Business.Implementation.Models.Api
{
    /// <summary>
    /// What the analysis program tells the connector: a response to a third party's command, a third party
    /// to start, or that the connector is to end.
    /// </summary>
    public enum ApiEndPointResponseType
    {
        Response,
        StartExternalApp,
        Dispose,
    }

    public sealed class ApiEndPointResponse : ApiEndPointBase
    {
        [JsonIgnore]
        public const string FileStart = "api_end_point_response_";

        public ApiEndPointResponse(Guid thirdPartyId, ApiResponse api)
            : base(thirdPartyId)
        {
            Type = ApiEndPointResponseType.Response;
            Api = api;
        }

        public ApiEndPointResponse(Guid thirdPartyId, ThirdPartyCommunicatorInput startExternalInput)
            : base(thirdPartyId)
        {
            Type = ApiEndPointResponseType.StartExternalApp;
            StartExternalInput = startExternalInput;
        }

        /// <summary>
        /// Sets no payload, so Api and StartExternalInput stay null; Dispose goes through here, and
        /// so does the private constructor.
        /// </summary>
        public ApiEndPointResponse(Guid thirdPartyId, ApiEndPointResponseType type)
            : base(thirdPartyId)
        {
            Type = type;
        }

        /// <summary>
        /// Parameterless, with a random id, the Response type and no payload.
        /// </summary>
        private ApiEndPointResponse()
            : this(Guid.NewGuid(), ApiEndPointResponseType.Response)
        {
        }

        /// <summary>
        /// JsonProperty lets Json.NET write these private setters, while other code can set the
        /// values only through the constructors.
        /// </summary>
        [JsonProperty("type")]
        public ApiEndPointResponseType Type { get; private set; }

        [JsonProperty("api")]
        public ApiResponse Api { get; private set; }

        [JsonProperty("start-external-input")]
        public ThirdPartyCommunicatorInput StartExternalInput { get; private set; }
    }
}
