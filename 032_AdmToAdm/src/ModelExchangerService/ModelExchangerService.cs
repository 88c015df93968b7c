/*
 * Moves structural models between a Tortetra data server and the Nordevan model, and between the
 * Nordevan model and a core analysis model or an Excel file. Each entry point runs a
 * Tortetra-to-Nordevan or Nordevan-to-Tortetra exchange, or calls ModelExchangerServiceCallHelper,
 * then checks the returned AdmChangeStatus. Failures are reported through ShowError and
 * ShowDialog. The shared m_showDialog field gates those message boxes; several entry points set
 * it, and the value carries over to later calls on the same instance. File import reads Excel into
 * a core model, validates it, converts it to Nordevan, and then either imports it or updates the
 * server with it.
 */
namespace ModelExchangerService
{
    using DataModelConversion;
    using DataModelConversion.ConversionUtils.AdmChange;
    using DataModelConversion.ConversionUtils.Export;
    using DataModelConversion.ConversionUtils.Extensions;
    using DataModelConversion.ConversionUtils.SafExchange;
    using DataModelConversion.ConversionUtils.NordevanData;
    using DataModelDataAccess;
    using ModelExchanger.Tortetra.Conversion.Implementation.ImportExportUtils;
    using ModelExchanger.Tortetra.DataAccess.Implementation.Json;
    using ModelExchanger.Tortetra.DataAccess.Models.Model;
    using Newtonsoft.Json;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
    using DraneNia.JalvaVex.Conversion.Contracts.Integration;
    using DraneNia.JalvaVex.Conversion.Integration.Tortetra;
    using DraneNia.JalvaVex.Conversion.Models.ModelExchange;
    using DraneNia.JalvaVex.Conversion.Models.NordevanData;
    using ModelExchanger.AnalysisDataModel.Models;
    using GarveNor.Json;

    public unsafe partial class ModelExchangerService : IDisposable
    {
        /// <summary>
        /// AEF export AEF file will contain information, 
        /// do not show any dialog for import.
        /// </summary>
        private bool m_showDialog = true;

        #region COM_interfaces

        public ModelExchangerService()
        { }

        /// <summary>
        /// The server handle is paired with the data reader held in the module state, and the
        /// helper's answer is returned as is; GetDataServerForElements and ReadLoadElements below
        /// use the same pattern.
        /// </summary>
        public bool AreFEMResults(ulong dataServer)
        {
            return ModelExchangerServiceCallHelper.AreFEMResults(Module1.GetModuleState().TortetraDsDataReader, dataServer);
        }

        public NordevanDataServer ReadLoadElements(ulong dataServer)
        {
            return ModelExchangerServiceCallHelper.ReadLoadElements(Module1.GetModuleState().TortetraDsDataReader, dataServer);
        }

        /// <summary>
        /// Because guids is a params array, a call with no Guid arguments passes an empty array
        /// rather than null.
        /// </summary>
        public NordevanDataServer GetDataServerForElements(ulong dataServer, params Guid[] guids)
        {
            return ModelExchangerServiceCallHelper.GetDataServerForElements(Module1.GetModuleState().TortetraDsDataReader, dataServer, guids);
        }

        public bool ReleaseAdmIdConnections(ulong dataServer)
        {
            return CAdmIdHandler.ReleaseAdmIdConnections(dataServer);
        }

        /// <summary>
        /// Runs a Tortetra-to-Nordevan exchange with the caller's configuration, passing 0L as the
        /// third argument. If the status is not Ok, ShowError reports the error, and the method
        /// returns null instead of the mapping.
        /// </summary>
        public MappingResultExportTortetraToNordevan GetNordevanModel(ulong dataServer, ExportConfigurationTortetraToNordevan exportConfiguration)
        {
            AdmModelExportResult tortetraToNordevan = null;
            var tortetra2sen = new TortetraToNordevanExchange();
            tortetraToNordevan = tortetra2sen.Exchange(exportConfiguration, dataServer, 0L);

            if (!ShowError(tortetraToNordevan.Exception, "TORTETRA -> NORDEVAN", tortetraToNordevan.Status == AdmChangeStatus.Ok))
                return null;

            return tortetraToNordevan.Mapping;
        }

