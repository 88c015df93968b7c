/*
 * Connects this application to a host process through two JSON files in the working directory: it
 * watches an input file and writes an output file. InitializeContext must run first. It gives the
 * context to the setting object and registers HandleInputFileChange with the watcher. That handler
 * compares each new input with the stored user setting, stores the input, and raises reload,
 * model-status and progress events. Every outgoing write uses one lazily created output object
 * from GetOutPutDataProxy, whose ReloadCounter rises on each fetch. Error text for BIM operations
 * goes to a separate fixed-name file in the same directory.
 */
namespace DraneNia.BimExchange.Core.Implementation.Application
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using DraneNia.BimExchange.Core.Contracts.Application;
    using DraneNia.BimExchange.Core.Models.AppInOut;
    using DraneNia.BimExchange.Core.Models.Events;
    using DraneNia.BimExchange.Core.Models.Infrastructure;
    using DraneNia.Kernel.Common.Contracts.Files;
    using DraneNia.Kernel.Common.Contracts.Helpers;
    using DraneNia.Kernel.Common.Contracts.Json;
    using DraneNia.Kernel.Common.Models.App;
    using DraneNia.Kernel.MvvmCross.Contracts.Ioc;

    internal sealed class BimExchangeApplicationContextService : IBimExchangeApplicationContextService, IBimExchangeInitialization
    {
        private readonly IJsonFileWatcher<BimExchangeInputJsonCore> watcher;

        private readonly IEasyJsonMaker<BimExchangeOutputJsonCore> jsonMaker;

        private readonly IBimExchangeApplicationStateExporter exporter;

        private readonly IBimExchangeSettingInternal bimExchangeSetting;

        private readonly IOneTimeRunner oneTimeRunner;

        /// <summary>
        /// Single output object reused for every write; it is created on the first
        /// GetOutPutDataProxy call and is never replaced afterwards.
        /// </summary>
        private BimExchangeOutputJsonCore? outPutData;

        /// <summary>
        /// The watcher, JSON writer and one-time runner arrive as IoC adapters and are stored as
        /// their service proxies. The other dependencies are stored as given. Each one passes
        /// Guard.IsNotNull first.
        /// </summary>
        public BimExchangeApplicationContextService(
            IBimExchangeApplicationEventHandlers eventHandlers,
            IBimExchangeApplicationStateExporter exporter,
            IIocAdapter<IJsonFileWatcher<BimExchangeInputJsonCore>> watcher,
            IIocAdapter<IEasyJsonMaker<BimExchangeOutputJsonCore>> jsonMaker,
            IIocAdapter<IOneTimeRunner> oneTimeRunner,
            IBimExchangeSettingInternal bimExchangeSetting)
        {
            this.bimExchangeSetting = GarveNor.CodeContracts.Guard.IsNotNull(bimExchangeSetting, nameof(bimExchangeSetting));
            this.EventHandlers = GarveNor.CodeContracts.Guard.IsNotNull(eventHandlers, nameof(eventHandlers));
            this.exporter = GarveNor.CodeContracts.Guard.IsNotNull(exporter, nameof(exporter));
            this.watcher = GarveNor.CodeContracts.Guard.IsNotNull(watcher, nameof(watcher)).GetServiceProxy();
            this.jsonMaker = GarveNor.CodeContracts.Guard.IsNotNull(jsonMaker, nameof(jsonMaker)).GetServiceProxy();
            this.oneTimeRunner = GarveNor.CodeContracts.Guard.IsNotNull(oneTimeRunner, nameof(oneTimeRunner)).GetServiceProxy();
        }

        public IBimExchangeSetting Setting => this.bimExchangeSetting;

        /// <summary>
        /// Base folder of the running application domain, not the working directory that holds the
        /// JSON files.
        /// </summary>
        public string StartDirectory => AppDomain.CurrentDomain.BaseDirectory;

        public IBimExchangeApplicationEventHandlers EventHandlers { get; }

        /// <summary>
        /// The setting is initialized before the watch starts because HandleInputFileChange reads
        /// and updates it.
        /// </summary>
        public void InitializeContext(BimExchangeApplicationContext context)
        {
            this.bimExchangeSetting.InitializeContext(context);
            this.watcher.WatchFile(context.InputFileJsonPath, this.HandleInputFileChange);
        }

        /// <summary>
        /// On a first call, the output object is created here with Visible. It is marked as
        /// MvvmCross and written, and then the first-run check is handed to the one-time runner.
        /// </summary>
        public void WriteFrameWorkReady()
        {
            BimExchangeOutputJsonCore outPutData = this.GetOutPutDataProxy(ApplicationViewState.Visible);
            outPutData.Shared.ApplicationFrameWork = ApplicationFrameWork.MvvmCross;
            this.WriteJsonInternal(outPutData);
            this.HandleFirstRun();
        }

        private void HandleFirstRun()
        {
            // The runner reloads and raises the model-in event (IsAdmReload false) only if the
            // input already holds a write status other than Unknown and ParentProccessId is zero
            // or less.
            this.oneTimeRunner.Run(
                () =>
                    {
                        ModelWriteStatus writeStatus = this.Setting.UserSetting.Shared.ModelDataIn.ModelWriteStatus;
                        bool isEditorRun = this.Setting.UserSetting.Shared.ParentProccessId > 0;
                        if (writeStatus != ModelWriteStatus.Unknown && !isEditorRun)
                        {
                            this.HandleReloadWorker();
                            this.bimExchangeSetting.IsModelWriteStatusChangedCallBack();
                            this.EventHandlers.CallApplicationEvent(new AppContextModelInChanged(writeStatus, false));
                        }
                    });
        }

        /// <summary>
        /// Reload preparation always ends with a width correction, so a BIM mode other than the
        /// three handled ones makes this throw.
        /// </summary>
        public void PrepareForReLoad()
        {
            this.bimExchangeSetting.PrepareForReLoad();
            this.CorrectApplicationWidthForBimMode();
        }

        private string GetWorkingDirectoryFullPath() => this.bimExchangeSetting.GetWorkingDirectoryFullPath();

        /// <summary>
        /// Fetching the proxy here also increments the output ReloadCounter, even though nothing is
        /// written.
        /// </summary>
        public string GetModelOutFullPath() => System.IO.Path.Combine(this.GetWorkingDirectoryFullPath(), this.GetOutPutDataProxy().Shared.ModelDataOut.ModelFileName);

        private string GetOutPutFileFullPath() => System.IO.Path.Combine(this.GetWorkingDirectoryFullPath(), this.bimExchangeSetting.OutputJsonFileName);

        private string GetBimErrorFullPath() => System.IO.Path.Combine(this.GetWorkingDirectoryFullPath(), "BimExchange_BIM_Export_Error.json");

        /// <summary>
        /// Raises the view-state event and writes Hidden into the output file.
        /// </summary>
        public void HideApplication() => this.SetApplicationViewState(ApplicationViewState.Hidden);

        public void WriteModelImport(ModelWriteStatus status)
        {
            BimExchangeOutputJsonCore outPutData = this.GetOutPutDataProxy();
            outPutData.Shared.ModelDataOut.ModelWriteStatus = status;
            this.WriteJsonInternal(outPutData);
        }

        /// <summary>
        /// Saves the BimPlus connection setting, then writes the output with IsResultExport true.
        /// The next proxy fetch clears that flag, so it appears in this write only.
        /// </summary>
        public void WriteExportResults()
        {
            BimExchangeOutputJsonCore outPutData = this.GetOutPutDataProxy(ApplicationViewState.Visible);
            this.bimExchangeSetting.WriteJsonBimPlusConnectionSetting();
            outPutData.Shared.IsResultExport = true;
            this.WriteJsonInternal(outPutData);
        }

        /// <summary>
        /// Overwrites the error file with msg. Any failure, such as a missing working directory, is
        /// swallowed.
        /// </summary>
        public void WriteErrorBimOperation(string msg) => DoActionInTryCatch(() => this.WriteErrorBimOperationForTryCatch(msg));

        private void WriteErrorBimOperationForTryCatch(string msg)
        {
            System.IO.File.WriteAllText(this.GetBimErrorFullPath(), msg);
        }

        public void ShowErrorBimExport() => DoActionInTryCatch(this.ShowErrorBimExportForTryCatch);

        /// <summary>
        /// Does nothing if no error file has been written. Otherwise the path is passed to
        /// Process.Start, and any exception from that is swallowed.
        /// </summary>
        private void ShowErrorBimExportForTryCatch()
        {
            string errorBimPath = this.GetBimErrorFullPath();
            if (System.IO.File.Exists(errorBimPath))
            {
                Process.Start(errorBimPath);
            }
        }

        /// <summary>
        /// A null worker does nothing, and every exception type is caught, so callers get no signal
        /// of failure.
        /// </summary>
        private static void DoActionInTryCatch(Action? worker)
        {
            try
            {
                worker?.Invoke();
            }
            catch (Exception)
            {
                // Absorb !
            }
        }

        /// <summary>
        /// Sets the connection state to NotConnected and saves it before writing the output with
        /// IsDisConnection true. That flag holds for this write only, because the next fetch clears
        /// it.
        /// </summary>
        public void WriteDisconnectBimPlus()
        {
            BimExchangeOutputJsonCore outJson = this.GetOutPutDataProxy(ApplicationViewState.Visible);
            this.bimExchangeSetting.BimPlusSettings.Shared.TortetraFileBimPlusConnectionState = Kernel.ModelExchangerExtension.Models.BimPlus.TortetraFileBimPlusConnectionState.NotConnected;
            this.bimExchangeSetting.WriteJsonBimPlusConnectionSetting();
            outJson.Shared.IsDisConnection = true;
            this.WriteJsonInternal(outJson);
        }

        /// <summary>
        /// Same sequence as the disconnect, but with Connected, and no flag is set in the output.
        /// </summary>
        public void WriteConnectionBimPlus()
        {
            BimExchangeOutputJsonCore outJson = this.GetOutPutDataProxy(ApplicationViewState.Visible);
            this.bimExchangeSetting.BimPlusSettings.Shared.TortetraFileBimPlusConnectionState = Kernel.ModelExchangerExtension.Models.BimPlus.TortetraFileBimPlusConnectionState.Connected;
            this.bimExchangeSetting.WriteJsonBimPlusConnectionSetting();
            this.WriteJsonInternal(outJson);
        }

        /// <summary>
        /// FindChanges must run before SetUserSetting, because it compares the incoming file with
        /// the previous user setting that SetUserSetting replaces. The reload is handled before the
        /// other change events are raised.
        /// </summary>
        private void HandleInputFileChange(BimExchangeInputJsonCore actualContext)
        {
            BimExchangeInputJsonChanged changes = this.FindChanges(actualContext);
            this.bimExchangeSetting.SetUserSetting(actualContext);
            this.HandleReload(changes.IsReload);
            this.HandleChanges(changes);
        }

        /// <summary>
        /// A model-in event fires when the write status changed or the model-data reload counter
        /// moved. Its status is read from the setting, which now holds the new input. A progress
        /// event fires when the progress counter moved.
        /// </summary>
        private void HandleChanges(BimExchangeInputJsonChanged changes)
        {
            if (changes.IsModelWriteStatusChanged || changes.IsAdmReload)
            {
                this.bimExchangeSetting.IsModelWriteStatusChangedCallBack();
                this.EventHandlers.CallApplicationEvent(
                    new AppContextModelInChanged(this.bimExchangeSetting.UserSetting.Shared.ModelDataIn.ModelWriteStatus, changes.IsAdmReload));
            }

            if (changes.IsResultProgress)
            {
                this.EventHandlers.CallApplicationEvent(
                    new ResultProgressEventPayload(this.bimExchangeSetting.UserSetting.Shared.ResultProgress.Progress));
            }
        }

        /// <summary>
        /// Nothing happens until the setting reports its shared data ready, even if the counter
        /// changed.
        /// </summary>
        private void HandleReload(bool isReload)
        {
            if (!this.bimExchangeSetting.IsSharedReady())
            {
                return;
            }

            if (isReload)
            {
                this.HandleReloadWorker();
            }
        }

        /// <summary>
        /// Order of a reload: fetch the proxy, reset the write status to Unknown and write it, set
        /// Visible and write it, prepare the settings and correct the width, then raise the reload
        /// event both synchronously and asynchronously. With a counter of n before, the three
        /// fetches leave it at n+3.
        /// </summary>
        private void HandleReloadWorker()
        {
            BimExchangeOutputJsonCore outPutData = this.GetOutPutDataProxy();
            this.WriteModelImport(ModelWriteStatus.Unknown);

            this.SetApplicationViewState(ApplicationViewState.Visible);
            this.PrepareForReLoad();
            this.EventHandlers.CallApplicationEvent(new ApplicationReloadEventPayload());
            this.EventHandlers.CallApplicationEventAsync(new ApplicationReloadEventPayload());
        }

        /// <summary>
        /// Each flag compares one counter or status of the incoming input with the stored user
        /// setting. For example, a stored ReloadCounter of 4 and an incoming 5 gives IsReload true.
        /// Before the shared data is ready, a fresh change set is returned without any comparison.
        /// </summary>
        private BimExchangeInputJsonChanged FindChanges(BimExchangeInputJsonCore actualContext)
        {
            if (!this.bimExchangeSetting.IsSharedReady())
            {
                return new BimExchangeInputJsonChanged();
            }

            return new BimExchangeInputJsonChanged
                       {
                           IsReload =
                               actualContext.Shared.ReloadCounter
                               != this.bimExchangeSetting.UserSetting.Shared.ReloadCounter,
                           IsAdmReload =
                               actualContext.Shared.ModelDataIn.ReloadCounter
                               != this.bimExchangeSetting.UserSetting.Shared.ModelDataIn.ReloadCounter,
                           IsModelWriteStatusChanged =
                               actualContext.Shared.ModelDataIn.ModelWriteStatus
                               != this.bimExchangeSetting.UserSetting.Shared.ModelDataIn.ModelWriteStatus,
                           IsResultProgress =
                               actualContext.Shared.ResultProgress.ReloadCounter
                               != this.bimExchangeSetting.UserSetting.Shared.ResultProgress.ReloadCounter
                       };
        }

        /// <summary>
        /// The view-state event is raised before the new state is written to the file.
        /// </summary>
        private void SetApplicationViewState(ApplicationViewState applicationViewState)
        {
            this.EventHandlers.CallApplicationEvent(new ApplicationViewStatePayload { ApplicationViewState = applicationViewState });
            BimExchangeOutputJsonCore outPutData = this.GetOutPutDataProxy();
            outPutData.Shared.ApplicationViewState = applicationViewState;
            this.WriteJsonInternal(outPutData);
        }

        private void CorrectApplicationWidthForBimMode()
        {
            ApplicationDimensionChangePayLoad payload = new ApplicationDimensionChangePayLoad { DeafultWidthPercentage = GetApplicationWidthPercentageForBimMode(this.bimExchangeSetting.GetBimMode()) };
            this.EventHandlers.CallApplicationEvent(payload);
        }

        /// <summary>
        /// NoBim uses full width (100), while BimPlus and the IFC export interface use 50. Any
        /// other mode throws ArgumentOutOfRangeException.
        /// </summary>
        private static double GetApplicationWidthPercentageForBimMode(ApplicationBimMode bimMode)
        {
            switch (bimMode)
            {
                case ApplicationBimMode.NoBim:
                    return 100;
                case ApplicationBimMode.BimPlus:
                case ApplicationBimMode.IfcExportInterFace:
                    return 50;
                default:
                    throw new ArgumentOutOfRangeException(nameof(bimMode), bimMode, "Not implemented !");
            }
        }

        /// <summary>
        /// viewState only matters on the first call, when PrepareOkState creates the output; later
        /// calls ignore it. Every call increments ReloadCounter and clears IsDisConnection and
        /// IsResultExport, so callers set those flags after fetching and they last for one write.
        /// </summary>
        private BimExchangeOutputJsonCore GetOutPutDataProxy(ApplicationViewState viewState = ApplicationViewState.Unknown)
        {
            if (this.outPutData == null)
            {
                this.outPutData = this.exporter.PrepareOkState(viewState);
            }

            this.outPutData.Shared.ReloadCounter += 1;
            this.outPutData.Shared.IsDisConnection = false;
            this.outPutData.Shared.IsResultExport = false;
            return this.outPutData;
        }

        private void WriteJsonInternal(BimExchangeOutputJsonCore proxyData)
        {
            // The target path is always the working directory combined with the setting's output
            // file name.
            this.jsonMaker.WriteJson(this.GetOutPutFileFullPath(), proxyData);
        }
    }
}
