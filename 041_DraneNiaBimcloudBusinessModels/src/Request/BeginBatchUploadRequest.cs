/*
 * Begin-batch-upload request whose description is always the fixed text "description".
 */
namespace DraneNia.Bimcloud.Business.Models.Request
{
    public class BeginBatchUploadRequest
    {
        public string Description => "description";
    }
}