        /// <summary>
        /// m_showDialog is set from bShowDialog before any work, so every dialog in this call
        /// follows that flag, and later calls keep it. A failed read can show two messages: one
        /// from ReadSafFileInternal and then "ReadSafFileInternal Failed".
        /// </summary>
        public bool UpdateAEFFile(string fileName, string detailedInfoFileName, IUnknown* dataServer, bool bShowDialog, bool bPrepareDetailedInfo)
        {
            AdmUpdateResultNordevanToTortetra update = null;
            m_showDialog = bShowDialog;
            // The pointer is passed to the reader as a ulong, while AdmUpdate below receives the
            // pointer itself.
            var nordevanModel = ReadSafFileInternal((ulong)dataServer, fileName);
            if (nordevanModel == null || nordevanModel.Status != AdmChangeStatus.Ok)
            {
                ShowDialog("ReadSafFileInternal Failed");
                return false;
            }

            // This goes through ShowInfo, which also stays silent when
            // Module1.IsNativeStartupSafe() returns true, even if bShowDialog is true.
            RelConnectsSurfaceEdgeInfoMsg(nordevanModel.Model);

            update = ModelExchangerServiceCallHelper.AdmUpdate(this.PrepareExchangeContext(), nordevanModel.Model, dataServer);
            if (!ShowError(update.Exception, "NORDEVAN model UPDATE", update.Status == AdmChangeStatus.Ok))
            {
                ShowDialog("AdmUpdate Failed");
                return false;
            }

            // The detailed info file is written only when a non-blank name is given and
            // bPrepareDetailedInfo is true. File.WriteAllText overwrites any existing file.
            if (!string.IsNullOrWhiteSpace(detailedInfoFileName) && bPrepareDetailedInfo)
            {
                File.WriteAllText(detailedInfoFileName, update.GetDetailedInfo());
            }

            if (bShowDialog)
            {
                UpdateInfo(update);
            }

            return true;
        }

        /// <summary>
        /// Exports the model with results, limited to one load case, and writes it as JSON to
        /// destinationPath. It returns false if the exchange status or the write status is not Ok.
        /// Exceptions from the write itself are not caught here.
        /// </summary>
        public bool ExportNordevanModel(string destinationPath, IUnknown* dataServer, bool ignoreColor)
        {
            ExportConfigurationTortetraToNordevan exportConfiguration = null;
            // this method should not be used, because JalvaVex.exe plans to launch detached process and the dialog will not be visible
            m_showDialog = false;
            AdmModelExportResult tortetraToNordevanExport = null;
            exportConfiguration = new ExportConfigurationTortetraToNordevan();
            exportConfiguration.PrepareResultsExport();
            NordevanDataServer nordevanLoadCasesForExport = new NordevanDataServer();
            // This single item is the only entry in LoadsForExport, so only this load case goes
            // into the results export.
            var loadCaseItem = new NordevanDataServerItem(NordevanGuids.LoadCaseGuid, 1, "LC1");
            nordevanLoadCasesForExport.AddItem(loadCaseItem);
            exportConfiguration.LoadsForExport = nordevanLoadCasesForExport;
            // Export load objects for acsys, because analysis model core can not korespond with non existing load objects and load cases.
            exportConfiguration.ExportLoadObjects = true;

            var tortetra2sen = new TortetraToNordevanExchange();
            tortetraToNordevanExport = tortetra2sen.Exchange(exportConfiguration, dataServer, 0L);

            if (tortetraToNordevanExport.Status != AdmChangeStatus.Ok)
                return false;

            var jsonService = this.Integrator().GetNordevanModelJsonService();

            // The model is passed through CorrectModel(ignoreColor) before the flat-converter
            // write, so the file holds the corrected model.
            JsonWriteResults writeResult = jsonService.WriteWithFlatConverter
                (destinationPath, tortetraToNordevanExport.Mapping.Model.CorrectModel(ignoreColor));

            if (writeResult.Status != JsonWriteStatus.Ok)
                return false;

            return true;
        }

