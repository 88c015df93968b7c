using ESAAtl;
using Microsoft.Practices.Prism.Events;
using Tortetra.Win32.IO;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using XEP_Interfaces;
using XEP_ESA_ATL.ResTrans;
using System.ComponentModel.Composition;
using System.Windows;
using XEP_Common;

namespace XEP_ESA_ATL
{
    /// <summary>
    /// Should be deprecated (use IOpenEsaProject instead)
    /// </summary>
    [Export(typeof(XEP_IOpenEsaProject))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class OpenEsaProject : XEP_IOpenEsaProject
    {
        /// <summary>
        /// EsaAtl connection service
        /// </summary>
        private XEP_IEsaAtlConnection _esaAtlConnection;
        /// <summary>
        /// Busy indicator
        /// </summary>
        private XEP_IGUIBusyIndicator _busyIndicator;
        /// <summary>
        /// Dialog service
        /// </summary>
        private XEP_IDialogService _dialogService;
        /// <summary>
        /// Run info
        /// </summary>
        private XEP_IRunModeInfo _runInfoModel = null;
        /// <summary>
        /// Indicates if Revit should be minimized when opening esa project
        /// </summary>
        private bool _minimizeOnProjectOpen = false;

        /// <summary>
        /// Constructor
        /// </summary>
        [ImportingConstructor]
        public OpenEsaProject(XEP_IEsaAtlConnection esaConnection, XEP_IGUIBusyIndicator busyIndicator, IEventAggregator eventAgregator, XEP_IDialogService dialogService, XEP_IRunModeInfo runInfoModel)
        {
            _esaAtlConnection = esaConnection;
            _busyIndicator = busyIndicator;
            _dialogService = dialogService;
            _runInfoModel = runInfoModel;

            // Prism keeps a strong reference to this shared instance and runs the handler on the
            // UI thread. Without an aggregator, minimizing stays off.
            if (eventAgregator != null)
                eventAgregator.GetEvent<XEP_PM_Events.PMConfigurationChangedEvent>().Subscribe(PMConfigurationChanged, ThreadOption.UIThread, true);
        }

        /// <summary>
        /// Helper method to determine if started as child
        /// </summary>
        /// <returns>true if started as child</returns>
        private bool IsStartedAsChild()
        {
            // Without run info this counts as not started as child, so the parent window is never
            // closed.
            if (_runInfoModel == null)
                return false;

            return _runInfoModel.IsStartedAsChild;
        }

        /// <summary>
        /// Opens an esa file
        /// </summary>
        /// <param name="arguments">The path to the esa file and the id of the Revit project file (format: path\id)</param>
        /// <returns>True if the esa file was opened</returns>
        public bool OpenEsaFile(string arguments)
        {
            // Rejects a null or empty path silently and a missing file with an error dialog,
            // before the busy indicator is shown.
            if (!CanOpen(arguments))
                return false;

            if (!InitializeEsaConnection(ResTrans.Resources.OpeningEsaFile + arguments))
                return false;

            if (string.IsNullOrEmpty(arguments))
                return false;

            FileInfo fileInfo = new FileInfo(arguments);

            List<string> fileExtensions = new List<string>() { XEP_Common.EsaExtension.EsaFilterExtensionEnd,
                XEP_Common.EsaExtension.EsaDemoFilterExtensionEnd,
                XEP_Common.EsaExtension.EsaViewerFilterExtensionEnd};

            // A file with no extension is neither opened nor imported.
            if (string.IsNullOrEmpty(fileInfo.Extension))
            {
                if (_busyIndicator != null)
                    _busyIndicator.IsBusy = false;
                return false;
            }

            // In child mode the parent is closed before the open request is started.
            CloseParent();
            // Extension includes the dot, so ".XYZ" becomes "xyz". The list entries must therefore
            // be lowercase and without the dot. Any extension not listed is imported instead.
            if (fileExtensions.Contains(fileInfo.Extension.Substring(1).ToLower()))
            {
                // ProjectOpened receives the result, clears the busy indicator and brings up the
                // application.
                _esaAtlConnection.OpenProjectAsync(arguments, ProjectOpened);
            }
            else
            {
                _esaAtlConnection.ImportProjectAsync(arguments, ProjectOpened);
            }

            return true;
        }

        /// <summary>
        /// Checks if project file can be opened
        /// </summary>
        /// <param name="file">project file</param>
        /// <returns>True if project file can be opened</returns>
        protected bool CanOpen(string file)
        {
            if (string.IsNullOrEmpty(file))
                return false;
            if (!File.Exists(file))
            {
                if (_dialogService != null)
                    _dialogService.ShowError(ResTrans.Resources.ProjectPathDoesNotExists);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens a new esa project based on the esa template file
        /// </summary>
        /// <param name="arguments">The path to the esa template file and the id of the Revit project file (format: path\id)</param>
        /// <returns>True if the esa project was opened</returns>
        public bool NewProjectFromTemplate(string arguments)
        {
            if (!CanOpen(arguments))
                return false;

            if (!InitializeEsaConnection(ResTrans.Resources.OpeningEsaTemplateFile + arguments))
                return false;

            // As in OpenEsaFile, the parent is closed before the request is started.
            CloseParent();

            _esaAtlConnection.NewProjectFromTemplateAsync(arguments, ProjectOpened);

            return true;
        }

        /// <summary>
        /// Creates a new esa project
        /// </summary>
        /// <param name="idProject">The id of the Revit project file</param>
        /// <returns>True if the esa project was opened</returns>
        public bool NewEsaFile(Guid idProject)
        {
            if (!InitializeEsaConnection(ResTrans.Resources.NewEsaProject))
                return false;

            // No file is involved here, so there is no CanOpen check. The parent is closed only
            // after the request is started.
            _esaAtlConnection.NewProjectAsync(idProject, ProjectOpened);

            CloseParent();

            return true;
        }

        /// <summary>
        /// Initializes the esa atl connection
        /// </summary>
        /// <param name="busyContent">Busy content to be displayed</param>
        /// <returns>True if esa atl connection is initialized</returns>
        private bool InitializeEsaConnection(string busyContent)
        {
            if (_esaAtlConnection == null)
                return false;

            if (_busyIndicator != null)
            {
                // Cleared again in ProjectOpened, so every path that sets it must end in that
                // callback or clear it itself.
                _busyIndicator.IsBusy = true;
                _busyIndicator.BusyContent = busyContent;
            }


            return true;
        }

        /// <summary>
        /// Sets the result of the openining project to XEP GUI
        /// </summary>
        /// <param name="succedeed">True if project opened succedeed</param>
        /// <param name="info">Used in case of failure</param>
        private void ProjectOpened(bool succedeed, string info)
        {
            if (_busyIndicator != null)
            {
                _busyIndicator.IsBusy = false;
            }

            // A failure with an info message stops here. A failure with no message still falls
            // through to ShowEsaAsync.
            if (!succedeed)
            {
                if (_dialogService != null && !string.IsNullOrEmpty(info))
                {
                    _dialogService.ShowError(info);
                    return;
                }
            }
            else
            {
                // we need to do this, otherwise crash in XEPMainOpenEsaCommand
                if (this._minimizeOnProjectOpen)
                {
                    // Invoke runs the window change on the dispatcher thread, whichever thread
                    // delivers this callback.
                    Application.Current.Dispatcher.Invoke(() => Application.Current.MainWindow.WindowState = System.Windows.WindowState.Minimized);
                }

            }

            // Reached on success and on failure without an info message.
            _esaAtlConnection.ShowEsaAsync();
        }

        /// <summary>
        /// Helper method to close parent window
        /// </summary>
        private void CloseParent()
        {
            if (IsStartedAsChild())
            {
                ParentWindowCloser.CloseParent();
            }
        }

        /// <summary>
        /// Event handler of XEP_IPMConfiguration change.
        /// </summary>
        /// <param name="config">Configuration</param>
        private void PMConfigurationChanged(XEP_IPMConfiguration config)
        {
            if (config == null)
                return;
            // Only the latest value is kept. It takes effect at the next ProjectOpened.
            _minimizeOnProjectOpen = config.Minimalize;
        }
    }
}
