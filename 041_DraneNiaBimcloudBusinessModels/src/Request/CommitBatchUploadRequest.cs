/*
 * Holds the batch upload session id passed to a commit-batch-upload call, set once in the
 * constructor.
 */
namespace DraneNia.Bimcloud.Business.Models.Request
{
    public class CommitBatchUploadRequest
    {
        public CommitBatchUploadRequest(string batchUploadSessionId)
        { 
            BatchUploadSessionId= batchUploadSessionId;  
        }
        public string BatchUploadSessionId { get; }
    }
}
