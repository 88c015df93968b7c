/*
 * Keeps the current exchange result for an analysis model, its status texts and the export
 * settings in step with application events. The constructor resolves its collaborators through IoC
 * adapters and registers two handlers: a reload handler that resets the state and stores new
 * default export settings, and a model-in handler that reads the model file when connected,
 * prepares the load selections and then raises a core-model-changed event. A model downloaded from
 * BIMplus takes a separate path: it is written to the output path as JSON and wrapped in a new
 * result, and the outcome is reported to the application context. ActualExportModel,
 * ModelWriteStatus, ModelPath and InputModelAsString are shared state that each path resets before
 * filling, and the query methods read them to report busy state, file size and whether results can
 * be exported.
 */
using System;
using System.IO;
using System.Linq;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Export;
using DraneNia.BimExchange.Core.Models.AppInOut;
using DraneNia.BimExchange.Core.Models.Events;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Implementation.CallBacks;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelInspection;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Export;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;

namespace DraneNia.BimExchange.Core.Implementation.CoreModel
{
    public class CoreModelService: ICoreModelService
    {
        #region Fields

        private readonly IBimExchangeApplicationContextService applicationContextService;
        private readonly IJsonToCoreFileService jsonToCoreFileService;
        private readonly ICoreToJsonFileService coreToJsonFileService;
        private readonly IExportModelPreparer exportModelPreparer;
        private readonly IExportSelectionExtensions exportSelectionExtensions;
        private readonly IAnalysisModelInfo info;

        #endregion

        #region Public properties

        /// <summary>
        /// Replaced on reload; the selection steps change its Results in place and then persist the
        /// whole object.
        /// </summary>
        public ExportSetting ExportSetting { get; private set; } = new ExportSetting();

        /// <summary>
        /// DisconnectModelNoInvoke puts this same waiting text back.
        /// </summary>
        public string InputModelAsString { get; private set; } = "Waiting for model conversion....";

        public string ModelPath { get; private set; } = string.Empty;

        public ModelWriteStatus ModelWriteStatus { get; private set; } = ModelWriteStatus.Undefined;

        #endregion

        #region Constructor

