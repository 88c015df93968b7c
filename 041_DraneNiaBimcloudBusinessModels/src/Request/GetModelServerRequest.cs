/*
 * Holds the model server id to look up, set once in the constructor.
 */
using System.Net.Http;

namespace DraneNia.Bimcloud.Business.Models.Request
{
    public class GetModelServerRequest
    {
        public GetModelServerRequest(string modelServerId)
        {
            ModelServerId=modelServerId;
        }

        public string ModelServerId { get; }
    }
}
