/*
 * Pairs a blob id with the JSON body for a blob history call. The data DTO declares no properties,
 * so the body's data part serializes as an empty object next to the fixed content type.
 */
using Newtonsoft.Json;
using System;

namespace DraneNia.Bimcloud.Business.Models.Request
{
    public sealed class GetBlobHistoryRequest
    {
        public GetBlobHistoryRequest(string blobId)
        {
            BlobId = blobId;
        }

        public string BlobId { get; }



    }

    public sealed class GetBlobHistoryRequestDto
    {
        [JsonProperty("data-content-type")]
        public string Type { get; set; } = "application/vnd.graphisoft.teamwork.blob-store-service-1.0.blob-revision-filter-1.0+json";

        [JsonProperty("data")]
        public GetBlobHistoryRequestDataDto Data { get; set; } = new GetBlobHistoryRequestDataDto();


    }

    public sealed class GetBlobHistoryRequestDataDto
    {
    }
}
