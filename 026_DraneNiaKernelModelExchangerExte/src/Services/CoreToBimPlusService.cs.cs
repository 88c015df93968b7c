/*
 * Exports an analysis model to BimPlus through two service proxies, one plain and one that also
 * carries revision name and description. ExportToBimPlus goes through
 * ExportToBimPlusCheckDuplicatedNames, which can reject a model with duplicated names and turns
 * any export exception into an Error result. ExportAsync lets exceptions reach its caller. Before
 * either export, the connection's revision number is cleared, and it is restored afterwards. If
 * the revision-aware export reports an empty model, the model is exported again without revision
 * info, and FixRevisionAfterExportAsync can then rename the newest revision in the division
 * through caller-supplied delegates.
 */
using GarveNor.CodeContracts;
using GarveNor.Exceptions;
using GarveNor.IOC;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.BimPlus.Client.Models;
using ModelExchanger.BimPlus.Conversion.Contracts;
using ModelExchanger.Excel.Conversion.Contracts;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Services
{
    /// <summary>
    /// ICoreToBimPlusService
    /// </summary>
    /// <seealso cref="GarveNor.IOC.BootstrapperOrchestrator" />
    /// <seealso cref="DraneNia.Kernel.ModelExchangerExtension.Contracts.Services.ICoreToBimPlusService" />
    sealed class CoreToBimPlusService : ICoreToBimPlusService
    {
        /// <summary>
        /// Both proxies are resolved once, in the constructor, and are kept for the life of this
        /// service.
        /// </summary>
        private readonly IBimPlusExportService bimPlusExportService;
        private readonly IBimPlusExportWithRevisionService bimPlusExportServiceRevision;

        public CoreToBimPlusService(IProxyServiceBimPlus<IBimPlusExportService> bimPlusExportService, IProxyServiceBimPlus<IBimPlusExportWithRevisionService> bimPlusExportServiceRevision)
        {
            this.bimPlusExportService = Guard.IsNotNull(bimPlusExportService, nameof(bimPlusExportService)).GetServiceProxy();
            this.bimPlusExportServiceRevision = Guard.IsNotNull(bimPlusExportServiceRevision, nameof(bimPlusExportServiceRevision)).GetServiceProxy();
        }

        /// <summary>
        /// Returns without doing anything when the division id is null or empty, or when
        /// revisionInfo or either delegate is null. Both delegates receive CancellationToken.None,
        /// so this call can't be cancelled. Example: if the division has revisions numbered 3, 7
        /// and 5, revision 7 gets the new name and description.
        /// </summary>
        public async Task FixRevisionAfterExportAsync(Guid? divisionId,
                                                      RevisionInfo revisionInfo,
                                                      Func<Guid, System.Threading.CancellationToken, Task<BimPlusApiRevision[]>> getDivisionRevisionsFunc,
                                                      Func<Guid, string, string, System.Threading.CancellationToken?, Task> updateRevisionInfo)
        {
            var divId = divisionId ?? Guid.Empty;
            if (divId == Guid.Empty || revisionInfo == null || getDivisionRevisionsFunc == null || updateRevisionInfo == null)
                return;

            var token = System.Threading.CancellationToken.None;
            var divisionRevisions = await getDivisionRevisionsFunc(divId, token);

            // The last revision is the last exported by us (with above named parameters)
            var lastRevision = new System.Collections.Generic.List<BimPlusApiRevision>(divisionRevisions).OrderByDescending(revision => revision.RevisionNumber).FirstOrDefault();
            // No export was done
            if (lastRevision == null)
                return;

            // Just to make it readable (just one parameter call to BimPlus to update revision name and description):
            await updateRevisionInfo(lastRevision.Id, revisionInfo.Name, revisionInfo.Description, token);
        }

        public CoreToBimPlusConfiguration ConfigurationProperties { get; } = new CoreToBimPlusConfiguration();

        /// <summary>
        /// Runs the same export path with the duplicate-name check turned off.
        /// </summary>
        public Task<ExchangeResult> ExportToBimPlus(AnalysisModel model, BimPlusApiConnectionInfo bimPlusApiConnectionInfo, ExportSetting exportSetting, string startDirectory, System.Threading.CancellationToken cancellationToken)
        {
            return ExportToBimPlusCheckDuplicatedNames(model, bimPlusApiConnectionInfo, exportSetting, startDirectory, cancellationToken, false);
        }

        public async Task<ExchangeResult> ExportToBimPlusCheckDuplicatedNames(AnalysisModel model, BimPlusApiConnectionInfo bimPlusApiConnectionInfo, ExportSetting exportSetting, string startDirectory,
            System.Threading.CancellationToken cancellationToken, bool isCheckingDuplicatedNames)
        {
            if (isCheckingDuplicatedNames && model != null)
            {
                // Items are grouped by the short runtime type name plus Name, compared
                // case-sensitively, and items with a null Name are skipped. Example: two items of
                // one type both named "A" produce the line "<TypeName> 'A'".
                var duplicated = model.Where(item => item.Name != null).GroupBy(item => new { Type = item.GetType().Name, item.Name }).Where(group => group.Count() > 1)
                    .Select(group => $"{group.Key.Type} '{group.Key.Name}'").ToList();
                // Every duplicate group adds one line to the message, and the method returns
                // InvalidChange before anything is exported.
                if (duplicated.Any())
                    return new ExchangeResult { Status = AdmChangeStatus.InvalidChange, Message = string.Join(Environment.NewLine, duplicated) };
            }

            // The token is checked only here and isn't passed to the export. Cancellation throws
            // outside the try, so it is not turned into a result.
            cancellationToken.ThrowIfCancellationRequested();
            try
            {
                // No revision info is passed here, so the revision-aware export path is never used
                // from this method.
                return await ExportAsync(model, bimPlusApiConnectionInfo).ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                // This catch also handles guard failures on a null model or connection, which then
                // appear as Error results carrying the exception message.
                return new ExchangeResult { Status = AdmChangeStatus.Error, Message = exception.Message, Exception = exception };
            }
        }

        public async Task<ExchangeResult> ExportAsync(AnalysisModel model, BimPlusApiConnectionInfo bimPlusApiConnectionInfo,
            RevisionInfo revisionInfo = null)
        {
            var result = await ExportInternalTaskAsync(model, bimPlusApiConnectionInfo, revisionInfo);
            return result;
        }

        private async Task<ExchangeResult> ExportInternalTaskAsync(
            AnalysisModel model,
            BimPlusApiConnectionInfo bimPlusApiConnectionInfo,
            RevisionInfo revisionInfo)
        {
            Guard.IsNotNull(model, nameof(model));
            Guard.IsNotNull(bimPlusApiConnectionInfo, nameof(bimPlusApiConnectionInfo));

            // The finally block restores the saved value, so the caller's connection object ends
            // up unchanged whether the export succeeds or fails.
            var backUp = bimPlusApiConnectionInfo.RevisionNumber; // Preserve in any case.
            try
            {
                // The revision number is cleared for both branches below.
                FixRevisionNumber(bimPlusApiConnectionInfo);
                if (revisionInfo != null)
                {
                    await ExportWithRevisionInfoAsync(model, bimPlusApiConnectionInfo, revisionInfo);
                }
                else
                {
                    await this.bimPlusExportService.ExportAsync(model, bimPlusApiConnectionInfo).ConfigureAwait(false);
                }
            }
            finally
            {
                bimPlusApiConnectionInfo.RevisionNumber = backUp; // Restore the original value.
            }

            // Ok is returned whenever no exception escapes.
            return new ExchangeResult { Status = AdmChangeStatus.Ok };
        }

        /// <summary>
        /// Tries the revision-aware export first. Only a failure whose message contains the
        /// empty-model text, on a connection with a division id, leads to a second, plain export.
        /// </summary>
        private async Task ExportWithRevisionInfoAsync(AnalysisModel model, BimPlusApiConnectionInfo connection, RevisionInfo revisionInfo)
        {
            var isExportForEmptyModel = false;
            try
            {
                await this.bimPlusExportServiceRevision.ExportAsync(model, connection, revisionInfo).ConfigureAwait(false);
            }
            catch (ModelExchangerException e)
            {
                // Only a message containing "400 - empty model" triggers the retry, and only with a
                // division id. Any other ModelExchangerException goes on to the caller.
                isExportForEmptyModel = e.Message.Contains("400 - empty model");
                if (!isExportForEmptyModel || !connection.DivisionId.HasValue)
                    throw;
            }

            // When the first export succeeds, the flag stays false and the method returns here.
            // Only the empty-model case with a division id goes on to the re-export below.
            if (!isExportForEmptyModel || !connection.DivisionId.HasValue)
                return;

            // Export again but without updating the revision info, instead we will fix it after export (FixRevisionAfterExportAsync)...
            await this.bimPlusExportService.ExportAsync(model, connection).ConfigureAwait(false);
        }

        /// <summary>
        /// Sets the revision number to null; ExportInternalTaskAsync puts the original value back
        /// in its finally block.
        /// </summary>
        private void FixRevisionNumber(BimPlusApiConnectionInfo bimPlusApiConnectionInfo)
        {
            bimPlusApiConnectionInfo.RevisionNumber = null;
        }
    }
}
