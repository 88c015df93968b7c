using Newtonsoft.Json;
using System;

namespace DraneNia.Bimcloud.Business.Models.Response
{
    /// <summary>
    /// Resource entry as returned by the management API; properties prefixed with "$" are computed
    /// by the server rather than stored.
    /// </summary>
    public class BimcloudResourceDto
    {
        /*
         * Revision of the resource.
         */
        [JsonProperty("revision")]
        public long Revision { get; set; }

        /*
         * Last modified time of the resource.
         */
        [JsonProperty("$timestamp")]
        public long Timestamp { get; set; }

        /*
         * Size of the resource.
         */
        [JsonProperty("$size")]
        public long Size { get; set; }

        /*
         * Modification date of the resource.
         */
        [JsonProperty("$modifiedDate")]
        public long ModifiedDate { get; set; }



        /*
         * Name of the resource.
         */
        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;

        /*
         * Computed full path of the resource within the resource tree.
         */
        [JsonProperty("$path")]
        public string Path { get; set; } = string.Empty;

        /*
         * Id of the parent of the resource
         */
        [JsonProperty("$parentId")]
        public string ParentId { get; set; } = string.Empty;

        /*
         * Name of the parent of the resource.
         */
        [JsonProperty("$parentName")]
        public string ParentName { get; set; } = string.Empty;

        /*
         * ID of the resource.
         */
        [JsonProperty("id")]
        public string Id { get; set; } = string.Empty;

        /*
         * Type of the resource. Any one of the default type ("folder"/"file") or the id of a registered type.
         */
        [JsonProperty("type")]
        public string Type { get; set; } = string.Empty;



        /// <summary>
        /// Kept as a string while Revision is a number, so the two are not compared directly.
        /// </summary>
        [JsonProperty("$currentRevision")]
        public string CurrentRevision { get; set; } = string.Empty;

        /// <summary>
        /// Feed this id to the model server request to reach the data server address.
        /// </summary>
        [JsonProperty("modelServerId")]
        public string ModelServerId { get; set; } = string.Empty;

        [JsonProperty("$modelServerName")]
        public string ModelServerName { get; set; } = string.Empty;

        [JsonProperty("$modelServerPath")]
        public string ModelServerPath { get; set; } = string.Empty;
    }
}
