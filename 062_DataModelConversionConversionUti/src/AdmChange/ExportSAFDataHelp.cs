/*
 * Turns the result of a Nordevan-to-Core conversion into an ADM json file, and explains the
 * failure when any stage went wrong. CreateJsonFromNordevanToCore stores PrepareInfo's verdict on
 * the result and stops unless it is OK. Otherwise it writes the Core model through the json
 * service from the conversion integration singleton. PrepareInfo checks, in order, the earlier
 * export result, the conversion status, the model's presence and the model's validation. It fills
 * in excluded elements, exchange information and the model summary only when every check passes.
 * GetExceptionMsg turns an exception into text, preferring its Help or VALIDATION data entries.
 */
using System;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.JalvaVex.Conversion.Contracts.Integration;
using DraneNia.JalvaVex.Conversion.Integration.Tortetra;
using DraneNia.JalvaVex.Conversion.Models.ModelExchange;
using DraneNia.JalvaVex.Conversion.Models.NordevanData;
using DataModelConversion.ConversionUtils.Extensions;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    public class ExportSAFDataHelp
    {
        /// <summary>
        /// A null result returns false with nothing changed. Otherwise Info is always replaced, so
        /// a caller that gets false reads the reason from nordevanCoreResult.Info.Message.
        /// </summary>
        public static bool CreateJsonFromNordevanToCore(ExchangeNordevanToCoreResult nordevanCoreResult, string admFullPath)
        {
            if (nordevanCoreResult == null)
            {
                return false;
            }
            nordevanCoreResult.Info = PrepareInfo(nordevanCoreResult);
             if (!nordevanCoreResult.Info.IsOk)
             {
                 return false;
             }

             IJalvaVexConversionIntegrationService service = JalvaVexConversionIntegrationService.Instance();
             ICoreToJsonFileService exporter = service.GetCoreToJsonFileService();
            var result = exporter.WriteJson(nordevanCoreResult.Model, admFullPath);
             // A failed write replaces the message with a fixed line plus the exception text, if
             // any.
             if (result.Status != AdmChangeStatus.Ok)
             {
                 nordevanCoreResult.Info.Message = "Error saving ADM json model !";
                 nordevanCoreResult.Info.Message += Environment.NewLine;
                 nordevanCoreResult.Info.Message += result.Exception?.Message;
                 return false;
             }
             return true;
        }
        /// <summary>
        /// The message starts as "Not done", and IsOk is set to true only in the last branch, after
        /// every check has passed.
        /// </summary>
        public static ExchangeNordevanToCoreInfo PrepareInfo(ExchangeNordevanToCoreResult nordevanCoreResult)
        {
            ExchangeNordevanToCoreInfo info = new ExchangeNordevanToCoreInfo();
            info.Message = "Not done";
            // Any NordevanExchange that is not an AdmModelExportResult, including null, is treated
            // as a failed first stage.
            AdmModelExportResult tortetraResult = nordevanCoreResult.NordevanExchange as AdmModelExportResult;
            if (tortetraResult == null || tortetraResult.Status != AdmChangeStatus.Ok)
            {
                info.Message = "Error during conversion Jalvavex -> NORDEVAN C# model !";
                info.Message += Environment.NewLine;
                // The export result's exception is preferred, with the outer result's exception as
                // the fallback.
                var exception = tortetraResult?.Exception ?? nordevanCoreResult.Exception;
                info.Message += GetExceptionMsg(exception);
                return info;
            }   
            if (nordevanCoreResult.Status != AdmChangeStatus.Ok)
            {
                info.Message = "Error during conversion NORDEVAN C# -> ADM Core C# model !";
                info.Message += Environment.NewLine;
                info.Message += GetExceptionMsg(nordevanCoreResult.Exception);
                
                return info;
            }
            if (nordevanCoreResult.Model == null)
            {
                info.Message = "ADM Core C# model is null !";
                info.Message += Environment.NewLine;
                info.Message += GetExceptionMsg(nordevanCoreResult.Exception);
                
                return info;
            }
            if (!nordevanCoreResult.Model.IsModelValid())
            {
                info.Message = "ADM Core C# model is invalid !";
                info.Message += Environment.NewLine;
                // The model's own validation messages explain the failure instead of an exception.
                info.Message += nordevanCoreResult.Model.GetValidationMessages();
                return info;
            }

             if (nordevanCoreResult.Status == AdmChangeStatus.Ok)
             {
                 // tortetraResult is non-null here because of the first check.
                 info.Excluded = tortetraResult.Mapping.ExcludedElements();
                 info.ExchangeInformation = tortetraResult.Mapping.ExchangeInformation.GetInformations();
                 info.ModelInfo = tortetraResult.Mapping.Model.GetNordevanModelInfo();
                 info.Message = "OK";
                 info.IsOk = true;
             }

            return info;
        }

        /// <summary>
        /// Null gives an empty string. An InvalidOperationException whose Data has "Help", as
        /// ElementChecker sets, returns "INVALID OPERATION " plus that text. Failing that, a
        /// "VALIDATION" entry returns "VALIDATION " plus its text. Anything else returns the plain
        /// message. A data value that is not a string is appended as empty.
        /// </summary>
        public static string GetExceptionMsg(Exception exception)
        {
            string msg = string.Empty;
            if (exception == null)
            {
                return msg;
            }
            msg = exception.Message ?? exception.ToString();
            if (!(exception is InvalidOperationException ex))
            {
                return msg;
            }
            if (ex.Data.Contains("Help"))
            {
                msg = "INVALID OPERATION ";
                msg += Environment.NewLine;
                msg += ex.Data["Help"] as string;
                return msg;
            }
            if (ex.Data.Contains("VALIDATION"))
            {
                msg = "VALIDATION ";
                msg += Environment.NewLine;
                msg += ex.Data["VALIDATION"] as string;
                return msg;
            }
            return msg;
        }
    }
}
