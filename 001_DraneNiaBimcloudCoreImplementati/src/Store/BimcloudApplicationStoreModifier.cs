/*
 * Exposes write-only properties that update the Bimcloud store or the shared application data,
 * then raise a store-changed notification named after the property. The setters for the API URL,
 * user name, password and web context also rewrite the shared data file before notifying. The
 * reset methods restore session defaults, and PrepareValidOutput marks and writes a valid model
 * output. The Bimcloud store is resolved through GetStoreWorker on every access.
 */
using System.IO;

using GarveNor.CodeContracts;

using DraneNia.Bimcloud.Business.Models.WebApi;
using DraneNia.Bimcloud.Core.Contracts.Models;
using DraneNia.Bimcloud.Core.Contracts.Store;
using DraneNia.Kernel.ApplicationShared.Implementation.Store;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud;

namespace DraneNia.Bimcloud.Core.Implementation.Store
{
    internal class BimcloudApplicationStoreModifier : SafExchangeApplicationStoreModifierBase<BimcloudInputJsonCore, BimcloudOutputJsonCore, BimcloudApplicationShared>, IBimcloudApplicationStoreModifier
    {
        #region Constructors

        public BimcloudApplicationStoreModifier(IBimcloudApplicationQuery query, IBimcloudApplicationStore storeService, Files.IBimcloudFileReaderWriter fileReaderWriter, IApplicationEventHandlers eventHandlers) : base(query, storeService, fileReaderWriter, eventHandlers)
        {
        }

        #endregion

        #region Public

        /// <summary>
        /// Assigns store fields directly rather than through the setters, so no change notification
        /// is raised and no file is written. The relative "SAF.xlsx" path resolves against the
        /// current directory.
        /// </summary>
        public void ClearSession()
        {
            StoreBimcloud.SafFileInfo = new FileInfo("SAF.xlsx");
            StoreBimcloud.UploadFileName = "Tortetra_exported_SAF";
            StoreBimcloud.SelectedBimcloudItem = new BimcloudTreeItemViewModel();
            // Disposes the previous download stream before replacing it; the null-conditional
            // skips disposal when there is no stream.
            StoreBimcloud.DownloadedFileStream.Stream?.Dispose();
            StoreBimcloud.DownloadedFileStream = new();
        }
        /// <summary>
        /// Goes through the Password setter, so the shared data file is rewritten and a
        /// notification is raised.
        /// </summary>
        public void ClearPassword() => Password = string.Empty;

        /// <summary>
        /// Keeps the current API settings but pairs them with an empty session response. Going
        /// through the WebContext setter persists the change and notifies.
        /// </summary>
        public void ClearWebContext() => WebContext = new WebApiSessionContext(StoreBimcloud.WebContext.WebApiSetting, new Business.Models.Response.SessionResponseDto());

        /// <summary>
        /// Points the output at SafImport.xlsx in the working directory, flags it valid and writes
        /// it. The notification comes last, so listeners see output that is already written.
        /// </summary>
        public void PrepareValidOutput()
        {
            StoreBimcloud.JsonOutput.ModelFullPath = Path.Combine(Query.WorkingDirectory, $"SafImport.xlsx");
            StoreBimcloud.JsonOutput.IsModelOk = true;
            WriteModelOutput();
            CallApplicationStoreChanged(nameof(PrepareValidOutput), string.Empty);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Stored in shared data, but this setter does not call WriteApplicationSharedDataFile.
        /// </summary>
        public System.Version SafVersion
        {
            set
            {
                StoreService.ApplicationShared.SafVersion = value;
                CallApplicationStoreChanged(nameof(SafVersion), string.Empty);
            }
        }

        public Business.Models.Manager.BimcloudFileStream DownloadedFileStream
        {
            set
            {
                StoreBimcloud.DownloadedFileStream = value;
                CallApplicationStoreChanged(nameof(DownloadedFileStream), string.Empty);
            }
        }

        public string SelectedApiUrl
        {
            set
            {
                StoreService.ApplicationShared.SelectedApiUrl = value;
                // The file is written before the notification, so listeners that reload shared
                // data see the new value.
                FileReaderWriter.WriteApplicationSharedDataFile();
                CallApplicationStoreChanged(nameof(SelectedApiUrl), string.Empty);
            }
        }

        public string Password
        {
            set
            {
                StoreService.ApplicationShared.Password = value;
                FileReaderWriter.WriteApplicationSharedDataFile();
                CallApplicationStoreChanged(nameof(Password), string.Empty);
            }
        }

        public string UserName
        {
            set
            {
                StoreService.ApplicationShared.UserName = value;
                FileReaderWriter.WriteApplicationSharedDataFile();
                CallApplicationStoreChanged(nameof(UserName), string.Empty);
            }
        }

        public FileInfo SafFileInfo
        {
            set
            {
                StoreBimcloud.SafFileInfo = value;
                CallApplicationStoreChanged(nameof(SafFileInfo), string.Empty);
            }
        }

        /// <summary>
        /// Stored in the Bimcloud store, yet this setter also rewrites the shared data file.
        /// </summary>
        public WebApiSessionContext WebContext
        {
            set
            {
                StoreBimcloud.WebContext = value;
                FileReaderWriter.WriteApplicationSharedDataFile();
                CallApplicationStoreChanged(nameof(WebContext), string.Empty);
            }
        }

        public BimcloudTreeItemViewModel SelectedBimcloudItem
        {
            set
            {
                StoreBimcloud.SelectedBimcloudItem = value;
                CallApplicationStoreChanged(nameof(SelectedBimcloudItem), string.Empty);
            }
        }

        public string UploadFileName
        {
            set
            {
                StoreBimcloud.UploadFileName = value;
                CallApplicationStoreChanged(nameof(UploadFileName), string.Empty);
            }
        }
        private IBimcloudApplicationStore StoreBimcloud => GetStoreWorker<IBimcloudApplicationStore>();

        #endregion

        /// <summary>
        /// The explicit interface member forwards to the base class's IsValid setter.
        /// </summary>
        bool ISafExchangeApplicationStoreModifierBase<BimcloudInputJsonCore, BimcloudOutputJsonCore, BimcloudApplicationShared>.IsValid { set => IsValid = value; }
    }
}
