/*
 * Fixed URL segments for the data server's session and blob store services. They sit on top of the
 * base URL and session segments inherited from the base class. The segments have private setters,
 * so they stay fixed once the object is built. Only the base URL varies, and it takes a default
 * value when none is given.
 */
namespace DraneNia.Bimcloud.Business.Models.Setting
{
    public class BimcloudBlobWebApiSetting : BimcloudWebApiSettingBase
    {
        public string SessionServiceUrlSegment { get; private set; } = "session-service/1.0";

        public string BlobStoreServiceUrlSegment { get; private set; } = "blob-store-service/1.0";
        public string GetBlobContentUrlSegment { get; private set; } = "get-blob-content";
        public string BeginBatchUploadUrlSegment { get; private set; } = "begin-batch-upload";
        public string BeginUploadUrlSegment { get; private set; } = "begin-upload";
        public string PutBlobContentPartUrlSegment { get; private set; } = "put-blob-content-part";
        public string CommitUploadUrlSegment { get; private set; } = "commit-upload";
        public string CommitBatchUploadUrlSegment { get; private set; } = "commit-batch-upload";
        public string GetBlobHistoryUrlSegment { get; private set; } = "get-blob-history";


        public BimcloudBlobWebApiSetting(string baseUrl = "https://data-server.example") : base(baseUrl)
        {
        }
    }
}
