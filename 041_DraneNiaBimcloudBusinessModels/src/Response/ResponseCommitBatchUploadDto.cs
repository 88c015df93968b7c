/*
 * Maps the JSON reply of committing a batch upload. Unlike the single-commit reply, data here is a
 * list. Each entry wraps standard metadata: blob id, full blob name, content revision, namespace
 * name and size. Size and revision are kept as strings. No accessor methods exist here, so reading
 * these values means walking Data.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DraneNia.Bimcloud.Business.Models.Response
{
    public sealed class ResponseCommitBatchUploadStandardMeteDataDto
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

    public sealed class ResponseCommitBatchUploadDataDto
    {
        [JsonProperty("standard-metadata")]
        public ResponseCommitBatchUploadStandardMeteDataDto StandardMetadata { get; set; } = new ResponseCommitBatchUploadStandardMeteDataDto();
    }


    public class ResponseCommitBatchUploadDto
    {
        [JsonProperty("data-content-type")]
        public string Type { get; set; } = string.Empty;

        [JsonProperty("data")]
        public IList<ResponseCommitBatchUploadDataDto> Data { get; set; } = new List<ResponseCommitBatchUploadDataDto>();

    }
}
