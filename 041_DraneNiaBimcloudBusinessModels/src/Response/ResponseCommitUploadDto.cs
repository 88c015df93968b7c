/*
 * Maps the JSON reply of committing one upload. Its data holds a single standard-metadata object
 * with blob id, full blob name, content revision, namespace name and size, all stored as strings.
 */
using Newtonsoft.Json;
using System;

namespace DraneNia.Bimcloud.Business.Models.Response
{
    public sealed class ResponseCommitUploadStandardMeteDataDto
    {
        [JsonProperty("blob-id")]
        public string BlobId { get; set; } = string.Empty;

        [JsonProperty("blob-name")]
        public string BlobFullPath { get; set; } = string.Empty;

        [JsonProperty("content-revision")]
        public string ContentRevision { get; set; } = string.Empty;

        [JsonProperty("namespace-name")]
        public string NameSpaceName { get; set; } = string.Empty;

        [JsonProperty("size")]
        public string Size { get; set; } = string.Empty;
    }

    public sealed class ResponseCommitUploadDataDto
    {
        [JsonProperty("standard-metadata")]
        public ResponseCommitUploadStandardMeteDataDto StandardMetadata { get; set; } = new ResponseCommitUploadStandardMeteDataDto();
    }


    public class ResponseCommitUploadDto
    {

        /// <summary>
        /// Reads two levels down into Data. Both levels start initialized, so without deserialized
        /// content this returns an empty string instead of failing.
        /// </summary>
        public string BlobId() => Data.StandardMetadata.BlobId;
        public string BlobFullPath() => Data.StandardMetadata.BlobFullPath;
        public string NameSpaceName() => Data.StandardMetadata.NameSpaceName;



        [JsonProperty("data-content-type")]
        public string Type { get; set; } = string.Empty;

        [JsonProperty("data")]
        public ResponseCommitUploadDataDto Data { get; set; } = new ResponseCommitUploadDataDto();

    }
}
