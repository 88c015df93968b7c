/*
 * Maps the JSON reply of uploading one content part. It repeats the session fields of the
 * begin-upload reply: session id, target blob id, name and namespace, and creation and expiration
 * times. It also adds a list of uploaded parts, each given as an offset and a length. The accessor
 * methods read only the session fields from Data.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DraneNia.Bimcloud.Business.Models.Response
{
    public sealed class ResponsePutBlobContentPartUploadedDto
    {
        /// <summary>
        /// Read as a byte range, a part at offset 32768 with length 16384 covers bytes 32768
        /// through 49151.
        /// </summary>
        [JsonProperty("offset")]
        public long Offset { get; set; }

        [JsonProperty("length")]
        public long Length { get; set; }


    }

    public sealed class ResponsePutBlobContentPartDataDto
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

        [JsonProperty("uploaded-parts")]
        public IList<ResponsePutBlobContentPartUploadedDto> UploadedParts { get; set; } = new List<ResponsePutBlobContentPartUploadedDto>();

    }

    public class ResponsePutBlobContentPartDto
    {
        public string UploadSessionId() => Data.Id;
        public string TargetBlobId() => Data.TargetBlobId;
        public string TargetBlobName() => Data.TargetBlobName;
        public string TargetNameSpaceName() => Data.TargetNameSpaceName;

        [JsonProperty("data-content-type")]
        public string Type { get; set; } = "";

        [JsonProperty("data")]
        public ResponsePutBlobContentPartDataDto Data { get; set; } = new ResponsePutBlobContentPartDataDto();

    }
}
