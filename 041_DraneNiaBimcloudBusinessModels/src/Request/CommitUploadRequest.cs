/*
 * Holds the upload session id for committing a single upload, set once at construction.
 */
namespace DraneNia.Bimcloud.Business.Models.Request
{
    public class CommitUploadRequest
    {
        public CommitUploadRequest(string uploadSessionId)
        {
            UploadSessionId = uploadSessionId;
        }
        public string UploadSessionId { get; }
    }
}
