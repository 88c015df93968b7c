/*
 * Builds a JSON filter that matches resources whose criterion field equals a folder id, together
 * with a paging query string.
 */
using Newtonsoft.Json;

namespace DraneNia.Bimcloud.Business.Models.Request
{
    public sealed class ResourcesByCriterionRequest
    {
        public ResourcesByCriterionRequest(string folderId = "projectRoot", string criterion = "$parentId")
        {
            // FolderId must be assigned first because PrepareFolderEqual reads it. With the
            // defaults, Criterion becomes
            // {"$and":[{"$or":[{"$eq":{"$parentId":"projectRoot"}}]}]}.
            FolderId = folderId;
            Criterion = PrepareFolderEqual(criterion);
        }
        public string PrepareFolderEqual(string criterion= "$parentId") => "{\"$and\":[{\"$or\":[{\"$eq\":{\""+criterion+"\":\""+ FolderId + "\"}}]}]}";
        
        public string Criterion { get; }
        public string FolderId { get; }
        /// <summary>
        /// By default the query asks for the first 1000 results, sorted by name in ascending order.
        /// </summary>
        public string Query { get; set; } = "skip=0&limit=1000&sort-by=name&sort-direction=asc";
    }
}
