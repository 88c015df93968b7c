/*
 * Exports a Nordevan model through the export service and reports the outcome in a result object.
 * Before export, any saved unsupported-attributes JSON is read back into the Nordevan model, and
 * the modificator's export handling runs on it. The export then applies the context's coordinate
 * system and area and length calculation flags. The exported model is validated, and an invalid
 * model or any exception yields a Failure result with an exception attached.
 */
using System;
using System.IO;
using ModelExchanger.Tortetra.Conversion.Contracts;
using ModelExchanger.Tortetra.DataAccess.Contracts.Property;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using DraneNia.JalvaVex.Conversion.Contracts.ModelExchange;
using DraneNia.JalvaVex.Conversion.Contracts.Modification;
using DraneNia.JalvaVex.Conversion.Implementation.Ioc;
using DraneNia.JalvaVex.Conversion.Models.ModelExchange;
using GarveNor.CodeContracts;


namespace DraneNia.JalvaVex.Conversion.Implementation.ModelExchange {
    /// <inheritdoc cref="IExchangeNordevanToAdm"/>
    internal class ExchangeNordevanToAdm : IExchangeNordevanToAdm, IJalvaVexService {
        private readonly INordevanExport nordevanExport;
        private readonly INordevanUnSupportedAttributesService attributesService;
        private readonly INordevanModelModificator modificator;


        /// <inheritdoc />
        public ExchangeNordevanToAdm(
            INordevanModelModificator modificator,
            IProxyServiceNordevan<INordevanExport> nordevanExport, 
            IProxyServiceNordevan<INordevanUnSupportedAttributesService> attributesService) {
            this.modificator = Guard.IsNotNull(modificator, nameof(modificator));
            this.nordevanExport = Guard.IsNotNull(nordevanExport, nameof(nordevanExport)).GetServiceProxy();
            this.attributesService = Guard.IsNotNull(attributesService, nameof(attributesService)).GetServiceProxy();
        }


        /// <inheritdoc />
        public ExchangeNordevanToCoreResult Exchange(ExchangeNordevanToCoreContext context) {
            var result = new ExchangeNordevanToCoreResult { Status = AdmChangeStatus.None };

            if (context?.Model == null) {
                return result;
            }

            try {
                // Attributes are read back first, so the modificator and the export both work on
                // the restored model; an exception in any of these three steps is caught below.
                HandleUnsupported(context);
                modificator.HandleExport(context.Model);
                DoJob(context, result);
            } catch (Exception exception) {
                HandleError(result, exception);
            }

            return result;
        }


        #region Private

        private void HandleError(ExchangeNordevanToCoreResult result, Exception exception) {
            result.Exception = exception;
            result.Status = AdmChangeStatus.Failure;
        }

        private void DoJob(ExchangeNordevanToCoreContext context, ExchangeNordevanToCoreResult result) {
            result.Model = nordevanExport.Export(context.Model, new NordevanExportConfiguration {
                LocalCoordinateSystem = context.LocalCoordinateSystem,
                IsAreaCalculationUse = context.IsAreaCalculationOn,
                IsLengthCalculationUse = context.IsLengthCalculationOn
            });

            var hasValidate = result.Model.IsModelValid();

            // A failed validation is reported without throwing: the messages become the exception
            // text and are also stored under the VALIDATION key of its Data. The invalid model
            // stays in result.Model.
            if (!hasValidate) {
                result.Status = AdmChangeStatus.Failure;
                var mess = result.Model.GetValidationMessages();
                result.Exception = new InvalidOperationException(mess);
                result.Exception.Data["VALIDATION"] = mess;

                return;
            }

            // Ok is set only after validation passes, so an exception during export leaves Failure
            // from HandleError.
            result.Status = AdmChangeStatus.Ok;
        }

        private void HandleUnsupported(ExchangeNordevanToCoreContext context)
        {
            // With no path given, nothing is read and the export proceeds on the model as it is.
            if (string.IsNullOrWhiteSpace(context?.NotSupportedJsonFileFullPath)) {
                return;
            }

            var fileInfo = new FileInfo(context.NotSupportedJsonFileFullPath);

            // Unlike the import direction, which checks only the folder, this step needs the file
            // itself to exist; a missing file just skips reading.
            if (!File.Exists(fileInfo.FullName)) {
                return;
            }

            attributesService.ReadNotSupportedJson(fileInfo.FullName, context.Model);
        }
        #endregion
    }
}
