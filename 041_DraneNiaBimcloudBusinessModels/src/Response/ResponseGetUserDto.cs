/*
 * Maps a user record with its name, id, user name, email address and the entries of its $parents
 * field. Those entries are exposed as Teams, and each carries a name, an id and a linked flag.
 * Every string and the list start empty, so fields absent from the JSON read as empty.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DraneNia.Bimcloud.Business.Models.Response
{
    public sealed class ResponseGetUserParentsDto
    {
        [JsonProperty("linked")]
        public bool IsLinked { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;

        [JsonProperty("id")]
        public string Id { get; set; } = string.Empty;
    }

    public sealed class ResponseGetUserDto
    {
        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;

        [JsonProperty("id")]
        public string Id { get; set; } = string.Empty;

        [JsonProperty("username")]
        public string UserName { get; set; } = string.Empty;

        [JsonProperty("emailAddress")]
        public string EmailAddress { get; set; } = string.Empty;

        [JsonProperty("$parents")]
        public IList<ResponseGetUserParentsDto> Teams { get; set; } = new List<ResponseGetUserParentsDto>();
    }
}