        public CoreModelService(IBimExchangeApplicationContextService context, IIocAdapter<IJsonToCoreFileService> jsonToCoreFileService,
            IIocAdapter<ICoreToJsonFileService> coreToJsonFileService, IIocAdapter<IExportModelPreparer> exportModelPreparer,
            IIocAdapter<IExportSelectionExtensions> exportSelectionHelper, IIocAdapter<IAnalysisModelInfo> info)
        {
            // Each adapter is checked for null and then resolved to a proxy; the context is
            // checked and used directly.
            this.info = info.IsNotNull(nameof(info)).GetServiceProxy();
            this.coreToJsonFileService = coreToJsonFileService.IsNotNull(nameof(coreToJsonFileService)).GetServiceProxy();
            this.jsonToCoreFileService = jsonToCoreFileService.IsNotNull(nameof(jsonToCoreFileService)).GetServiceProxy();
            this.exportModelPreparer = exportModelPreparer.IsNotNull(nameof(exportModelPreparer)).GetServiceProxy();
            this.exportSelectionExtensions = exportSelectionHelper.IsNotNull(nameof(exportSelectionHelper)).GetServiceProxy();
            this.applicationContextService = context.IsNotNull(nameof(context));

            // ChangeModelWriteStatus receives the general payload and pulls the
            // AppContextModelInChanged out of it itself.
            applicationContextService.EventHandlers.AddApplicationEventChangeHandler(ApplicationReloadHandler, typeof(ApplicationReloadEventPayload));
            applicationContextService.EventHandlers.AddApplicationEventChangeHandler(ChangeModelWriteStatus, typeof(AppContextModelInChanged));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Null until the first event or import; after that every reset path puts a new
        /// ExchangeCoreResult here.
        /// </summary>
        public ExchangeCoreResult ActualExportModel { get; private set; }

        /// <summary>
        /// Runs the preparer on every read, so each access builds a new prepared model from the
        /// current settings.
        /// </summary>
        public AnalysisModel Result => GetModelForExport();

        public BimPlusExportAdmModelInfo GetExportModelBusyInfo()
        {
            // A null result counts as InProgress, so the export looks busy until a first event or
            // import has run.
            return new BimPlusExportAdmModelInfo {AdmChangeStatus = ActualExportModel?.Status ?? AdmChangeStatus.InProgress};
        }

        public bool CanResultsBeExported()
        {
            // Both checks must pass: some result must be exportable and some load must be
            // selected.
            if (!exportSelectionExtensions.CanAnyResultBeExported(ExportSetting.Results))
            {
                return false;
            }
            return exportSelectionExtensions.IsAnyLoadSelected(ExportSetting.Results);
        }

        public bool AreResultsReadyForBimExchangeUpdate()
        {
            // When results can't be exported, the update doesn't need a load selection and is
            // ready at once.
            if (!ExportSetting.Results.CanExportResults)
            {
                return true;
            }
            
            return exportSelectionExtensions.IsAnyLoadSelected(ExportSetting.Results);
        }

        public bool IsActualExportModelPending()
        {
            // A missing result counts as pending, matching GetExportModelBusyInfo.
            if (ActualExportModel == null)
            {
                return true;
            }
            return (ActualExportModel as ExchangeCoreResult)?.Status == AdmChangeStatus.InProgress;
        }

        public bool IsActualExportModelOk()
        {
            return (ActualExportModel as ExchangeCoreResult)?.Status == AdmChangeStatus.Ok;
        }

        public string ModelFileSize()
        {
            // Without an Ok result or an existing input file, the size is given as "0 MB".
            if (!IsActualExportModelOk() || !File.Exists(applicationContextService.Setting.GetModelInFullPath()))
            {
                return "0 MB";
            }
            var info = new FileInfo(applicationContextService.Setting.GetModelInFullPath());
            // Divides bytes by 1e6 as a double; for example, 2,500,000 bytes gives "2.5 MB".
            return $"{info.Length / 1e6} MB";
        }

        public bool AreResults()
        {
            return info.AreResults(ActualExportModel);
        }

        public AnalysisModel GetModelForExport()
        {
            // With no result, a null model is passed to the preparer together with the current
            // settings.
            return exportModelPreparer.PrepareModel(ActualExportModel?.Model, ExportSetting);
        }

        #endregion

        #region Private methods


        private void ApplicationReloadHandler(object payload)
        {
            // Undefined marks the new result InProgress; the settings are then replaced and
            // written back.
            PrepareMembers(ModelWriteStatus.Undefined);
            this.ExportSetting = new ExportSetting();
            this.applicationContextService.Setting.WriteJsonTortetraExchangeExportSetting(ExportSetting);
        }

        private void ChangeModelWriteStatus(ApplicationPayload modelInPayload)
        {
            // Starts as Disconnected so that the finally block still has a payload when GetPayload
            // throws.
            var actPayload = new AppContextModelInChanged(ModelWriteStatus.Disconnected, false);
            try
            {
                actPayload = modelInPayload.GetPayload<AppContextModelInChanged>();
                // Connected first marks the new result Ok; ReadFromModelFile then replaces it with
                // what the file reader returns.
                PrepareMembers(actPayload.ModelWriteStatus);
                if (actPayload.ModelWriteStatus == ModelWriteStatus.Connected)
                {
                    ReadFromModelFile();
                    // Runs after the read, because the default load items are built from the
                    // loaded model.
                    PrepareSelectionSetting();
                }
            }
            catch (Exception ex)
            {
                
                // Any failure while reading or preparing the model leaves the service
                // disconnected. The current result is kept when one exists and takes the thrown
                // exception, so its message can be shown.
                ModelWriteStatus = ModelWriteStatus.Disconnected;
                ActualExportModel = ActualExportModel ?? new ExchangeCoreResult();
                ActualExportModel.Exception = ex;
                ((ExchangeCoreResult) ActualExportModel).Status = AdmChangeStatus.Initialized;
                // Gives the result an empty model when it has none, so later code can read
                // Model.Count.
                CheckAnalysisModel();
                InputModelAsString = (ActualExportModel as ExchangeCoreResult)?.Status == AdmChangeStatus.Ok ? $"Adm has: {ActualExportModel?.Model?.Count} elements" : $"Error: {ActualExportModel?.Exception?.Message}";
            }
            finally
            {
                // Rebuilt from the current status, so listeners get the final state even after a
                // failure; IsReload is carried over from the incoming payload.
                actPayload = new AppContextModelInChanged(this.ModelWriteStatus, actPayload?.IsReload ?? false);
                CallCoreModelChanged(actPayload);
            }
        }

        private void PrepareSelectionSetting()
        {
            // Load items come from the model, then BIMplus defaults are applied and every item is
            // selected before the settings are written.
            this.exportSelectionExtensions.PrepareDefaultLoadItems(ExportSetting.Results, ActualExportModel.Model);
            this.exportSelectionExtensions.PrepareDefaultForBimExchange(ExportSetting.Results);
            this.exportSelectionExtensions.SetAllSelected(ExportSetting.Results);
            applicationContextService.Setting.WriteJsonTortetraExchangeExportSetting(ExportSetting);
        }

        private void PrepareMembers(ModelWriteStatus modelWriteStatusActual)
        {
            // The input path is taken from the settings whatever the status, and ReadFromModelFile
            // may clear it again.
            ModelPath = applicationContextService.Setting.GetModelInFullPath();
            ModelWriteStatus = modelWriteStatusActual;
            InputModelAsString = "******";
            // Each call drops the earlier model and exception; the casts below hold because the
            // result was just created as ExchangeCoreResult.
            RecreateActualExportedModel();
            switch (modelWriteStatusActual)
            {
                case ModelWriteStatus.Undefined:

                    ((ExchangeCoreResult) ActualExportModel).Status = AdmChangeStatus.InProgress;
                    break;
                case ModelWriteStatus.Disconnected:
                    ((ExchangeCoreResult) ActualExportModel).Status = AdmChangeStatus.Initialized;
                    break;
                case ModelWriteStatus.Connected:
                    ((ExchangeCoreResult) ActualExportModel).Status = AdmChangeStatus.Ok;
                    break;
                default:
                    // An unknown status throws; inside ChangeModelWriteStatus this ends in the
                    // disconnected catch path.
                    throw new ArgumentOutOfRangeException(nameof(modelWriteStatusActual), modelWriteStatusActual, null);
            }
        }

        private void ReadFromModelFile()
        {
            // The result from the reader replaces the one PrepareMembers built, so its status
            // decides what follows.
            ActualExportModel = this.jsonToCoreFileService.ReadJson(applicationContextService.Setting.GetModelInFullPath());
            CheckAnalysisModel();
            // A failed read turns Connected into Disconnected and clears the path, though the
            // event still follows in the caller's finally block.
            if (ActualExportModel.Status != AdmChangeStatus.Ok)
            {
                ModelWriteStatus = ModelWriteStatus.Disconnected;
                ModelPath = string.Empty;
            }
            InputModelAsString = ActualExportModel.Status == AdmChangeStatus.Ok ? $"Adm has: {ActualExportModel?.Model?.Count} elements" : $"Error: {ActualExportModel?.Exception?.Message}";
        }


        /// <summary>
        /// For example "ModelWriteStatus:Connected".
        /// </summary>
        public string ModelStatus => $"{nameof(ModelWriteStatus)}:{ModelWriteStatus}";

        public string SetDownloadedModelFromBimPlus(AnalysisModel coreModel)
        {
            // Writes the model and builds the result first; the context is then told Connected
            // only when that write ended Ok.
            this.ActualImportForProperties(coreModel);
            if (this.ActualExportModel?.Status == AdmChangeStatus.Ok)
            {
                this.applicationContextService.WriteModelImport(ModelWriteStatus.Connected);
                this.applicationContextService.WriteConnectionBimPlus();
            }
            else
            {
                this.applicationContextService.WriteModelImport(ModelWriteStatus.Disconnected);
            }

            // Empty when the write failed or no model was given.
            return this.ModelPath;
        }

        private void ActualImportForProperties(AnalysisModel? coreModel)
        {
            // Clears the state without raising an event; only the context writes below tell the
            // application.
            DisconnectModelNoInvoke();
            ExchangeResult? exchangeResult = null;
            // With a null model nothing is written, and the result stays Initialized with an empty
            // model, which leads to Disconnected.
            if (coreModel != null)
            {
                ModelPath = applicationContextService.GetModelOutFullPath();
                exchangeResult = this.coreToJsonFileService.WriteJson(coreModel, ModelPath);
            }

            // The import result wraps the given model, or an empty one, with an empty validation
            // list; status and exception come from the write.
            ActualExportModel = new ExchangeCoreResult
            {
                ImportResult = new ModelExchanger.AnalysisDataModel.ImportResult(coreModel ?? new AnalysisModel(), Enumerable.Empty<GarveNor.FluentValidation.ValidationResult>().ToList()),
                Exception = exchangeResult?.Exception,
                Status = exchangeResult?.Status ?? AdmChangeStatus.Initialized
            };
            SetPropertiesForOk();
        }

        private void SetPropertiesForOk()
        {
            // Only an Ok write connects the service; any other status clears the path.
            if (ActualExportModel.Status == AdmChangeStatus.Ok)
            {
                InputModelAsString = "Model loaded from BIMplus";
                ModelWriteStatus = ModelWriteStatus.Connected;
                return;
            }
            this.ModelPath = string.Empty;
            ModelWriteStatus = ModelWriteStatus.Disconnected;
        }

        public void InvokeCoreModelExportChanged()
        {
            // Sends the current settings object itself to the listeners.
            this.applicationContextService.EventHandlers.CallApplicationEvent(new CoreModelExportSettingChangedPayload { ExportSetting = ExportSetting });
        }

        public void DisconnectModel()
        {
            DisconnectModelNoInvoke();
            // A null payload tells listeners there is no model-in change behind this event, only
            // the new empty result.
            CallCoreModelChanged(null);
        }

        public void DisconnectModelResultExport()
        {
            DisconnectModelNoInvoke();
            CallCoreModelChanged(null);
        }

        private void CallCoreModelChanged(AppContextModelInChanged? modelInPayload)
        {
            // Listeners get the payload and the current result together.
            this.applicationContextService.EventHandlers.CallApplicationEvent(new CoreModelChangedEventPayLoad(modelInPayload, ActualExportModel));
        }

        private void DisconnectModelNoInvoke()
        {
            ModelWriteStatus = ModelWriteStatus.Undefined;
            ModelPath = string.Empty;
            InputModelAsString = "Waiting for model conversion....";
            RecreateActualExportedModel();
        }

        private void RecreateActualExportedModel()
        {
            // A new empty result has no model, so callers that need one use CheckAnalysisModel.
            ActualExportModel = new ExchangeCoreResult();
        }

        private void CheckAnalysisModel()
        {
            if (this.ActualExportModel != null)
            {
                // Sets a model only when it is null; an existing model is kept.
                ActualExportModel.Model ??= new AnalysisModel();
            }
        }
        #endregion

    }
}
