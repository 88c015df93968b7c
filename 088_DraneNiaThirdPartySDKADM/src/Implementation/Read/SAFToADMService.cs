/*
 * Opens a SAF workbook through the file service and converts it into an analysis model with the
 * Excel reader. If the reader raises a ModelExchangerException, it logs the error and returns
 * null.
 */
using GarveNor.CodeContracts;
using GarveNor.Events;
using GarveNor.Exceptions;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.Excel.Conversion.Contracts;
using DraneNia.ThirdParty.SDK.ADM.Interfaces;
using DraneNia.ThirdParty.SDK.Services.Utils;
using System;
using System.IO;

namespace DraneNia.ThirdParty.SDK.ADM.Implementation.Read
{
    internal sealed class SAFToADMService : ISAFToADMService
    {
        private readonly IExcelReader excelImportService;
        private readonly IEventService eventService;
        private readonly IFileService fileService;

        internal SAFToADMService(IExcelReader excelImportService, IEventService eventService, IFileService fileService)
        {
            this.excelImportService = Guard.IsNotNull(excelImportService, nameof(excelImportService));
            this.eventService = Guard.IsNotNull(eventService, nameof(eventService));
            this.fileService = Guard.IsNotNull(fileService, nameof(fileService));
        }

        /// <summary>
        /// Exceptions other than ModelExchangerException propagate to the caller.
        /// </summary>
        AnalysisModel ISAFToADMService.ReadSafFile(FileInfo safFile)
        {
            this.eventService.Publish(LogEvent.Trace());
            try
            {
                // The using block disposes the stream whether the read returns or throws.
                using (var stream = this.fileService.OpenRead(safFile.FullName))
                {
                    // Sets AreRelConnectsSurfaceEdgeEdgeIndexesZeroBased to true for this import,
                    // while every other import option keeps its constructor default.
                    var settings = new ExcelImportControl
                    {
                        AreRelConnectsSurfaceEdgeEdgeIndexesZeroBased = true
                    };
                    var result = this.excelImportService.Read(stream, settings);
                    return result.Model;
                }
            }
            catch(ModelExchangerException exception)
            {
                // The selector logs the inner exception's message when there is one, giving "An
                // error occurred while converting SAF to ADM: <inner message>", and otherwise the
                // exception's own message.
                this.HandleException("An error occurred while converting SAF to ADM", exception, modelExchangerException => modelExchangerException?.InnerException?.Message ?? modelExchangerException.Message);
            }
            return null;
        }

        /// <summary>
        /// Publishes the error text at error level and the stack trace at debug level. A null
        /// selector, or a selector that returns null, falls back to exception.Message.
        /// </summary>
        private void HandleException<TException>(string errorMessage, TException exception, Func<TException, string> exceptionMessageToUse = null)
            where TException : Exception
        {
            var exceptionMessage = exceptionMessageToUse != null ? exceptionMessageToUse(exception) : null;
            exceptionMessage = exceptionMessage ?? exception.Message;

            this.eventService.Publish(LogEvent.Error($"{errorMessage}: {exceptionMessage}"));
            this.eventService.Publish(LogEvent.Debug("Exception stacktrace:\r\n" + exception.StackTrace));
        }
    }
}