        /// <summary>
        /// Round trip on one server: exports without results, adds internal nodes to the exported
        /// model, then imports that model back into the same server. It returns true only when both
        /// the export and the import report Ok.
        /// </summary>
        public bool ExportThenImportNordevanModel(IUnknown* dataServer)
        {
            // this method should not be used, because JalvaVex.exe plans to launch detached process and the dialog will not be visible
            m_showDialog = false;

            ExportConfigurationTortetraToNordevan exportConfiguration = new ExportConfigurationTortetraToNordevan();
            exportConfiguration.PrepareNoResultsExport();
            exportConfiguration.ExportLoadObjects = true;

            var tortetra2sen = new TortetraToNordevanExchange();
            AdmModelExportResult admToNordevanExport = tortetra2sen.Exchange(exportConfiguration, dataServer, 0L);

            if (admToNordevanExport.Status != AdmChangeStatus.Ok)
                return false;

            NordevanToTortetraExchange nordevan2scia = new NordevanToTortetraExchange();
            INordevanInternalNodesHelper internalNodesHelper = this.Integrator().GetServiceNordevanInternalNodesHelper();

            // The internal nodes are built from the exported model and appended to that same
            // model, so the import below sees them after all the exported items.
            var internalNodes = internalNodesHelper.CreateInternalNodesForImport(admToNordevanExport.Mapping.Model);

            foreach (NordevanStructuralPointConnectionAsInternalNode connection in internalNodes) // will be added at the end of collection
                admToNordevanExport.Mapping.Model.Add(connection);

            NordevanModel nordevanModel = admToNordevanExport.Mapping.Model;
            AdmModelExchangeContex context = this.PrepareExchangeContext();

            // Unlike ImportNordevanModelInternal, this import runs no ShowError, so a failure only
            // yields false.
            var admToTortetraImport = nordevan2scia.Exchange(context, nordevanModel, dataServer);

            if (admToTortetraImport.Status != AdmChangeStatus.Ok)
                return false;

            return true;
        }

        /// <summary>
        /// Imports without showing exchange information. Unlike the other file entry points, it
        /// leaves m_showDialog as it was.
        /// </summary>
        public bool ImportAEFFile(string fileName, IUnknown* dataServer)
        {
            return ImportSAFFileInternal(fileName, dataServer, false);
        }

        /// <summary>
        /// Same as ImportAEFFile, but also shows the surface-edge relation message and the
        /// created-objects information.
        /// </summary>
        public bool ImportSAFFileWithInformation(string fileName, IUnknown* dataServer)
        {
            return ImportSAFFileInternal(fileName, dataServer, true);
        }

        public bool UpdateWithRoundTrip(ulong dataServerSource, ulong dataServerTarget)
        {
            return ModelExchangerServiceCallHelper.UpdateWithRoundTrip(dataServerSource, dataServerTarget);
        }

        #endregion

        #region CSharp_interfaces

        /// <summary>
        /// Delegates to ExchangeNordevanToCoreInternal with false as its third argument and returns
        /// that result unchanged.
        /// </summary>
        public ExchangeNordevanToCoreResult ExchangeNordevanToCore(ulong dataServer, DataModelConversion.ConversionUtils.AdmChange.AdmModelExportResult nordevanResult)
        {
            var bRes = ExchangeNordevanToCoreInternal(dataServer, nordevanResult, false);
            return bRes;
        }

