using Newtonsoft.Json;
using System.Collections.Generic;

namespace DraneNia.Bimcloud.Business.Models.Response
{
    /// <summary>
    /// One level of the chain from the resource up to the root.
    /// </summary>
    public sealed class ResourceByCriterionAncestorsDto
    {
        /*
         * ID of the ancestor object.
         */
        [JsonProperty("id")]
        public string Id { get; set; } = string.Empty;

        /*
         * Name of the ancestor object.
         */
        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;

    }

    /// <summary>
    /// Resource row from a criterion query, carrying its ancestors and child ids.
    /// </summary>
    public sealed class ResourceByCriterionDto : BimcloudResourceDto
    {
        /*
         * ancestors.
         */
        [JsonProperty("$ancestors")]
        public IReadOnlyList<ResourceByCriterionAncestorsDto> Ancestors { get; set; } = new List<ResourceByCriterionAncestorsDto>();

        /*
         * Ids of the directly contained resources, only for folder-like resource types. Only returned if the "members" field 
         * is part of the requested projection (see also https://infohelp.bimcloud.com/en/SKB/bimcloud_4/developer_documentation/rest_api/object_criterions_and_projections.htm ).
         */
        [JsonProperty("members")]
        public IReadOnlyList<string> FoldersId { get; set; } = new List<string>();
    }
}
