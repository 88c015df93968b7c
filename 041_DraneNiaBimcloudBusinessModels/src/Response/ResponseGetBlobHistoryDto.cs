/*
 * Maps the JSON reply of a blob history request into a list of revision entries. Each entry gives
 * the content size and creation time as numbers. It also gives the blob name, creator id and name,
 * a modification value and the revision, all as strings. The list stays empty when the reply lists
 * no entries.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;


namespace DraneNia.Bimcloud.Business.Models.Response
{
    public sealed class ResponseGetBlobHistoryDto
    {
        [JsonProperty("data-content-type")]
        public string Type { get; set; } = string.Empty;

        [JsonProperty("data")]
        public IList<ResponseGetBlobHistoryDataDto> Data { get; set; } = new List<ResponseGetBlobHistoryDataDto>();
    }

    public sealed class ResponseGetBlobHistoryDataDto
    {
        [JsonProperty("content-size")]
        public long Size { get; set; }

        [JsonProperty("created")]
        public long Created { get; set; }

        [JsonProperty("blob-name")]
        public string BlobName { get; set; } = string.Empty;

        [JsonProperty("created-by-user-id")]
        public string CreatedByUserId { get; set; } = string.Empty;

        [JsonProperty("created-by-user-name")]
        public string CreatedByUserName { get; set; } = string.Empty;

        [JsonProperty("modification")]
        public string Modification { get; set; } = string.Empty;

        [JsonProperty("revision")]
        public string Revision { get; set; } = string.Empty;

    }
}
