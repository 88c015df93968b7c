/*
 * Maps the JSON reply to a begin-batch-upload call. The data part carries the batch session id,
 * its namespace, and creation and expiration times as numbers. BatchSessionUploadId and
 * BatchNameSpace read their values from it.
 */
using Newtonsoft.Json;
using System;

namespace DraneNia.Bimcloud.Business.Models.Response
{
    public sealed class ResponseBeginBatchUploadDataDto
    {
        [JsonProperty("creation-time")]
        public long CreationTime { get; set; }

        [JsonProperty("expiration-time")]
        public long ExpirationTime { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; } = "";

        [JsonProperty("namespace-name")]
        public string NameSpace { get; set; } = "";

    }


    public class ResponseBeginBatchUploadDto
    {
        [JsonProperty("data-content-type")]
        public string Type { get; set; } = "";

        [JsonProperty("data")]
        public ResponseBeginBatchUploadDataDto Data { get; set; } = new ResponseBeginBatchUploadDataDto();

        public ResponseBeginBatchUploadDto() { }

        /// <summary>
        /// Presets only the id on the initialized Data, so every other data field keeps its
        /// default.
        /// </summary>
        internal ResponseBeginBatchUploadDto(string blobSessionId)
        {
            Data.Id = blobSessionId;
        }

        public string BatchSessionUploadId() => Data.Id;
        public string BatchNameSpace() => Data.NameSpace;

    }
}
