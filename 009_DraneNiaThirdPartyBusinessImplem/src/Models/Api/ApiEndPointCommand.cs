/*
 * Pairs an ApiCommand with the id of the third-party application it belongs to, for JSON exchange;
 * CreateDefault builds an instance through the private parameterless constructor.
 */
using Newtonsoft.Json;
using DraneNia.ThirdParty.SDK.Models.Commands;
using System;

namespace DraneNia.ThirdParty.Business.Implementation.Models.Api
{
    public sealed class ApiEndPointCommand : ApiEndPointBase
    {
        [JsonIgnore]
        public const string FileStart = "api_end_point_command_";

        [JsonProperty("api")]
        public ApiCommand Api { get; private set; }

        public ApiEndPointCommand(Guid thirdPartyId, ApiCommand api) : base(thirdPartyId)
        {
            Api = api;
        }

        /// <summary>
        /// Guid.NewGuid yields a non-empty id, so the base constructor's emptiness guard accepts
        /// this default.
        /// </summary>
        private ApiEndPointCommand() : this(Guid.NewGuid(), ApiCommand.CreateDefault())
        {
        }

        internal static ApiEndPointCommand CreateDefault()
        {
            return new ApiEndPointCommand();
        }
    }
}
