/*
 * Converts models between the Nordevan form and the analysis data model through
 * ModelExchangerUtilsManaged. Only the Nordevan-to-core direction also prepares information for
 * the user and records a failure in the returned result.
 */
using DataModelConversion;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.SafExchange;
using DraneNia.JalvaVex.Conversion.Models.ModelExchange;
using ModelExchanger.AnalysisDataModel.Models;

namespace ModelExchangerService
{
    public unsafe partial class ModelExchangerService
    {
        /// <summary>
        /// The analysis model of an exported Nordevan model, with what its user is told.
        /// </summary>
        private ExchangeNordevanToCoreResult ExchangeNordevanToCoreInternal(ulong dataServer, AdmModelExportResult nordevanResult, bool isNotSupportedKept)
        {
            var result = ModelExchangerUtilsManaged.NordevanToAdm(nordevanResult, null);
            // The information is built before the status check, so the result carries it even when
            // the conversion failed.
            result.Info = ExportSAFDataHelp.PrepareInfo(result);
            // When ShowError returns false for this exception and status, the result gets an error
            // message under the same label.
            if (!ShowError(result.Exception, "NORDEVAN -> ADM core", result.Status == DraneNia.Kernel.ModelExchangerExtension.Models.Exchange.AdmChangeStatus.Ok))
            {
                SetCoreResultErrorMessage(result, result.Exception, "NORDEVAN -> ADM core");
            }

            return result;
        }

        /// <summary>
        /// The Nordevan model of an analysis model.
        /// </summary>
        public ExchangeCoreToNordevanResult GetNordevanModelFromCore(ulong dataServer, AnalysisModel model)
        {
            // Unlike the import, nothing here prepares information or checks for errors.
            return ModelExchangerUtilsManaged.AdmToNordevan(model, null);
        }
    }
}
