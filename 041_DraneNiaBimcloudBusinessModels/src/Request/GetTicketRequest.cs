/*
 * Describes a ticket request for one model server and the JSON body sent for it. CreateInstance
 * builds a body whose resources list holds just the given id, with type "freeTicket" and format
 * "base64" coming from the initializers.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DraneNia.Bimcloud.Business.Models.Request
{
    public class GetTicketRequest
    {
        public GetTicketRequest(string modelServerId)
        {
            ModelServerId = modelServerId;
        }

        public string ModelServerId { get; }
    }

    public class GetTicketRequestDto
    {
        /// <summary>
        /// Adds to the list created by the initializer, so the new body has exactly one entry in
        /// Resources.
        /// </summary>
        public static GetTicketRequestDto CreateInstance(string resourceId)
        {
            GetTicketRequestDto dto = new GetTicketRequestDto();
            dto.Resources.Add(resourceId);
            return dto;
        }

        [JsonProperty("type")]
        public string Type { get; set; } = "freeTicket";

        [JsonProperty("resources")]
        public IList<string> Resources { get; set; } = new List<string>();

        [JsonProperty("format")]
        public string Format { get; set; } = "base64";


    }
}
