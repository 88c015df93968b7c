/*
 * Writes an analysis model to an Excel file, optionally in a given format version, and reports the
 * outcome in an ExchangeResult instead of throwing. Both public methods start with Failure and
 * return at once on bad input. Otherwise they run WriteFile inside ExecuteInTryCatch, where any
 * exception becomes a Warning. Before each write, WriteFile makes sure the target directory exists
 * and recreates the shared Excel scope, so every file gets a newly resolved writer.
 */
using System;
using System.IO;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.Excel.Conversion.Contracts;
using ModelExchanger.Tools.Excel;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Services
{
    /// <summary>
    /// ICoreToExcelFileService
    /// </summary>
    /// <seealso cref="GarveNor.IOC.BootstrapperOrchestrator" />
    /// <seealso cref="DraneNia.Kernel.ModelExchangerExtension.Contracts.Services.ICoreToExcelFileService" />
    sealed class CoreToExcelFileService : ModelExchangerServiceHolder<IExcelWriter>, ICoreToExcelFileService
    {
        /// <summary>
        /// The resolve delegate ignores its new-scope flag and always resolves from the current
        /// Excel scope.
        /// </summary>
        public CoreToExcelFileService(IModelExchangerService modelExchangerService) : base(modelExchangerService, shouldCreateNewScope => modelExchangerService.GetServiceExcel<IExcelWriter>())
        {
        }

        public ExchangeResult WriteExcel(
            AnalysisModel source,
            string destinationPath)
        {
            var result = new ExchangeResult { Status = AdmChangeStatus.Failure };
            // GetWorkerProxy resolves and caches a writer, but here it only serves as an
            // availability check; the writer that does the work is resolved again in WriteFile.
            if (GetWorkerProxy() == null ||
                string.IsNullOrWhiteSpace(destinationPath) ||
                string.IsNullOrWhiteSpace(Path.GetFileNameWithoutExtension(destinationPath)) ||
                source == null)
            {
                return result;
            }

            ExecuteInTryCatch(() => WriteFile(destinationPath, result, source, null), result);

            return result;
        }

        /// <summary>
        /// Same checks and flow as WriteExcel, except that the writer is given targetVersion.
        /// </summary>
        public ExchangeResult WriteExcelInVersion(AnalysisModel source, string destinationPath, Version targetVersion)
        {
            var result = new ExchangeResult { Status = AdmChangeStatus.Failure };
            if (GetWorkerProxy() == null ||
                string.IsNullOrWhiteSpace(destinationPath) ||
                string.IsNullOrWhiteSpace(Path.GetFileNameWithoutExtension(destinationPath)) ||
                source == null)
            {
                return result;
            }

            ExecuteInTryCatch(() => WriteFile(destinationPath, result, source, targetVersion), result);

            return result;
        }

        /// <summary>
        /// Status is set to Ok only after the writer finishes. Validation runs after the
        /// stream is closed, so a validation exception turns the status into Warning even though
        /// the file was written.
        /// </summary>
        void WriteFile(string destinationPath, ExchangeResult result, AnalysisModel source, Version targetVersion)
        {
            var destinationFile = CreateEmptyExcelFile(destinationPath);
            // FileMode.Create truncates an existing file, and FileShare.None makes the open fail
            // if another handle holds the file; that failure ends up as a Warning.
            using (var fileStream = destinationFile.Open(FileMode.Create, FileAccess.Write, FileShare.None))
            {
                // Create new instance of excel writer because one instance can write only one file per Act_lib instance.
                modelExchangerService.GetExcelRecreatedScope();
                var excelWriter = modelExchangerService.GetServiceExcel<IExcelWriter>();
                if (targetVersion == null)
                    excelWriter.Write(fileStream, source);
                else
                    excelWriter.Write(fileStream, source, targetVersion);

                result.Status = AdmChangeStatus.Ok;
            }

            GetAdmModelServiceProxy().ValidateModel(source);
        }

        /// <summary>
        /// Doesn't create the file itself. It only creates a missing parent directory; the file is
        /// created when it is opened with FileMode.Create.
        /// </summary>
        private FileInfo CreateEmptyExcelFile(string destinationPath)
        {
            var destinationFile = new FileInfo(destinationPath);
            var directory = Path.GetDirectoryName(destinationPath);
            // A bare file name has an empty directory part, so nothing is created and the file is
            // written relative to the current directory.
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            return destinationFile;
        }
    }
}
