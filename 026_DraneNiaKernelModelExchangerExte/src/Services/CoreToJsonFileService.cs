/*
 * Exports an analysis model to a JSON file and returns its status in an ExchangeResult. The
 * constructor passes the GetServiceJson overload that takes a flag as the resolve delegate, so a
 * true flag creates a new JSON scope. Each write resolves a fresh exporter, writes, sets Ok, and
 * validates the model after the stream is closed; any exception becomes a Warning.
 */
using System.IO;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.Json.Conversion.Contracts;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Services
{
    /// <summary>
    /// ICoreToJsonFileService
    /// </summary>
    /// <seealso cref="GarveNor.IOC.BootstrapperOrchestrator" />
    /// <seealso cref="DraneNia.Kernel.ModelExchangerExtension.Contracts.Services.ICoreToJsonFileService" />
    sealed class CoreToJsonFileService : ModelExchangerServiceHolder<IJsonExportService>, ICoreToJsonFileService
    {
        public CoreToJsonFileService(IModelExchangerService modelExchangerService) : base(modelExchangerService, modelExchangerService.GetServiceJson<IJsonExportService>)
        {
        }

        public ExchangeResult WriteJson(AnalysisModel source, string destinationPath)
        {
            var result = new ExchangeResult { Status = AdmChangeStatus.Failure };
            // Unlike the Excel writer, this doesn't create a missing directory; opening the file
            // then throws and the result becomes a Warning.
            if (string.IsNullOrWhiteSpace(destinationPath) ||
                string.IsNullOrWhiteSpace(Path.GetFileNameWithoutExtension(destinationPath)) ||
                source == null)
            {
                return result;
            }

            ExecuteInTryCatch(() => WriteFile(destinationPath, result, source), result);

            return result;
        }

        void WriteFile(string destinationPath, ExchangeResult result, AnalysisModel source)
        {
            var destinationFile = new FileInfo(destinationPath);
            using (var fileStream = destinationFile.Open(FileMode.Create, FileAccess.Write, FileShare.None))
            {
                // GetRecreatedWorkerProxy passes true, so each export runs in a newly created JSON
                // scope.
                GetRecreatedWorkerProxy().Export(source, fileStream);
                result.Status = AdmChangeStatus.Ok;
            }

            // Validation runs after the file is closed, so a validation exception gives a Warning
            // even though the file was fully written.
            GetAdmModelServiceProxy().ValidateModel(source);
        }
    }
}
