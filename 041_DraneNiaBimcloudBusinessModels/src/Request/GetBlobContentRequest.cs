/*
 * Names the blob whose content is fetched. Revision defaults to empty and can still be set after
 * construction.
 */
namespace DraneNia.Bimcloud.Business.Models.Request
{
    public sealed class GetBlobContentRequest
    {
        public GetBlobContentRequest(string blobId)
        {
            BlobId=blobId;
        }

        public string BlobId { get; }
        public string Revision { get; set; } = string.Empty;
    }
}
