/*
 * Maps the JSON reply of a blob session call: the session id, its owner, and creation and
 * expiration times. BlobSessionId returns Data.Id. The internal constructor presets only that id
 * on the already initialized Data.
 */
using Newtonsoft.Json;
using System;

namespace DraneNia.Bimcloud.Business.Models.Response
{
    public sealed class ResponseBlobSessionDataDto
    {
        [JsonProperty("creation-time")]
        public long CreationTime { get; set; }

        [JsonProperty("expiration-time")]
        public long ExpirationTime { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; } = "";

        [JsonProperty("owner")]
        public string Owner { get; set; } = "";
    }



    public class ResponseBlobSessionDto
    {

        [JsonProperty("data-content-type")]
        public string Type { get; set; } = "";

        [JsonProperty("data")]
        public ResponseBlobSessionDataDto Data { get; set; } = new ResponseBlobSessionDataDto();

        public ResponseBlobSessionDto() { }

        internal ResponseBlobSessionDto(string blobSessionId)
        {
            Data.Id = blobSessionId;
        }

        public string BlobSessionId() => Data.Id;

    }
}
