/*
 * Declares how endpoint address strings are built from connection settings, one method per
 * endpoint. The methods for sessions, resources, users, the inherited default blob server id,
 * tickets and the model server take a BimcloudWebApiSetting. The blob-session, blob-content,
 * upload and blob-history methods take a BimcloudBlobWebApiSetting instead. Every method takes
 * only its settings object and returns a string.
 */
using DraneNia.Bimcloud.Business.Models.Setting;

namespace DraneNia.Bimcloud.Business.Implementation.WebApi
{
    internal interface IBimcloudWebApiUrlConcatenator
    {
        string CreateSessionUrl(BimcloudWebApiSetting webApiSetting);

        string CloseSessionUrl(BimcloudWebApiSetting webApiSetting);

        string GetResourceUrl(BimcloudWebApiSetting webApiSetting);

        string GetUserUrl(BimcloudWebApiSetting webApiSetting);

        string GetResourcesByCriterionUrl(BimcloudWebApiSetting webApiSetting);

        string GetInheritedDefaultBlobServerIdUrl(BimcloudWebApiSetting webApiSetting);

        /// <summary>
        /// From here on the methods take the blob settings type; GetTicketUrl and GetModelServerUrl
        /// below return to the general one.
        /// </summary>
        string CreateBlobSessionUrl(BimcloudBlobWebApiSetting setting);

        string CloseBlobSessionUrl(BimcloudBlobWebApiSetting setting);

        string GetBlobContentUrl(BimcloudBlobWebApiSetting setting);

        string BeginBatchUploadUrl(BimcloudBlobWebApiSetting setting);

        string BeginUploadUrl(BimcloudBlobWebApiSetting setting);

        string PutBlobContentPartUrl(BimcloudBlobWebApiSetting setting);

        string CommitUploadUrl(BimcloudBlobWebApiSetting setting);

        string CommitBatchUploadUrl(BimcloudBlobWebApiSetting setting);

        string GetBlobHistoryUrl(BimcloudBlobWebApiSetting setting);

        string GetTicketUrl(BimcloudWebApiSetting webApiSetting);

        string GetModelServerUrl(BimcloudWebApiSetting webApiSetting);
    }
}
