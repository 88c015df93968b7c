/*
 * Wraps the Bimcloud web API manager for the UI, taking the current web session context and the
 * selected item from the application query. The store must therefore hold a connected WebContext
 * before the folder, download and upload methods are useful. ConnectAsync builds settings and
 * credentials from the shared data and, instead of throwing on failure, returns an unconnected
 * context carrying the error message. The command methods check that the selected item is a file
 * or folder, read the local file as a stream and delegate to the lower-level upload or download,
 * returning empty results when a check fails.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using DraneNia.Bimcloud.Business.Contracts.Manager;
using DraneNia.Bimcloud.Business.Integration.Integration;
using DraneNia.Bimcloud.Business.Models.Manager;
using DraneNia.Bimcloud.Business.Models.Request;
using DraneNia.Bimcloud.Business.Models.Response;
using DraneNia.Bimcloud.Business.Models.Setting;
using DraneNia.Bimcloud.Business.Models.WebApi;
using DraneNia.Bimcloud.Core.Contracts.BimcloudWeb;
using DraneNia.Bimcloud.Core.Contracts.Store;
using DraneNia.Bimcloud.Core.Implementation.Files;

namespace DraneNia.Bimcloud.Core.Implementation.BimcloudWeb
{
    /// <summary>
    /// Implementation of the <see cref="IBimcloudWebCommunicator"/> interface.
    /// Used to communicate with the Bimcloud web api.
    /// </summary>
    internal class BimcloudWebCommunicator : IBimcloudWebCommunicator
    {
        /// <summary>
        /// Service proxy obtained from the business proxy service in the constructor; every web
        /// call goes through it.
        /// </summary>
        private readonly IBimcloudWebApiManager manager;
        private readonly IBimcloudApplicationQuery query;
        private readonly IBimcloudFileReaderWriter fileReaderWriter;

        public BimcloudWebCommunicator(IBimcloudBusinessProxyService<IBimcloudWebApiManager> manager, IBimcloudApplicationQuery query,
            IBimcloudFileReaderWriter fileReaderWriter)
        {
            this.query = query;
            this.fileReaderWriter = fileReaderWriter;
            this.manager = manager.GetServiceProxy();
        }

        public async Task<WebApiSessionContext> ConnectAsync()
        {
            var bimcloud = this.query.ApplicationShared;
            var setting = new BimcloudWebApiSetting(bimcloud.SelectedApiUrl);
            var session = new SessionRequest(bimcloud.UserName, bimcloud.Password);

            try
            {
                // ConfigureAwait(false) means the continuation does not need to return to the
                // calling thread.
                return await this.manager.CreateContextAsync(setting, session).ConfigureAwait(false);
            }
            catch (Exception ex)
            {

                // On any exception, a context with a fixed URL setting and an empty session
                // response is returned. Its Message holds the inner exception's message when there
                // is one, otherwise the outer one.
                return new WebApiSessionContext(new BimcloudWebApiSetting("https://cloud.example"), new SessionResponseDto())
                    {Message = ex.InnerException?.Message ?? ex.Message};
            }
            

            
        }

        public async Task DisconnectAsync()
        {
            var web = this.query.WebContext;
            // No request is sent for an invalid context, so calling this without a connection
            // returns at once.
            if (!web.IsValid)
                return; 
            
            await this.manager.CloseContextAsync(web).ConfigureAwait(false);
        }

        public async Task<BimcloudFolderContent> GetRootContentAsync()
        {
            var web = this.query.WebContext;
            var dto = await this.manager.GetRootFolderContentAsync(web).ConfigureAwait(false);
            return dto;
        }

        public async Task<BimcloudFolderContent> GetFolderContentAsync(string folderId)
        {
            var web = this.query.WebContext;
            var dto = await this.manager.GetFolderContentAsync(web, folderId).ConfigureAwait(false);
            return dto;
        }

        public async Task<BimcloudFileStream> DownloadFileAsync(BimcloudFileDownloadRequest request)
        {
            var web = this.query.WebContext;
            var stream = await this.manager.DownloadFileAsync(web, request).ConfigureAwait(false);
            return stream;
        }

        public async Task<BimcloudFileUploadResult> UploadFileAsync(BimcloudFileUploadRequest input)
        {
            var web = this.query.WebContext;
            var result = await this.manager.UploadFileAsync(web, input).ConfigureAwait(false);
            return result;
        }

        public async Task<BimcloudFileStream> DownloadFileCommandAsync(string revision)
        {
            var model = this.query.SelectedBimcloudItem;

            // A selected folder yields an empty stream object and no download request.
            if (!model.IsFile)
                return new BimcloudFileStream();

            // The request is built from the selected file's data, with the given revision set on
            // it.
            var data = new BimcloudFileDownloadRequest(model.FileData)
            {
                Revision = revision
            };

            var download = await DownloadFileAsync(data).ConfigureAwait(false);
            return download;
        }

        public async Task<BimcloudFileUploadResult> UploadFileCommandAsync(FileInfo fileInfo)
        {
            var selected = this.query.SelectedBimcloudItem;
            if (!selected.IsFile || !fileInfo.Exists)
                return new BimcloudFileUploadResult();

            
            // The using declaration disposes the stream when the method ends, which is after the
            // awaited upload has used it.
            using var stream = this.fileReaderWriter.ReadFileStream(fileInfo.FullName);
            if (stream == null)
                return new BimcloudFileUploadResult();

            // The selected file's parent folder is fetched by ParentId, and an empty folder Id
            // ends the call with an empty result.
            var folder = await this.manager.GetFolderAsync(this.query.WebContext, selected.FileData.ParentId);
            if (string.IsNullOrWhiteSpace(folder.Id))
                return new BimcloudFileUploadResult();


            // The upload reuses the selected file's name and targets its parent folder.
            var data = new BimcloudFileUploadRequest(folder, stream, selected.FileData.Name);
            var result = await UploadFileAsync(data).ConfigureAwait(false);

            // Only valid results have their destination path trimmed by RemoveProjectRoot.
            if (result.IsValid)
                result.Destination.Path = RemoveProjectRoot(result.Destination.Path);
            
            return result;
        }

        public async Task<BimcloudFileUploadResult> UploadToFolderCommandAsync(FileInfo fileInfo, string userFileName = null)
        {
            var selected = this.query.SelectedBimcloudItem;
            if (!selected.IsFolder || !fileInfo.Exists)
                return new BimcloudFileUploadResult();
            
            using var stream = this.fileReaderWriter.ReadFileStream(fileInfo.FullName);
            if (stream == null)
                return new BimcloudFileUploadResult();

            // A null or blank userFileName falls back to the local file name, so C:\tmp\a.xlsx
            // uploads as a.xlsx.
            var fileName = string.IsNullOrWhiteSpace(userFileName) ? fileInfo.Name : userFileName ?? "";
            var data = new BimcloudFileUploadRequest(selected.FolderData, stream, fileName);
            var result = await UploadFileAsync(data).ConfigureAwait(false);

            if (result.IsValid)
                result.Destination.Path = RemoveProjectRoot(result.Destination.Path);
            
            return result;
        }

        public async Task<BimcloudBlobHistory> GetBlobHistoryCommandAsync()
        {
            var selected = this.query.SelectedBimcloudItem;
            if (!selected.IsFile)
                return new BimcloudBlobHistory("");

            var web = this.query.WebContext;
            var history = await this.manager.GetBlobHistoryAsync(web, selected.FileData).ConfigureAwait(false);
            return history;
        }

        private string RemoveProjectRoot(string uri)
        {
           // Removes every occurrence of "Project Root/", so "Project Root/Site/SAF.xlsx" becomes
           // "Site/SAF.xlsx".
           uri = uri.Replace("Project Root/", "");
            return uri; 
        }
    }
}
