/*
 * Resource id to fetch, which defaults to the project root id.
 */
using Newtonsoft.Json;

namespace DraneNia.Bimcloud.Business.Models.Request
{
    public sealed class ResourceByIdRequest
    {
        public string ResourceId { get; set; } = "projectRoot";
    }
}