        /// <summary>
        /// Result starts as Failure. Because m_showDialog is set to false first, no ShowDialog call
        /// in this method displays anything, so callers learn of failures only through Status,
        /// Exception and Info.Message. Progress is reported as "Done 25%" after the export and
        /// "Done 50%" after the core conversion.
        /// </summary>
        public ExchangeNordevanToCoreResult ExportCoreModel(ulong dataServer, ExportConfigurationTortetraToNordevan exportConfig)
        {
            ExchangeNordevanToCoreResult coreRes = null;
            m_showDialog = false;
            coreRes = new ExchangeNordevanToCoreResult();
            coreRes.Status = AdmChangeStatus.Failure;
            var nordevanContext = this.PrepareExchangeContext();
            if (nordevanContext == null)
            {
                ShowDialog("GetBootstrapper Failed for NORDEVAN");
                // Info may be null on a fresh result, so the message is stored only when it
                // exists.
                if (coreRes.Info != null)
                    coreRes.Info.Message = "GetBootstrapper Failed for NORDEVAN";
                return coreRes;
            }

            // A caller-supplied configuration is used exactly as given; the defaults below apply
            // only when none is passed.
            var sAdmExport = exportConfig ?? new ExportConfigurationTortetraToNordevan();

            if (exportConfig == null)
            {
                sAdmExport.ExportLoadObjects = true;
                sAdmExport.PrepareNoResultsExport();
            }

            // The caller's progress callback is detached during the exchange and put back
            // afterwards, so the exchange itself reports no progress through it. Only the
            // MakeProgress calls here do.
            var action = sAdmExport.ProgressAction;
            var tortetra2sen = new TortetraToNordevanExchange();

            sAdmExport.ProgressAction = null;
            var tortetraToNordevan = tortetra2sen.Exchange(sAdmExport, dataServer, 0L);
            sAdmExport.ProgressAction = action;
            sAdmExport.MakeProgress("Done 25%");

            if (tortetraToNordevan == null)
            {
                coreRes.Status = AdmChangeStatus.Error;
                // With no exception available, the message is built from the direction text alone.
                SetCoreResultErrorMessage(coreRes, null, "TORTETRA -> NORDEVAN");
                return coreRes;
            }

            if (!ShowError(tortetraToNordevan.Exception, "TORTETRA -> NORDEVAN", tortetraToNordevan.Status == AdmChangeStatus.Ok))
            {
                coreRes.Status = tortetraToNordevan.Status;
                coreRes.Exception = tortetraToNordevan.Exception;
                SetCoreResultErrorMessage(coreRes, tortetraToNordevan.Exception, "TORTETRA -> NORDEVAN");
                return coreRes;
            }

            // The NORDEVAN model is handed on to the core conversion; its result is returned unchanged,
            // whether it succeeded or not.
            var res = this.ExchangeNordevanToCore(dataServer, tortetraToNordevan);
            sAdmExport.MakeProgress("Done 50%");
            return res;
        }

        /// <summary>
        /// Status starts as Error and m_showDialog is forced to false, so every dialog here is
        /// suppressed. A null conversion result leaves Exception unset; a non-Ok one copies its
        /// exception. On success, res is replaced by the AdmUpdate result, which is returned
        /// whether or not ShowError passes.
        /// </summary>
        public AdmUpdateResultNordevanToTortetra UpdateWithCoreModel(ulong dataServer, AnalysisModel model)
        {
            var res = new AdmUpdateResultNordevanToTortetra();
            res.Status = AdmChangeStatus.Error;
            m_showDialog = false;
            var nordevanModel = this.GetNordevanModelFromCore(dataServer, model);
            if (nordevanModel == null)
            {
                ShowDialog("GetNordevanModelFromCore Failed");
                return res;
            }

            if (nordevanModel.Status != AdmChangeStatus.Ok)
            {
                res.Exception = nordevanModel.Exception;
                ShowDialog("GetNordevanModelFromCore Failed");
                return res;
            }

            res = ModelExchangerServiceCallHelper.AdmUpdate(this.PrepareExchangeContext(), nordevanModel.Model, dataServer);

            if (!ShowError(res.Exception, "NORDEVAN model UPDATE", res.Status == AdmChangeStatus.Ok))
            {
                ShowDialog("AdmUpdate Failed");
                return res;
            }

            return res;
        }

