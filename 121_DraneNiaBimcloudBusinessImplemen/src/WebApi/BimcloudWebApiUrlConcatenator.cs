/*
 * Builds Bimcloud endpoint URLs by joining setting segments with '/'. Management endpoints take
 * the form BaseUrl/ManagementUrlSegment/operation segment. Blob-server endpoints hang off
 * BaseUrl/SessionServiceUrlSegment for session open and close, or off
 * BaseUrl/BlobStoreServiceUrlSegment for content, upload and history. Each method is plain string
 * formatting over its setting argument, with no state and no trimming or encoding of segments.
 */
using DraneNia.Bimcloud.Business.Models.Setting;

namespace DraneNia.Bimcloud.Business.Implementation.WebApi
{
    /// <summary>
    /// Concatenation of web API urls.
    /// </summary>
    internal class BimcloudWebApiUrlConcatenator : IBimcloudWebApiUrlConcatenator
    {
        /// <summary>
        /// A null BaseUrl becomes the empty string, so every derived URL then begins with '/'; for
        /// example, with BaseUrl null and ManagementUrlSegment "m", ManagementUrl gives "/m".
        /// </summary>
        public string BaseUrl(BimcloudWebApiSettingBase setting) => $"{setting.BaseUrl ?? ""}";
        /// <summary>
        /// With BaseUrl "B", ManagementUrlSegment "m" and CreateSessionUrlSegment "c",
        /// CreateSessionUrl yields "B/m/c".
        /// </summary>
        public string ManagementUrl(BimcloudWebApiSetting webApiSetting) => $"{BaseUrl(webApiSetting)}/{webApiSetting.ManagementUrlSegment}";
        /// <summary>
        /// The cast reads CreateSessionUrlSegment as declared on BimcloudWebApiSettingBase, so if
        /// the derived type hides it with a same-named member, the base one is still used; the blob
        /// session methods do the same.
        /// </summary>
        public string CreateSessionUrl(BimcloudWebApiSetting webApiSetting) => $"{ManagementUrl(webApiSetting)}/{((BimcloudWebApiSettingBase)webApiSetting).CreateSessionUrlSegment}";
        public string CloseSessionUrl(BimcloudWebApiSetting webApiSetting) => $"{ManagementUrl(webApiSetting)}/{((BimcloudWebApiSettingBase)webApiSetting).CloseSessionUrlSegment}";
        public string GetResourceUrl(BimcloudWebApiSetting webApiSetting) => $"{ManagementUrl(webApiSetting)}/{webApiSetting.GetResourceUrlSegment}";
        public string GetUserUrl(BimcloudWebApiSetting webApiSetting) => $"{ManagementUrl(webApiSetting)}/{webApiSetting.GetUserUrlSegment}";
        public string GetResourcesByCriterionUrl(BimcloudWebApiSetting webApiSetting) => $"{ManagementUrl(webApiSetting)}/{webApiSetting.GetResourcesByCriterionUrlSegment}";
        public string GetInheritedDefaultBlobServerIdUrl(BimcloudWebApiSetting webApiSetting) => $"{ManagementUrl(webApiSetting)}/{webApiSetting.GetInheritedDefaultBlobServerIdUrlSegment}";

        //Model blob server
        public string BlobStoreServiceUrl(BimcloudBlobWebApiSetting setting) => $"{BaseUrl(setting)}/{setting.BlobStoreServiceUrlSegment}";
        /// <summary>
        /// Blob session open and close go under this service rather than under BlobStoreServiceUrl,
        /// giving for example "B/s/c" for session segment "s" and create segment "c".
        /// </summary>
        public string SessionServiceUrl(BimcloudBlobWebApiSetting setting) => $"{BaseUrl(setting)}/{setting.SessionServiceUrlSegment}";
        public string CreateBlobSessionUrl(BimcloudBlobWebApiSetting setting) => $"{SessionServiceUrl(setting)}/{((BimcloudWebApiSettingBase)setting).CreateSessionUrlSegment}";
        public string CloseBlobSessionUrl(BimcloudBlobWebApiSetting setting) => $"{SessionServiceUrl(setting)}/{((BimcloudWebApiSettingBase)setting).CloseSessionUrlSegment}";
        public string GetBlobContentUrl(BimcloudBlobWebApiSetting setting) => $"{BlobStoreServiceUrl(setting)}/{setting.GetBlobContentUrlSegment}";
        public string BeginBatchUploadUrl(BimcloudBlobWebApiSetting setting) => $"{BlobStoreServiceUrl(setting)}/{setting.BeginBatchUploadUrlSegment}";
        public string BeginUploadUrl(BimcloudBlobWebApiSetting setting) => $"{BlobStoreServiceUrl(setting)}/{setting.BeginUploadUrlSegment}";
        public string PutBlobContentPartUrl(BimcloudBlobWebApiSetting setting) => $"{BlobStoreServiceUrl(setting)}/{setting.PutBlobContentPartUrlSegment}";
        public string CommitUploadUrl(BimcloudBlobWebApiSetting setting) => $"{BlobStoreServiceUrl(setting)}/{setting.CommitUploadUrlSegment}";
        public string CommitBatchUploadUrl(BimcloudBlobWebApiSetting setting) => $"{BlobStoreServiceUrl(setting)}/{setting.CommitBatchUploadUrlSegment}";
        public string GetBlobHistoryUrl(BimcloudBlobWebApiSetting setting) => $"{BlobStoreServiceUrl(setting)}/{setting.GetBlobHistoryUrlSegment}";


        /// <summary>
        /// Ticket and model-server endpoints sit under ManagementUrl like the other management
        /// calls, even though they are listed after the blob ones.
        /// </summary>
        public string GetTicketUrl(BimcloudWebApiSetting webApiSetting) => $"{ManagementUrl(webApiSetting)}/{webApiSetting.GetTicketUrlSegment}";
        public string GetModelServerUrl(BimcloudWebApiSetting webApiSetting) => $"{ManagementUrl(webApiSetting)}/{webApiSetting.GetModelServerUrlSegment}";
    }
}
