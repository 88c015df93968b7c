/*
 * Drives a SAF export screen where the user picks a file name, a SAF version and whether to open
 * the result afterwards. These settings live in the application store service, and changing most
 * of them marks the settings dirty, which enables Export and disables Info and Open. Export starts
 * the external model export through the application context and returns at once; completion
 * arrives later as a TortetraModelExportFinishedPayload event. The handler for that event reads
 * the output model file into a SAF file, records a state text and may launch the file. The
 * external export is called at most once per instance: later exports replay the finished event, so
 * only the file conversion is repeated.
 */
namespace DraneNia.SafExchange.Core.Implementation.ViewModels.Export
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using GarveNor.CodeContracts;
    using MvvmCross.Commands;
    using MvvmCross.ViewModels;
    using DraneNia.Kernel.ApplicationShared.Implementation.Events;
    using DraneNia.Kernel.Common.Contracts.Application;
    using DraneNia.Kernel.Common.Contracts.ProcessHelp;
    using DraneNia.Kernel.Common.Implementation.CallBacks;
    using DraneNia.Kernel.Common.Models.App;
    using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
    using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
    using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
    using DraneNia.Kernel.ModelExchangerExtension.Contracts.Saf;
    using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
    using DraneNia.SafExchange.Core.Implementation.Application;
    using DraneNia.SafExchange.Core.Implementation.Application.Export;
    using DraneNia.SafExchange.Core.Implementation.Events;

    public class SafFileExportViewModel : MvvmCrossViewModelSubscriptions, IMvvmCrossEmbeddedViewModel<SafFileExportViewModel>
    {
        private readonly ISafVersionService safVersionService;
        private readonly IApplicationStoreService storeService;
        private readonly ISafExchangeFileReaderWriter fileReaderWriter;
        private readonly IProcessStarter starter;
        private readonly IApplicationContextService applicationContextService;
        private readonly ISafExchangeExportFileSaver safExchangeExportFileSaver;
        private bool isExportRunning;
        private bool isExportFinished;
        private bool isDevelopmentMode;
        /// <summary>
        /// Starts true so Export is enabled and Info and Open are disabled before any export has
        /// run.
        /// </summary>
        private bool isSettingDirtyInternal = true;
        private IList<SafVersionViewModel> safVersions = new List<SafVersionViewModel>();
        private string admTortetraExportState = "Export not done";

        public SafFileExportViewModel(IIocAdapter<ISafVersionService> safVersionService, IApplicationStoreService storeService, IApplicationEventHandlers eventHandlers, ISafExchangeFileReaderWriter fileReaderWriter, IIocAdapter<IProcessStarter> starter, IApplicationContextService applicationContextService, ISafExchangeExportFileSaver safExchangeExportFileSaver) : base(eventHandlers)
        {
            busyContent = "SAF is exported ...";
            this.safExchangeExportFileSaver = safExchangeExportFileSaver.IsNotNull(nameof(safExchangeExportFileSaver));
            this.applicationContextService = applicationContextService.IsNotNull(nameof(applicationContextService));
            this.starter = starter.IsNotNull(nameof(starter)).GetServiceProxy();
            this.fileReaderWriter = fileReaderWriter.IsNotNull(nameof(fileReaderWriter));
            this.storeService = storeService.IsNotNull(nameof(storeService));
            this.safVersionService = safVersionService.IsNotNull(nameof(safVersionService)).GetServiceProxy();
            // The finished handler is the second half of ExportCommand_Execute; progress messages
            // only replace the busy text.
            AddSubscriptions(this.eventHandlers.AddApplicationEventChangeHandler(TortetraModelExportFinished, typeof(TortetraModelExportFinishedPayload)));
            AddSubscriptions(this.eventHandlers.AddApplicationEventChangeHandler(TortetraProgress, typeof(ApplicationProgressMessageEventPayload)));
            // Runs last because it needs the version service and the store service assigned above;
            // it also marks the settings dirty through the SafVersionSelected setter.
            PrepareData();
        }

        // documentation: https://www.mvvmcross.com/documentation/platform/xamarin-specific-commands?scroll=2702
        public IMvxCommand OpenSafCommand => new MvxCommand(OpenSafCommand_Execute, CanOpenSafCommand_Execute);
        public IMvxCommand ExportCommand => new MvxCommand(ExportCommand_Execute, () => IsExportEnabled);
        public IMvxCommand CancelCommand => new MvxCommand(CancelCommand_Execute, () => IsCancelEnabled);
        public IMvxCommand InfoCommand => new MvxCommand(InfoCommand_Execute, () => IsInfoEnabled);

        public bool IsSafFileOpenAble => CanOpenSafCommand_Execute();

        public bool IsUserSettingEnabled => !IsExportRunning;

        public bool IsInfoEnabled => isExportFinished && !IsSettingDirty && !IsExportRunning;

        public bool IsExportEnabled => IsSettingDirty && !IsExportRunning;

        /// <summary>
        /// Same condition as IsUserSettingEnabled, so Cancel is unavailable while an export is
        /// running.
        /// </summary>
        public bool IsCancelEnabled => !IsExportRunning;

        public bool IsDevelopmentMode
        {
            get => isDevelopmentMode;
            // Rebuilds the version list from all versions or only the supported ones and selects
            // the last entry. That needs at least one version, or Last() throws.
            set
            {
                isDevelopmentMode = value;
                RaisePropertyChanged(() => IsDevelopmentMode);
                safVersions = isDevelopmentMode ? CreateSafVersionViewModels(safVersionService.GetAllVersions()) : CreateSafVersionViewModels(safVersionService.GetSupportedVersions());
                RaisePropertyChanged(() => SafVersions);
                // Writes the store directly rather than through SafVersionSelected, so switching
                // mode does not mark the settings dirty.
                storeService.SafVersionSelected = safVersions.Last();
                RaisePropertyChanged(() => SafVersionSelected);
            }
        }

        private bool IsSettingDirty
        {
            get => isSettingDirtyInternal;
            // Setting true also resets the state text; setting false leaves the last result text
            // in place.
            set
            {
                isSettingDirtyInternal = value;
                if (isSettingDirtyInternal)
                {
                    AdmTortetraExportState = "Export not done";
                }

                // Re-raising every property refreshes the enabled flags that depend on dirtiness
                // and running state.
                RaiseAllPropertiesChanged();
            }
        }

        public string SafSaveFileName
        {
            get => storeService.ExportSafFileName;
            set
            {
                storeService.ExportSafFileName = value;
                IsSettingDirty = true;
                RaiseAllPropertiesChanged();
            }
        }

        public IList<SafVersionViewModel> SafVersions
        {
            get => safVersions;
            private set
            {
                safVersions = value;
                RaiseAllPropertiesChanged();
            }
        }

        public SafVersionViewModel SafVersionSelected
        {
            get => storeService.SafVersionSelected;
            set
            {
                storeService.SafVersionSelected = value;
                IsSettingDirty = true;
                RaiseAllPropertiesChanged();
            }
        }

        public bool IsAutoSafOpen
        {
            get => storeService.IsExportAutoSafOpen;
            set
            {
                storeService.IsExportAutoSafOpen = value;
                IsSettingDirty = true;
                RaiseAllPropertiesChanged();
            }
        }

        public bool DoExportResults
        {
            // Unlike the other user settings, changing this does not mark the settings dirty, so
            // it alone does not re-enable Export.
            get => storeService.Context.UserSetting.DoExportResults;
            set
            {
                storeService.Context.UserSetting.DoExportResults = value;
                RaiseAllPropertiesChanged();
            }
        }
       
        public bool IsExportRunning
        {
            get => isExportRunning;
            private set
            {
                isExportRunning = value;
                RaiseAllPropertiesChanged();
            }
        }
        
        public string AdmTortetraExportState
        {
            get => admTortetraExportState;
            private set
            {
                admTortetraExportState = value;
                RaiseAllPropertiesChanged();
            }
        }

        private void PrepareData()
        {
            // Only supported versions are offered at start; IsDevelopmentMode can widen the list
            // later.
            SafVersions = CreateSafVersionViewModels(safVersionService.GetSupportedVersions());
            SafVersionSelected = SafVersions.Last();
            // A stored name from an earlier session is kept; the default "SAF" is used only when
            // the store holds a blank one.
            if (string.IsNullOrWhiteSpace(SafSaveFileName))
            {
                SafSaveFileName = "SAF";
            }
        }

        private IList<SafVersionViewModel> CreateSafVersionViewModels(IReadOnlyList<Version> versions)
        {
            return versions.Select(item => new SafVersionViewModel(item)).ToList();
        }

        private void InfoCommand_Execute()
        {
            // Each section is left out when its text is blank, so the alert lists only the parts
            // that have content.
            this.eventHandlers.CallApplicationEvent(new ApplicationUserAlertEventPayload { Header = "Tortetra model export information", 
                Content = PrepareInfo(storeService.TortetraModelExportInfo().Message, "State") +
                PrepareInfo(storeService.TortetraModelExportInfo().ModelInfo, "Model info") +
                PrepareInfo(storeService.TortetraModelExportInfo().ExchangeInformation, "Export info") +
                PrepareInfo(storeService.TortetraModelExportInfo().Excluded, "Excluded items") });
        }

        /// <summary>
        /// For label "State" and text "done" the result is "State:", a new line, " done ", and a
        /// new line; blank text gives an empty string.
        /// </summary>
        private string PrepareInfo(string stateInfo, string label)
        {
            if (string.IsNullOrWhiteSpace(stateInfo))
            {
                return string.Empty;
            }

            return  label + ": " +Environment.NewLine + " "+ stateInfo +" " + Environment.NewLine;
        }
        
        private void ExportCommand_Execute()
        {
            BusyContent = "SAF is exported ...";
            // An empty result means no target file was chosen, and the method returns before any
            // busy state is raised.
            string saveFileName = safExchangeExportFileSaver.SaveSafFile(SafSaveFileName);
            if (string.IsNullOrWhiteSpace(saveFileName))
            {
                return;
            }

            eventHandlers.CallApplicationEvent(new ApplicationProgressEventPayload { IsBusy = true });
            storeService.SafFileFullPath = saveFileName;
            var fi = new FileInfo(storeService.SafFileFullPath);
            // Keeps only the bare name for the next run, e.g. a saved path ending in "Model.saf"
            // stores "Model". The store is written directly, so this does not mark the settings
            // dirty.
            storeService.ExportSafFileName = Path.GetFileNameWithoutExtension(fi.Name);
            IsExportRunning = true;

            // isExportFinished is never reset, so after the first completed export every later run
            // takes this branch.
            if (isExportFinished)
            {
                // when regenerate again no call to TORTETRA is done (because an event is not raised)
                Task.Factory.StartNew(() =>
                {
                    // The short delay lets this method return and the running state settle before
                    // the finished handler runs on the background thread.
                    Thread.Sleep(100);
                    eventHandlers.CallApplicationEvent(new TortetraModelExportFinishedPayload());
                });
                return;
            }

            // Control continues in TortetraModelExportFinished once the matching event is raised.
            applicationContextService.UserCallSafExport(); // call TORTETRA        
        }

        private void TortetraModelExportFinished(ApplicationPayload payload)
        {
            try
            {
                isExportFinished = true;
                // Clearing dirtiness here disables Export and, together with isExportFinished,
                // lets Info and Open become available.
                IsSettingDirty = false;
                eventHandlers.CallApplicationEvent(new ApplicationProgressEventPayload { IsBusy = false });
                AdmTortetraExportState = "Export finished reading output file...";
                // With no version selected, a null version is passed to the reader.
                ExchangeResult modelStoreResult = fileReaderWriter.CreateSafFromOutputModelFile(storeService.SafVersionSelected?.BusinessModel);
                if (modelStoreResult.Status != AdmChangeStatus.Ok)
                {
                    AdmTortetraExportState = "Export to SAF failed: " + modelStoreResult?.Exception?.Message;
                    // This early return still passes through the finally block, so the running
                    // flag and busy text are reset on failure too.
                    return;
                }

                bool exchOk = storeService.IsExchangeOk();
                AdmTortetraExportState = exchOk ? "OK -> see info file for detailed information" : "ERROR -> see info file !";
                // The non-short-circuit & is harmless here because both operands are plain
                // booleans that have already been computed.
                if (IsAutoSafOpen & exchOk)
                {
                    starter.Start(storeService.SafFileFullPath);
                }
            }
            finally
            {
                // Runs on every path, including exceptions from the reader or the process starter,
                // so the screen never stays in the running state.
                IsExportRunning = false;
                BusyContent = "Finished !";
            }
        }

        private void TortetraProgress(ApplicationPayload payload)
        {
            // Assumes every payload delivered to this handler is a progress message payload, as
            // registered in the constructor.
            BusyContent = payload.GetPayload<ApplicationProgressMessageEventPayload>().Message;
        }

        private bool CanOpenSafCommand_Execute()
        {
            var isAdm2FsExchangeOk = storeService.IsExchangeOk();
            // Opening needs all five conditions: a non-blank path, an existing file, a successful
            // exchange, a completed export, and settings unchanged since that export.
            if (string.IsNullOrWhiteSpace(storeService.SafFileFullPath) || !File.Exists(storeService.SafFileFullPath) || !isAdm2FsExchangeOk || !isExportFinished || IsSettingDirty)
            {
                return false;
            }

            return true;
        }


        private void OpenSafCommand_Execute()
        {
            // The check is repeated because the file or the exchange state may have changed since
            // the command was last enabled.
            if (CanOpenSafCommand_Execute())
            {
                starter.Start(storeService.SafFileFullPath);
            }
        }


        private void CancelCommand_Execute()
        {
            // Returns to the main view; IsCancelClick is sent as false.
            eventHandlers.CallApplicationEvent(new SafApplicationViewStatePayload { ApplicationViewState = ApplicationViewState.MainView, IsCancelClick = false });
        }
    }

    /// <summary>
    /// Pairs a Version with its display text for the version picker.
    /// </summary>
    public class SafVersionViewModel
    {
        public SafVersionViewModel(Version businessModel)
        {
            BusinessModel = businessModel.IsNotNull(nameof(businessModel));
            // Uses Version.ToString, so new Version(2, 1, 0) is shown as "2.1.0".
            UserVersion = BusinessModel.ToString();
        }

        public string UserVersion { get; }

        public Version BusinessModel { get;}    
    }
}
