/*
 * Gives callers an asynchronous surface over the server's web API. The calls come in order:
 * CreateContextAsync turns settings and a session request into a WebApiSessionContext, every other
 * member takes that context, and CloseContextAsync ends it.
 */
using System.Threading.Tasks;
using DraneNia.Bimcloud.Business.Models.Manager;
using DraneNia.Bimcloud.Business.Models.Request;
using DraneNia.Bimcloud.Business.Models.Setting;
using DraneNia.Bimcloud.Business.Models.WebApi;

namespace DraneNia.Bimcloud.Business.Contracts.Manager
{
    /// <summary>
    /// log in and out of a BIMcloud server, list its folders, download, upload and read blob history
    /// </summary>
    public interface IBimcloudWebApiManager
    {
        Task<WebApiSessionContext> CreateContextAsync(BimcloudWebApiSetting webApiSetting, SessionRequest request);

        Task CloseContextAsync(WebApiSessionContext context);

        Task<BimcloudFolderContent> GetRootFolderContentAsync(WebApiSessionContext context);

        Task<BimcloudFolderContent> GetFolderContentAsync(WebApiSessionContext context, string folderId);

        Task<BimcloudFolder> GetFolderAsync(WebApiSessionContext context, string folderId);

        Task<BimcloudFileStream> DownloadFileAsync(WebApiSessionContext contextIn, BimcloudFileDownloadRequest request);

        Task<BimcloudBlobHistory> GetBlobHistoryAsync(WebApiSessionContext contextIn, BimcloudContentBase content);

        Task<BimcloudFileUploadResult> UploadFileAsync(WebApiSessionContext contextIn, BimcloudFileUploadRequest input);
    }
}
