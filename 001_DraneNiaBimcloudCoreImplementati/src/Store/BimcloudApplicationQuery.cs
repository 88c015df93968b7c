/*
 * Exposes read-only views of the Bimcloud application state to view models: the input and output
 * JSON, the shared settings, and the store's session, selection, upload and download fields. Every
 * property is computed on each read from the base class values or from the store fetched through
 * StoreBimcloud, so it reflects the latest writes made through the store modifier. Derived flags
 * such as CanUserUpload and IsExchangeOk combine several of these values to drive button
 * visibility and validation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraneNia.Bimcloud.Business.Models.Manager;
using DraneNia.Bimcloud.Business.Models.WebApi;
using DraneNia.Bimcloud.Core.Contracts.Models;
using DraneNia.Bimcloud.Core.Contracts.Store;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Implementation.Application.Store;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.Bimcloud.Core.Implementation.Store
{
    sealed class BimcloudApplicationQuery : ApplicationQueryBase<BimcloudInputJsonCore, BimcloudOutputJsonCore, BimcloudApplicationShared, ExchangeCoreResult>,
        IBimcloudApplicationQuery
    {
        public BimcloudApplicationQuery(IBimcloudApplicationStore storeService) : base(storeService)
        {
        }

        public string OutModelFullPath => JsonOutput.ModelFullPath;
        public Version SafVersion => ApplicationShared.SafVersion;
        public TortetraModelExportInfo TortetraModelExportInfo => JsonInput.TortetraModelExportInfo;
        public string AdmTortetraExportFileFullPath => JsonInput.AdmTortetraExportFileFullPath();
        public bool IsExport => JsonInput.IsExport;

        /// <summary>
        /// ToList builds a new list on every read, so callers get a snapshot that later changes to
        /// the shared URL collection do not alter.
        /// </summary>
        public IReadOnlyList<string> AvailableApiUrls => ApplicationShared.AvailableApiUrls.ToList();
        public string SelectedApiUrl => ApplicationShared.SelectedApiUrl;
        public string Password => ApplicationShared.Password;
        public bool IsPasswordValid => !string.IsNullOrWhiteSpace(Password);
        public string UserName => ApplicationShared.UserName;

        public WebApiSessionContext WebContext => StoreBimcloud.WebContext;
        public bool IsContextValid => WebContext.IsValid;

        public BimcloudTreeItemViewModel SelectedBimcloudItem => StoreBimcloud.SelectedBimcloudItem;
        public bool IsFolderSelected => SelectedBimcloudItem.IsFolder;
        public bool IsFileSelected => SelectedBimcloudItem.IsFile;
        
        public FileInfo SafFileInfo => StoreBimcloud.SafFileInfo;
        
        /// <summary>
        /// Checks the rules in order (empty, then slash, then dot) and returns the message for the
        /// first one that fails, or null when the name passes. For example, the store's default
        /// name has only letters and underscores, so it yields null.
        /// </summary>
        public string ValidateUploadFileName()
        {
            if(string.IsNullOrEmpty(UploadFileName))
            {
                return "UploadFileName cannot be empty.";
            }

            if(UploadFileName.Contains("/"))
            {
                return "/ character is not allowed !";
            }

            if(UploadFileName.Contains("."))
            {
                return ". character is not allowed !";
            }

            return null;
        }

        public bool IsUploadFileNameValid => !string.IsNullOrWhiteSpace(StoreBimcloud.UploadFileName);
        public BimcloudFileStream DownloadedFileStream => StoreBimcloud.DownloadedFileStream;
        /// <summary>
        /// Both the validity flag and a non-null Stream are required, so a stream marked valid but
        /// holding a null Stream still counts as not ok.
        /// </summary>
        public bool IsDownloadedFileStreamOk => StoreBimcloud.DownloadedFileStream.IsValid && StoreBimcloud.DownloadedFileStream.Stream != null;
        public bool IsUploadToFolderButtonVisible => IsFolderSelected && CanUserUpload;
        public bool IsUploadToFileButtonVisible => IsFileSelected && CanUserUpload;
        /// <summary>
        /// Upload needs an existing SAF file and either a standalone run or an export run. With
        /// IsParentProcessRun true and IsExport false the result is false, which is the same case
        /// where the composed view shows the import panel instead.
        /// </summary>
        public bool CanUserUpload => SafFileInfo.Exists && (!IsParentProcessRun || IsExport);

        public bool IsExchangeOk => Exchange.Status == AdmChangeStatus.Ok && Exchange.Model != null;

        public string UploadFileName => StoreBimcloud.UploadFileName;
        
        /// <summary>
        /// Resolved from the base class on every access rather than cached in a field.
        /// </summary>
        private IBimcloudApplicationStore StoreBimcloud => GetStoreWorker<IBimcloudApplicationStore>();
    }
}
