/*
 * Reads an Excel file into an analysis model and returns the import result along with a status.
 * The resolve delegate always returns null, so the holder's worker methods aren't used. Instead,
 * each read recreates the Excel scope and takes its reader from that new scope.
 */
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.Excel.Conversion.Contracts;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using System.IO;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Services
{
    sealed class ExcelToCoreFileService : ModelExchangerServiceHolder<IExcelReader>, IExcelToCoreFileService
    {
        public ExcelToCoreFileService(IModelExchangerService modelExchangerService) : base(modelExchangerService, o => null)
        {
        }

        public ExchangeCoreResult ReadExcel(string fileName)
        {
            var result = new ExchangeCoreResult { Status = AdmChangeStatus.Failure };
            // A missing file returns Failure with no exception attached.
            if (string.IsNullOrWhiteSpace(fileName) || !File.Exists(fileName))
            {
                return result;
            }

            ExecuteInTryCatch(() => ReadFile(fileName, result, modelExchangerService.GetExcelRecreatedScope().GetService<IExcelReader>()), result);
            return result;
        }

        void ReadFile(string fileName, ExchangeCoreResult result, IExcelReader worker)
        {
            var inputFile = new FileInfo(fileName);
            using (var fileStream = inputFile.Open(FileMode.Open, FileAccess.Read, FileShare.None))
            {
                // The import checks and corrects the model and treats surface edge indexes as
                // zero-based.
                var importControl = new ExcelImportControl
                {
                    Validity = ModelExchanger.AnalysisDataModel.Enums.AnalysisModelImportValidity.CheckAndCorrect,
                    AreRelConnectsSurfaceEdgeEdgeIndexesZeroBased = true,
                };
                result.ImportResult = worker.Read(fileStream, importControl);
                // Ok only when Errors is non-null and empty. A null list compares as not equal to
                // 0 and gives Warning, and a list with two errors also gives Warning.
                result.Status = result.ImportResult.Errors?.Count == 0 ? AdmChangeStatus.Ok : AdmChangeStatus.Warning;
            }
        }
    }
}