        /// <summary>
        /// Same checks as UpdateWithCoreModel, but the converted model is imported rather than used
        /// for an update. The ulong handle is cast to an IUnknown pointer for the import.
        /// </summary>
        public AdmImportResultNordevanToTortetra ImportCoreModel(ulong dataServer, AnalysisModel model)
        {
            var res = new AdmImportResultNordevanToTortetra();
            res.Status = AdmChangeStatus.Error;
            m_showDialog = false;
            var nordevanModel = this.GetNordevanModelFromCore(dataServer, model);
            if (nordevanModel == null)
            {
                ShowDialog("GetNordevanModelFromCore Failed");
                return res;
            }

            if (nordevanModel.Status != AdmChangeStatus.Ok)
            {
                res.Exception = nordevanModel.Exception;
                ShowDialog("GetNordevanModelFromCore Failed");
                return res;
            }

            res = this.ImportNordevanModelInternal(nordevanModel, (IUnknown*)dataServer);

            return res;
        }

        /// <summary>
        /// The nuint handle is reinterpreted as an IUnknown pointer. Being virtual, this lets a
        /// subclass change how an already converted model is imported.
        /// </summary>
        public virtual AdmImportResultNordevanToTortetra ImportNordevanModel(ExchangeCoreToNordevanResult nordevanResult, nuint tortetraDataServer)
        {
            var res = ImportNordevanModelInternal(nordevanResult, (IUnknown*)tortetraDataServer);
            return res;
        }

        #endregion

        #region Services

        /// <summary>
        /// Returns a Failure result without running any exchange when the model is null, its status
        /// is not Ok, or the server pointer is null. This is how empty results from
        /// ReadSafFileInternal end up as a failed import. Otherwise the exchange result is returned
        /// whether ShowError passes or not; ShowError only adds the dialog.
        /// </summary>
        private AdmImportResultNordevanToTortetra ImportNordevanModelInternal(ExchangeCoreToNordevanResult nordevanModel, IUnknown* dataServer)
        {
            AdmImportResultNordevanToTortetra importRes = null;
            importRes = new AdmImportResultNordevanToTortetra();
            importRes.Status = AdmChangeStatus.Failure;
            if (nordevanModel == null || nordevanModel.Status != AdmChangeStatus.Ok || dataServer == null)
                return importRes;

            NordevanToTortetraExchange nordevan2scia = new NordevanToTortetraExchange();

            importRes = nordevan2scia.Exchange(this.PrepareExchangeContext(), nordevanModel.Model, dataServer);

            if (!ShowError(importRes.Exception, "NORDEVAN -> TORTETRA", importRes.Status == AdmChangeStatus.Ok))
                return importRes;

            return importRes;
        }

        /// <summary>
        /// Returns status unchanged. Only when it is false is a message built from the exception
        /// and direction and shown. For example, status true returns true with no dialog, and false
        /// with direction "NORDEVAN -&gt; TORTETRA" shows that error and returns false.
        /// </summary>
        private bool ShowError(Exception ex, string direction, bool status)
        {
            if (status)
                return status;

            string casMessage = GetErrorMessage(ex, direction);
            ShowDialog(casMessage);
            return status;
        }

        string GetErrorMessage(Exception ex, string direction)
        {
            return ModelExchangerUtils.GetTortetraErrorMsg(ex, direction);
        }

        /// <summary>
        /// Does nothing when the result or its Info is null, so callers can use it without
        /// checking.
        /// </summary>
        void SetCoreResultErrorMessage(ExchangeNordevanToCoreResult coreResult, Exception ex, string direction)
        {
            if (coreResult == null || coreResult.Info == null)
                return;
            coreResult.Info.Message = GetErrorMessage(ex, direction);
        }

