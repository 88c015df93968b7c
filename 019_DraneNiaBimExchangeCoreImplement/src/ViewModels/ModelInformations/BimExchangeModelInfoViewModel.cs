/*
 * Drives a panel that shows the core model's status, the file name of the connected model, the
 * working and shared directories, result availability and file size, with commands that open those
 * folders and files. CoreModelChangedHandler copies the status and path into backing fields and
 * raises change notifications for all properties. It runs in the constructor, on every core-model
 * change event and again in Initialize. The event subscription is released in Dispose, which
 * ViewDestroy calls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.BimExchange.Core.Implementation.CoreModel;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Export;
using DraneNia.BimExchange.Core.Models.AppInOut;
using DraneNia.BimExchange.Core.Models.Events;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.ModelInformations
{
    public class BimExchangeModelInfoViewModel : MvvmCrossViewModelBaseEmbedded, IMvvmCrossEmbeddedViewModel<BimExchangeModelInfoViewModel>, IDisposable
    {
        private readonly ICoreModelService coreModelService;
        private readonly IBimExchangeApplicationContextService appContextService;
        private readonly ApplicationCallBackToken coreModelChangedEventToken;
        /// <summary>
        /// This placeholder reads "ModelWriteStatus:Undefined" until the constructor's first
        /// refresh replaces it with the service's status.
        /// </summary>
        private string modelStatus = $"{nameof(ModelWriteStatus)}:{ModelWriteStatus.Undefined}";
        private string modelPath = "...";

        public BimExchangeModelInfoViewModel(
            ICoreModelService coreModelService,
            IBimExchangeApplicationContextService appContextService)
        {
            this.appContextService = appContextService;

            this.coreModelService = coreModelService.IsNotNull(nameof(coreModelService));
            this.coreModelChangedEventToken = this.appContextService.EventHandlers.AddApplicationEventChangeHandler(
                actualModel =>
                {
                    CoreModelChangedHandler();
                }, typeof(CoreModelChangedEventPayLoad));

            // Calling the handler right after subscribing fills the fields with the current model
            // state before any event arrives.
            CoreModelChangedHandler();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.appContextService?.EventHandlers?.DoUnregisterCallBack(this.coreModelChangedEventToken);
            }
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            Dispose();
        }

        public BimPlusExportAdmModelInfo ExportModelBusyInfo => this.coreModelService.GetExportModelBusyInfo();


        /// <summary>
        /// Initialize refreshes the fields again so they reflect the model state at the moment the
        /// view is initialized.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            CoreModelChangedHandler();
            await this.RaiseAllPropertiesChanged();
        }

        public string ModelStatus
        {
            get => this.modelStatus;
            set
            {
                this.modelStatus = value;
                this.RaisePropertyChanged(() => this.ModelStatus);
            }
        }

        public string ModelPath
        {
            get => this.modelPath;
            set
            {
                this.modelPath = value;
                this.RaisePropertyChanged(() => this.ModelPath);
            }
        }

        /// <summary>
        /// An existing file path is reduced to its folder. A directory path or the "..."
        /// placeholder is returned unchanged; for example, an existing file at models/a.ifc gives
        /// models.
        /// </summary>
        public string ModelDirectory
        {
            get
            {
                string fullName = this.appContextService?.Setting?.GetModelInFullPath() ?? "...";
                if (File.Exists(fullName))
                {
                    return Path.GetDirectoryName(fullName);
                }

                return fullName;
            }
        }

        /// <summary>
        /// The command is enabled only while the resolved directory exists, so the "..."
        /// placeholder keeps it disabled.
        /// </summary>
        public IMvxCommand ShowModelDirectory =>
            new MvxCommand(() => { Process.Start("explorer.exe", this.ModelDirectory); },
                () => Directory.Exists(this.ModelDirectory));

        public string ModelDirectoryShared
        {
            get
            {
                // The null-conditional chain falls back to "..." when any link in the chain is
                // null, and the result is then reduced to a folder in the same way as
                // ModelDirectory.
                string fullName = this.appContextService?.Setting?.UserSetting?.Shared?.WorkingSharedDirectory ??
                                  "...";
                if (File.Exists(fullName))
                {
                    return Path.GetDirectoryName(fullName);
                }

                return fullName;
            }
        }

        public IMvxCommand ShowWorkingSharedDirectory =>
            new MvxCommand(() => { Process.Start("explorer.exe", this.ModelDirectoryShared); },
                () => Directory.Exists(this.ModelDirectoryShared));

        /// <summary>
        /// With a null service the comparison is against null and yields false.
        /// </summary>
        public bool CanModelFileBeOpen => this.coreModelService?.ModelWriteStatus == ModelWriteStatus.Connected;

        public bool CanErrorFileBeOpen => this.coreModelService?.ModelWriteStatus == ModelWriteStatus.Error;

        private void CoreModelChangedHandler()
        {
            this.ModelStatus = this.coreModelService?.ModelStatus;
            // Only the Connected write status shows a name, and Path.GetFileName removes the
            // folder part; every other status shows "...".
            if (this.coreModelService?.ModelWriteStatus == ModelWriteStatus.Connected)
            {
                this.ModelPath = Path.GetFileName(this.coreModelService?.ModelPath);
            }
            else
            {
                this.ModelPath = "...";
            }
            // Raising notifications for all properties also refreshes computed values such as
            // FileSize, ExportModelBusyInfo and the CanXxx flags.
            this.RaiseAllPropertiesChanged();
        }

        public IMvxCommand OpenModelFileCommand => new MvxCommand(
            this.OpenModelFileCommand_ExecuteAsync, () => File.Exists(this.coreModelService?.ModelPath));

        /// <summary>
        /// The method runs synchronously despite its name. Checking existence again covers a file
        /// removed between CanExecute and the click.
        /// </summary>
        private void OpenModelFileCommand_ExecuteAsync()
        {
            if (File.Exists(this.coreModelService?.ModelPath))
            {
                Process.Start(this.coreModelService.ModelPath);
            }
        }


        public IMvxCommand OpenErrorFileCommand => new MvxCommand(
            this.OpenErrorFileCommand_ExecuteAsync,
            () => File.Exists(this.appContextService.Setting.GetErrorFileFullPath()));

        /// <summary>
        /// The error file path is fetched from the settings on each call rather than cached.
        /// </summary>
        private void OpenErrorFileCommand_ExecuteAsync()
        {
            if (File.Exists(this.appContextService.Setting.GetErrorFileFullPath()))
            {
                Process.Start(this.appContextService.Setting.GetErrorFileFullPath());
            }
        }


        public bool AreResultsAvailable => this.appContextService.Setting.AreResultsAvailable();

        /// <summary>
        /// The status is a fixed English text chosen from AreResultsAvailable.
        /// </summary>
        public string ResultStatus => this.AreResultsAvailable ? "Results ARE available" : "Results NOT available";

        public string FileSize => this.coreModelService.ModelFileSize();
    }
}
