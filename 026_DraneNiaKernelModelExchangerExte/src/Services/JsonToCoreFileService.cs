/*
 * Reads a JSON file into an analysis model, using the same Failure, Ok and Warning pattern as the
 * other file services. Each read resolves a new importer in a recreated JSON scope and wraps the
 * imported model in an ImportResult with an empty validation list.
 */
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.Json.Conversion.Contracts;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using System.IO;
using System.Linq;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Services
{
    sealed class JsonToCoreFileService : ModelExchangerServiceHolder<IJsonImportService>, IJsonToCoreFileService
    {
        public JsonToCoreFileService(IModelExchangerService modelExchangerService) : base(modelExchangerService, modelExchangerService.GetServiceJson<IJsonImportService>)
        {
        }

        public ExchangeCoreResult ReadJson(string fileName)
        {
            var result = new ExchangeCoreResult { Status = AdmChangeStatus.Failure };
            // A blank name or a missing file returns Failure with no exception.
            if (string.IsNullOrWhiteSpace(fileName) || !File.Exists(fileName))
            {
                return result;
            }

            ExecuteInTryCatch(() => ReadFile(fileName, result), result);
            return result;
        }

        void ReadFile(string fileName, ExchangeCoreResult result)
        {
            var inputFile = new FileInfo(fileName);
            // FileShare.None makes the open fail if the file is already open elsewhere;
            // ExecuteInTryCatch then records a Warning.
            using (var fileStream = inputFile.Open(FileMode.Open, FileAccess.Read, FileShare.None))
            {
                // JSON import reports no validation results, so the status is always Ok if
                // Import returns.
                result.ImportResult = new ImportResult(GetRecreatedWorkerProxy().Import(fileStream), Enumerable.Empty<GarveNor.FluentValidation.ValidationResult>().ToList());
                result.Status = AdmChangeStatus.Ok;
            }
        }
    }
}
