/*
 * Sets out the BIMcloud tool's contracts: a tree item that wraps either a folder or a file from
 * the server, a communicator for the server calls, and three contracts over one set of state
 * names. IBimcloudApplicationStore declares them with get and set, IBimcloudApplicationQuery only
 * reads them and adds bool checks such as IsContextValid or CanUserUpload, and
 * IBimcloudApplicationStoreModifier only writes them. The WebApiSessionContext that ConnectAsync
 * returns is the type the store keeps in WebContext, and the tree item type is what
 * SelectedBimcloudItem holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DraneNia.Bimcloud.Business.Models.Manager;
using DraneNia.Bimcloud.Business.Models.WebApi;
using DraneNia.Bimcloud.Core.Contracts.Models;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Application.Store;
using DraneNia.Kernel.Common.Contracts.Application.Wpf;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.Bimcloud.Core.Contracts.Application
{
    /// <summary>
    /// The BIMcloud tool as its window sees it.
    /// </summary>
    public interface IBimcloudExternal : IWpfExternal
    {
    }
}

namespace DraneNia.Bimcloud.Core.Contracts.Models
{
    /// <summary>
    /// A folder or a file of the BIMcloud tree.
    /// </summary>
    public class BimcloudTreeItemViewModel
    {
        /// <summary>
        /// Leaves both initializer objects in place, so whether the item counts as folder or file
        /// rests on the default Id of BimcloudFolder and BimcloudFile.
        /// </summary>
        public BimcloudTreeItemViewModel()
        {
        }

        public BimcloudTreeItemViewModel(BimcloudFolder folder)
        {
            // The property initializers run before this body, so FileData keeps the BimcloudFile
            // its initializer built; a null folder replaces the default with null, and IsFolder
            // then throws NullReferenceException.
            FolderData = folder;
        }

        public BimcloudTreeItemViewModel(BimcloudFile file)
        {
            // Same order as the folder constructor: FolderData keeps its initializer object, and a
            // null file makes IsFile and Name throw.
            FileData = file;
        }

        /// <summary>
        /// Get-only, so only the initializer and a constructor set the reference; the object's own
        /// members can still be changed from outside.
        /// </summary>
        public BimcloudFolder FolderData { get; } = new BimcloudFolder();

        public BimcloudFile FileData { get; } = new BimcloudFile();

        /// <summary>
        /// IsFolder and IsFile are tested apart on their own Ids; nothing here makes them
        /// exclusive.
        /// </summary>
        public bool IsFolder => !string.IsNullOrWhiteSpace(FolderData.Id);

        public bool IsFile => !string.IsNullOrWhiteSpace(FileData.Id);

        /// <summary>
        /// IsFile is checked first: a file item takes FileData.Name, and any other item, even one
        /// with neither Id, takes FolderData.Name.
        /// </summary>
        public string Name => IsFile ? FileData.Name : FolderData.Name;

        /// <summary>
        /// The folder's content is in the tree.
        /// </summary>
        public bool IsLoaded { get; set; }

        /// <summary>
        /// Gives Name, so the item reads as its name wherever it is turned into text.
        /// </summary>
        public override string ToString() => Name;
    }
}

namespace DraneNia.Bimcloud.Core.Contracts.BimcloudWeb
{
    /// <summary>
    /// The BIMcloud server of the user's setting: log in and out, browse, download and upload the selected item.
    /// </summary>
    public interface IBimcloudWebCommunicator
    {
        /// <summary>
        /// Returns the session context, the same type the store keeps in WebContext.
        /// </summary>
        Task<WebApiSessionContext> ConnectAsync();

        Task DisconnectAsync();

        Task<BimcloudFolderContent> GetRootContentAsync();

        Task<BimcloudFolderContent> GetFolderContentAsync(string folderId);

        Task<BimcloudFileStream> DownloadFileAsync(BimcloudFileDownloadRequest request);

        Task<BimcloudFileUploadResult> UploadFileAsync(BimcloudFileUploadRequest input);

        /// <summary>
        /// The Command forms take a revision string or a local FileInfo instead of a request
        /// object.
        /// </summary>
        Task<BimcloudFileStream> DownloadFileCommandAsync(string revision);

        Task<BimcloudFileUploadResult> UploadFileCommandAsync(FileInfo fileInfo);

        /// <summary>
        /// userFileName may be left out and is then null.
        /// </summary>
        Task<BimcloudFileUploadResult> UploadToFolderCommandAsync(FileInfo fileInfo, string userFileName = null);

        Task<BimcloudBlobHistory> GetBlobHistoryCommandAsync();
    }
}

namespace DraneNia.Bimcloud.Core.Contracts.Store
{
    /// <summary>
    /// The state of the BIMcloud tool besides its input, output and shared data.
    /// </summary>
    public interface IBimcloudApplicationStore : IApplicationStore<BimcloudInputJsonCore, BimcloudOutputJsonCore, BimcloudApplicationShared, ExchangeCoreResult>
    {
        /// <summary>
        /// Get and set here; the query exposes the same names read-only and the modifier
        /// write-only.
        /// </summary>
        WebApiSessionContext WebContext { get; set; }

        BimcloudTreeItemViewModel SelectedBimcloudItem { get; set; }

        FileInfo SafFileInfo { get; set; }

        string UploadFileName { get; set; }

        BimcloudFileStream DownloadedFileStream { get; set; }
    }

    /// <summary>
    /// Reads the state of the BIMcloud tool.
    /// </summary>
    public interface IBimcloudApplicationQuery : ISafExchangeApplicationQueryBase<BimcloudInputJsonCore, BimcloudOutputJsonCore, BimcloudApplicationShared>
    {
        string OutModelFullPath { get; }

        Version SafVersion { get; }

        TortetraModelExportInfo TortetraModelExportInfo { get; }

        string AdmTortetraExportFileFullPath { get; }

        IReadOnlyList<string> AvailableApiUrls { get; }

        string SelectedApiUrl { get; }

        string Password { get; }

        bool IsPasswordValid { get; }

        string UserName { get; }

        WebApiSessionContext WebContext { get; }

        bool IsContextValid { get; }

        BimcloudTreeItemViewModel SelectedBimcloudItem { get; }

        bool IsFolderSelected { get; }

        bool IsFileSelected { get; }

        FileInfo SafFileInfo { get; }

        /// <summary>
        /// A method returning a string, beside IsUploadFileNameValid, which gives only a bool.
        /// </summary>
        string ValidateUploadFileName();

        bool IsUploadFileNameValid { get; }

        BimcloudFileStream DownloadedFileStream { get; }

        bool IsDownloadedFileStreamOk { get; }

        bool IsUploadToFolderButtonVisible { get; }

        bool IsUploadToFileButtonVisible { get; }

        bool CanUserUpload { get; }

        bool IsExchangeOk { get; }

        string UploadFileName { get; }
    }

    /// <summary>
    /// Changes the state of the BIMcloud tool; each change is told to the listeners.
    /// </summary>
    public interface IBimcloudApplicationStoreModifier : ISafExchangeApplicationStoreModifierBase<BimcloudInputJsonCore, BimcloudOutputJsonCore, BimcloudApplicationShared>
    {
        void ClearSession();

        void ClearPassword();

        void ClearWebContext();

        void PrepareValidOutput();

        /// <summary>
        /// Properties with only a setter: values are written through this contract and read back
        /// through IBimcloudApplicationQuery.
        /// </summary>
        Version SafVersion { set; }

        BimcloudFileStream DownloadedFileStream { set; }

        string SelectedApiUrl { set; }

        string Password { set; }

        string UserName { set; }

        FileInfo SafFileInfo { set; }

        WebApiSessionContext WebContext { set; }

        BimcloudTreeItemViewModel SelectedBimcloudItem { set; }

        string UploadFileName { set; }
    }
}
