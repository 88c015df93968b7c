/*
 * Converts an incoming model into a Nordevan model and reports the outcome in a result object
 * instead of throwing. The imported model passes through the model service's preparation step and
 * is marked Ok. It is then optionally accompanied by a JSON file of unsupported attributes and by
 * model modifications. Exceptions from any step are caught in Exchange and recorded as a Failure
 * with the exception attached, while a missing context or model yields a None result with no
 * model.
 */
using System;
using System.IO;
using Tortetra.Conversion.Contracts;
using ModelExchanger.Tortetra.DataAccess.Contracts.Property;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using DraneNia.JalvaVex.Conversion.Contracts.ModelExchange;
using DraneNia.JalvaVex.Conversion.Contracts.Modification;
using DraneNia.JalvaVex.Conversion.Contracts.NordevanModelUtils;
using DraneNia.JalvaVex.Conversion.Implementation.Ioc;
using DraneNia.JalvaVex.Conversion.Models.Modification;
using DraneNia.JalvaVex.Conversion.Models.ModelExchange;
using GarveNor.CodeContracts;


namespace DraneNia.JalvaVex.Conversion.Implementation.ModelExchange {
    /// <inheritdoc cref="IExchangeAdmToNordevan"/>
    internal class ExchangeAdmToNordevan : IExchangeAdmToNordevan, IJalvaVexService {
        private readonly INordevanImport nordevanImport;
        private readonly INordevanModelService nordevanModelService;
        private readonly INordevanUnSupportedAttributesService attributesService;
        private readonly INordevanModelModificator modificator;


        /// <inheritdoc />
        public ExchangeAdmToNordevan(IProxyServiceNordevan<INordevanImport> nordevanImport, IProxyServiceNordevan<INordevanUnSupportedAttributesService> attributesService, INordevanModelService nordevanModelService, INordevanModelModificator modificator) {
            this.modificator = Guard.IsNotNull(modificator, nameof(modificator));
            this.attributesService = Guard.IsNotNull(attributesService, nameof(attributesService)).GetServiceProxy();
            this.nordevanModelService = Guard.IsNotNull(nordevanModelService, nameof(nordevanModelService));
            this.nordevanImport = Guard.IsNotNull(nordevanImport, nameof(nordevanImport)).GetServiceProxy();
        }

        /// <inheritdoc />
        public ExchangeCoreToNordevanResult Exchange(ExchangeCoreToNordevanContext context) {
            var result = new ExchangeCoreToNordevanResult {Status = AdmChangeStatus.None};

            // A null context or null model returns the None result untouched, and no service is
            // called.
            if (context?.Model == null) {
                return result;
            }

            // On failure, whatever DoJob already stored stays in the result next to the Failure
            // status. For example, if preparation throws, result.Model still holds the raw
            // imported model.
            try {
                DoJob(result, context);
            } catch (Exception exception) {
                HandleError(result, exception);
            }

            return result;
        }


        #region Private
        /// <summary>
        /// Order matters: the model must be prepared and marked Ok before
        /// HandleUnsupported, which does nothing for any other status.
        /// </summary>
        private void DoJob(ExchangeCoreToNordevanResult result, ExchangeCoreToNordevanContext context)
        {
            result.Model = nordevanImport.Import(context.Model);
            result.Model = nordevanModelService.PrepareModelForImport(result.Model);
            result.Status = AdmChangeStatus.Ok;
            HandleUnsupported(result, context);

            // Modifications run on the prepared model, only after any unsupported-attributes file
            // has been written; the CSS transformation flag is copied from the context.
            if (context.IsModelModificationsOn) {
                result.Modification = modificator.HandleImport(new NordevanModelModificatorImportContext(result.Model) {
                    IsCssTransformationOn = context.IsCssTransformationOn
                });
            }
        }

        private void HandleError(ExchangeCoreToNordevanResult result, Exception exception) {
            result.Exception = exception;
            result.Status = AdmChangeStatus.Failure;
        }

        private void HandleUnsupported(ExchangeCoreToNordevanResult result, ExchangeCoreToNordevanContext context) {
            // Skips when the result is null, the status is not Ok, or the path is null, empty or
            // whitespace.
            if (result == null || result.Status != AdmChangeStatus.Ok || string.IsNullOrWhiteSpace(context?.NotSupportedJsonFileFullPath)) {
                return;
            }

            var fileInfo = new FileInfo(context.NotSupportedJsonFileFullPath);

            // A path whose folder does not exist is skipped rather than created, so the exchange
            // can still end Ok without writing the file.
            if (!Directory.Exists(fileInfo.DirectoryName)) {
                return;
            }

            attributesService.WriteNotSupportedJson(fileInfo.FullName, result.Model);
        }
        #endregion
    }
}
