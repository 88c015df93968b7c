/*
 * Holds the resource group id whose inherited default blob server id is requested, set once in the
 * constructor.
 */
namespace DraneNia.Bimcloud.Business.Models.Request
{
    public class GetInheritedDefaultBlobServerIdRequest
    {
        public GetInheritedDefaultBlobServerIdRequest(string resourceGroupId)
        {
            ResourceGroupId = resourceGroupId;
        }

        public string ResourceGroupId { get; }
    }
}
