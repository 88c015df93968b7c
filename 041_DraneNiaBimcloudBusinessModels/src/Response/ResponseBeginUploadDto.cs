/*
 * Maps the JSON reply to a begin-upload call. It carries the upload session id, the target blob's
 * id, name and namespace, and the creation and expiration times as numbers. The accessor methods
 * read straight from Data. Data starts as an empty instance, so before deserialization the
 * accessors return empty strings rather than null.
 */
using Newtonsoft.Json;
using System;

namespace DraneNia.Bimcloud.Business.Models.Response
{
    public sealed class ResponseBeginUploadDataDto
    {

        [JsonProperty("creation-time")]
        public long CreationTime { get; set; }

        [JsonProperty("expiration-time")]
        public long ExpirationTime { get; set; }

        [JsonProperty("target-blob-id")]
        public string TargetBlobId { get; set; } = "";

        [JsonProperty("target-blob-name")]
        public string TargetBlobName { get; set; } = "";

        [JsonProperty("target-namespace-name")]
        public string TargetNameSpaceName { get; set; } = "";

        [JsonProperty("id")]
        public string Id { get; set; } = "";

    }

    public class ResponseBeginUploadDto
    {
        public string UploadSessionId() => Data.Id;
        public string TargetBlobId() => Data.TargetBlobId;
        public string TargetBlobName() => Data.TargetBlobName;
        public string TargetNameSpaceName() => Data.TargetNameSpaceName;

        [JsonProperty("data-content-type")]
        public string Type { get; set; } = "";

        [JsonProperty("data")]
        public ResponseBeginUploadDataDto Data { get; set; } = new ResponseBeginUploadDataDto();

    }
}
