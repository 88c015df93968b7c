/*
 * Holds the mutable Bimcloud session, tree selection, SAF file, upload name and downloaded stream
 * that BimcloudApplicationQuery reads. Each starts from a non-null default, so the query's derived
 * flags can be read before any login or selection has happened.
 */
using System.IO;
using DraneNia.Bimcloud.Business.Models.Manager;
using DraneNia.Bimcloud.Business.Models.Response;
using DraneNia.Bimcloud.Business.Models.Setting;
using DraneNia.Bimcloud.Business.Models.WebApi;
using DraneNia.Bimcloud.Core.Contracts.Models;
using DraneNia.Bimcloud.Core.Contracts.Store;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Implementation.Application.Store;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.Bimcloud.Core.Implementation.Store
{
    sealed class
        BimcloudApplicationStore : ApplicationStoreBase<BimcloudInputJsonCore, BimcloudOutputJsonCore,
            BimcloudApplicationShared, ExchangeCoreResult>, IBimcloudApplicationStore
    {
        public BimcloudApplicationStore()
        {
        }

        // define it with connection details, token
        public WebApiSessionContext WebContext { get; set; } =
            new WebApiSessionContext(new BimcloudWebApiSetting("https://bimcloud-server.example"),
                new SessionResponseDto());

        // define this next to file of Export/Import
        public BimcloudTreeItemViewModel SelectedBimcloudItem { get; set; } = new BimcloudTreeItemViewModel();

        /// <summary>
        /// This is a relative path, which FileInfo resolves against the current working directory,
        /// so Exists depends on where the process was started.
        /// </summary>
        public FileInfo SafFileInfo { get; set; } = new FileInfo("SAF.xlsx");
        
        /// <summary>
        /// The default contains no slash or dot, so it passes ValidateUploadFileName without any
        /// change.
        /// </summary>
        public string UploadFileName { get; set; } = "Tortetra_exported_SAF";
        
        public BimcloudFileStream DownloadedFileStream { get; set; } = new BimcloudFileStream();
    }
}
