/*
 * Abstract base for API end-point payloads that carries the third-party id, serialized as
 * "third-party-id", and passes it through Guard.IsNotEmpty before storing it.
 */
using GarveNor.CodeContracts;
using Newtonsoft.Json;
using DraneNia.ThirdParty.SDK.Models.Commands;
using System;

namespace DraneNia.ThirdParty.Business.Implementation.Models.Api
{
    public abstract class ApiEndPointBase : ApiBase
    {
        [JsonProperty("third-party-id")]
        public Guid ThirdPartyId { get; private set; }

        protected ApiEndPointBase(Guid thirdPartyId)
        {
            ThirdPartyId = Guard.IsNotEmpty(thirdPartyId, nameof(thirdPartyId));
        }
    }
}