        /// <summary>
        /// Unlike ShowDialog, this shows an Information-icon box. It is suppressed for a blank
        /// message, when IsNativeStartupSafe() is true, or when m_showDialog is false.
        /// </summary>
        private void ShowInfo(string message)
        {
            string caption = null;
            if (string.IsNullOrWhiteSpace(message) || Module1.IsNativeStartupSafe() || !m_showDialog)
                return;

            caption = "Information";
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Blank messages never produce a box, so callers can pass whatever the exchange returned.
        /// </summary>
        private void ShowDialog(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
                return;

            if (m_showDialog)
                MessageBox.Show(message);
        }

        /// <summary>
        /// Returns without showing anything if the result, its mapping or its model is null.
        /// Otherwise it shows the exchange information first, then the model summary.
        /// </summary>
        private void ExportInfo(AdmModelExportResult tortetraToNordevan)
        {
            if (tortetraToNordevan == null || tortetraToNordevan.Mapping == null || tortetraToNordevan.Mapping.Model == null)
                return;

            this.ShowDialog(tortetraToNordevan.Mapping.ExchangeInformation.GetInformations());
            this.ShowDialog(this.NordevanModelInfo(tortetraToNordevan.Mapping.Model));
        }

        /// <summary>
        /// The create and update exchange information are joined into one text so they appear in a
        /// single box, followed by a second box from GetInfo.
        /// </summary>
        private void UpdateInfo(AdmUpdateResultNordevanToTortetra admUpdate)
        {
            AdmModelExchangeInformation exchangeInfo = null;
            if (admUpdate == null)
                return;

            AdmModelExchangeInformation exchangeInfoCreate = admUpdate.CreateResult.ExchangeInformation;
            AdmModelExchangeInformation exchangeInfoUpdate = admUpdate.UpdateResult.ExchangeInformation;

            exchangeInfo = exchangeInfoCreate.Concatenate(exchangeInfoUpdate);
            this.ShowDialog(exchangeInfo.GetInformations());
            this.ShowDialog(admUpdate.GetInfo());
        }

        private string NordevanModelInfo(NordevanModel nordevanModel)
        {
            return nordevanModel.GetNordevanModelInfo();
        }

        /// <summary>
        /// The path goes to Process.Start only when dialogs are enabled and the file exists, so a
        /// missing file is skipped silently.
        /// </summary>
        private void OpenExcel(string destinationPath)
        {
            FileInfo excelFile = null;
            if (this.m_showDialog)
            {
                excelFile = new FileInfo(destinationPath);
                if (excelFile.Exists)
                {
                    Process.Start(destinationPath);
                }
            }
        }

        /// <summary>
        /// Reads the Excel file into a core model, then converts it to Nordevan. Each failed check
        /// (null result, inner exception, non-Ok status, missing model, invalid model) shows its
        /// own message and returns a new, empty result. Callers then reject that result by its
        /// status or missing model.
        /// </summary>
        private ExchangeCoreToNordevanResult ReadSafFileInternal(ulong dataServer, string fileName)
        {
            ExchangeCoreResult coreModel = null;
            var excelReader = this.Integrator().GetExcelToCoreFileService();
            coreModel = excelReader.ReadExcel(fileName);

            if (coreModel == null)
            {
                this.ShowDialog("ReadExcel failed !");
                return new ExchangeCoreToNordevanResult();
            }

            // When the exception wraps an inner one, only the inner message is shown and ShowError
            // is skipped. An exception without an inner one falls through to ShowError.
            if (coreModel.Exception != null && coreModel.Exception.InnerException != null)
            {
                this.ShowDialog(coreModel.Exception.InnerException.Message);
                return new ExchangeCoreToNordevanResult();
            }

            if (!this.ShowError(coreModel.Exception, "EXCEL -> CORE", coreModel.Status == AdmChangeStatus.Ok))
                return new ExchangeCoreToNordevanResult();

            if (coreModel.Model == null)
            {
                this.ShowDialog("There is no core model !");
                return new ExchangeCoreToNordevanResult();
            }

            // Validation runs before conversion, so an invalid core model never reaches the NORDEVAN
            // step.
            if (!coreModel.Model.IsModelValid())
            {
                this.ShowDialog(coreModel.Model.GetValidationMessages());
                return new ExchangeCoreToNordevanResult();
            }

            return this.GetNordevanModelFromCore(dataServer, coreModel.Model);
        }

        /// <summary>
        /// Returns false for any dataServer value.
        /// </summary>
        private bool IsSpeedParamOn(IUnknown* dataServer)
        {
            bool isSpeedOn = false;
            return isSpeedOn;
        }

        /// <summary>
        /// Returns a running stopwatch when showTimes is true, otherwise null, which LogTime
        /// accepts.
        /// </summary>
        Stopwatch CreateAndStartStopWatch(bool showTimes)
        {
            Stopwatch sw = null;
            if (showTimes)
            {
                sw = new Stopwatch();
                sw.Start();
                return sw;
            }
            return null;
        }

        /// <summary>
        /// Stops the watch, formats the interval, then restarts it, so repeated calls time
        /// consecutive steps. For example, "Read" after 120 ms gives "Read: 120 ms !" plus a
        /// newline. A null watch yields an empty string.
        /// </summary>
        static string LogTime(Stopwatch watches, string messageAddition)
        {
            string retVal = null;
            if (watches == null)
                return string.Empty;

            watches.Stop();
            retVal = messageAddition + ": " + watches.ElapsedMilliseconds + " ms !" + Environment.NewLine;
            watches.Restart();
            return retVal;
        }

        private AdmModelExchangeContex PrepareExchangeContext()
        {
            var ret = ModelExchangerUtils.PrepareExchangeContext();
            return ret;
        }

        /// <summary>
        /// A failed read still reaches ImportNordevanModelInternal, whose guards turn the empty
        /// result into a Failure status and so a false return. The created-objects information is
        /// shown only after a successful import, and only when requested.
        /// </summary>
        private bool ImportSAFFileInternal(string fileName, IUnknown* dataServer, bool showExchangeInformations)
        {
            var exChangeRes = this.ReadSafFileInternal((ulong)dataServer, fileName);
            if (exChangeRes != null && showExchangeInformations)
            {
                RelConnectsSurfaceEdgeInfoMsg(exChangeRes.Model);
            }

            AdmImportResultNordevanToTortetra importResult = ImportNordevanModelInternal(exChangeRes, dataServer);
            if (importResult == null || importResult.Status != AdmChangeStatus.Ok)
                return false;

            if (showExchangeInformations)
            {
                this.ShowDialog(importResult.CreateResult.ExchangeInformation.GetInformations());
            }
            return true;
        }

        /// <summary>
        /// All integration services here come from the instance returned by Instance().
        /// </summary>
        private IJalvaVexConversionIntegrationService Integrator()
        {
            return JalvaVexConversionIntegrationService.Instance();
        }

        /// <summary>
        /// Only message box info.
        /// </summary>
        private void RelConnectsSurfaceEdgeInfoMsg(NordevanModel nordevanModel)
        {
            string msg = null;
            msg = ModelExchangerUtilsManaged.RelConnectsSurfaceEdgeMsg(nordevanModel);
            this.ShowInfo(msg);
        }

        /// <summary>
        /// Standard dispose pattern. When disposing is true, this calls Module1Dispose, whose body
        /// is empty.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Module1Dispose();
            }
        }

        private void Module1Dispose()
        {
        }

        /// <summary>
        /// Disposes managed state, then tells the garbage collector not to run a finalizer for this
        /// object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
