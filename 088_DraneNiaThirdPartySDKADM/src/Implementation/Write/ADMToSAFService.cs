/*
 * Serialises an analysis model into a new .xlsx SAF file in a given folder: the file service
 * creates the stream and the Excel writer fills it. On a conversion error the error is logged, the
 * partial file is removed and null is returned in place of the file.
 */
using GarveNor.CodeContracts;
using GarveNor.Events;
using GarveNor.Exceptions;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.Excel.Conversion.Contracts;
using System;
using System.IO;
using DraneNia.ThirdParty.SDK.ADM.Interfaces;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.SDK.ADM.Implementation.Write
{
    internal sealed class ADMToSAFService : IADMToSAFService
    {
        private readonly IExcelWriter excelExportService;
        private readonly IEventService eventService;
        private readonly IFileService fileService;

        internal ADMToSAFService(IExcelWriter excelExportService, IEventService eventService, IFileService fileService)
        {
            this.excelExportService = Guard.IsNotNull(excelExportService, nameof(excelExportService));
            this.eventService = Guard.IsNotNull(eventService, nameof(eventService));
            this.fileService = Guard.IsNotNull(fileService, nameof(fileService));
        }

        FileInfo IADMToSAFService.WriteSafFile(AnalysisModel model, string tempFolder)
        {
            eventService.Publish(LogEvent.Trace());

            // A fresh GUID name keeps repeated exports into the same temp folder from overwriting
            // each other.
            string fileName = $"{Guid.NewGuid()}.xlsx";
            string tempFileName = Path.Combine(tempFolder, fileName);

            var safFile = new FileInfo(tempFileName);

            eventService.Publish(LogEvent.Debug($"Exporting ADM to SAF file: {safFile.FullName}"));
            // Only ModelExchangerException is caught. Other exceptions from Create or Write
            // propagate and leave any created file in place.
            try
            {
                // The using block closes the stream before the file is returned or deleted.
                using (Stream stream = fileService.Create(safFile.FullName))
                {
                    excelExportService.Write(stream, model);
                }
            }
            catch (ModelExchangerException exception)
            {
                // Prefers the inner exception's message and falls back to the exception's own
                // message when there is no inner exception.
                HandleException($"An error occurred while converting ADM to SAF", exception, modelExchangerException => modelExchangerException?.InnerException?.Message ?? modelExchangerException.Message);
                fileService.Delete(safFile.FullName);
                return null;
            }

            return safFile;
        }

        private void HandleException<TException>(string errorMessage, TException exception, Func<TException, string> exceptionMessageToUse = null) where TException : Exception
        {
            string errorDetail = exceptionMessageToUse?.Invoke(exception) ?? exception.Message;
            string message = $"{errorMessage}: {errorDetail}";
            eventService.Publish(LogEvent.Error(message));
            eventService.Publish(LogEvent.Debug($"Exception stacktrace:\r\n{exception.StackTrace}"));
        }
    }
}
