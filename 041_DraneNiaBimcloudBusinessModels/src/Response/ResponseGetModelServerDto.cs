/*
 * Maps a model server record with its name, id, path, status and connection URLs.
 */
using Newtonsoft.Json;
using GarveNor.CodeContracts;
using System.Collections.Generic;
using System.Linq;

namespace DraneNia.Bimcloud.Business.Models.Response
{
    public class ResponseGetModelServerDto
    {
        /// <summary>
        /// Takes the first connection URL, which is null when the list is empty, and passes it
        /// through Guard.IsNotNull with the given message. If the result is null, it returns an
        /// empty string.
        /// </summary>
        public string DataWebApiUrl() => Guard.IsNotNull(ConnectionUrls.FirstOrDefault(), "There are no web apis !")??string.Empty;

        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;

        [JsonProperty("id")]
        public string Id { get; set; } = string.Empty;

        [JsonProperty("$path")]
        public string Path { get; set; } = string.Empty;

        [JsonProperty("$status")]
        public string Status { get; set; } = string.Empty;

        [JsonProperty("connectionUrls")]
        public IList<string> ConnectionUrls { get; set; } = new List<string>();
    }
}
