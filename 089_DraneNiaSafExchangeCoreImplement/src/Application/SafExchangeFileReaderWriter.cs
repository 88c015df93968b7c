/*
 * Reads and writes the SAF exchange tool's files: the user input, output and shared data as JSON,
 * the mapping rules, the ADM JSON model and the SAF file. Paths and state come from the store
 * service. Reads fill its Context.UserSetting, ApplicationShared, MappingRulesStorage and
 * Exchange, and writes take their data from those same members. JSON input, output and shared-data
 * access goes through the condition worker with IOException as its exception type.
 * CreateSafFromOutputModelFile works from storeService.Exchange, which ReadAdmJsonOutputModelFile
 * sets.
 */
using System;
using System.IO;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Files;
using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.MappingRules;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using DraneNia.SafExchange.Core.Implementation.AppInOut;
using GarveNor.CodeContracts;

namespace DraneNia.SafExchange.Core.Implementation.Application
{
    /// <inheritdoc />
    internal sealed class SafExchangeFileReaderWriter : ISafExchangeFileReaderWriter
    {
        /// <summary>
        /// Dependencies are fixed at construction. Every field except storeService holds the proxy
        /// that the matching IIocAdapter's GetServiceProxy returned.
        /// </summary>
        private readonly IApplicationStoreService storeService;
        private readonly IEasyJsonMaker<SafExchangeInputJsonCore> jsonMakerIn;
        private readonly IEasyJsonMaker<SafExchangeOutputJsonCore> jsonMakerOut;
        private readonly IEasyJsonMaker<SafExchangeApplicationSharedJson> jsonMakerShared;
        private readonly IUntilConditionWorker conditionWorker;
        private readonly IFileInfoService fileInfoService;
        private readonly IMappingRulesStorageService mappingRulesStorage;
        private readonly IJsonToCoreFileService jsonToCoreFileService;
        private readonly ICoreToExcelFileService coreToExcelFileService;

        /// <summary>
        /// Each argument goes through Guard.IsNotNull, and the value it returns is what gets stored
        /// or asked for its proxy.
        /// </summary>
        public SafExchangeFileReaderWriter(IApplicationStoreService storeService,
            IIocAdapter<IEasyJsonMaker<SafExchangeInputJsonCore>> jsonMakerIn,
            IIocAdapter<IEasyJsonMaker<SafExchangeOutputJsonCore>> jsonMakerOut,
            IIocAdapter<IEasyJsonMaker<SafExchangeApplicationSharedJson>> jsonMakerShared,
            IIocAdapter<IUntilConditionWorker> conditionWorker,
            IIocAdapter<IFileInfoService> fileInfoService,
            IIocAdapter<IMappingRulesStorageService> mappingRulesStorage,
            IIocAdapter<IJsonToCoreFileService> jsonToCoreFileService,
            IIocAdapter<ICoreToExcelFileService> coreToExcelFileService)
        {
            this.storeService = Guard.IsNotNull(storeService, nameof(storeService));
            this.jsonMakerIn = Guard.IsNotNull(jsonMakerIn, nameof(jsonMakerIn)).GetServiceProxy();
            this.jsonMakerOut = Guard.IsNotNull(jsonMakerOut, nameof(jsonMakerOut)).GetServiceProxy();
            this.jsonMakerShared = Guard.IsNotNull(jsonMakerShared, nameof(jsonMakerShared)).GetServiceProxy();
            this.conditionWorker = Guard.IsNotNull(conditionWorker, nameof(conditionWorker)).GetServiceProxy();
            this.fileInfoService = Guard.IsNotNull(fileInfoService, nameof(fileInfoService)).GetServiceProxy();
            this.mappingRulesStorage = Guard.IsNotNull(mappingRulesStorage, nameof(mappingRulesStorage)).GetServiceProxy();
            this.jsonToCoreFileService = Guard.IsNotNull(jsonToCoreFileService, nameof(jsonToCoreFileService)).GetServiceProxy();
            this.coreToExcelFileService = Guard.IsNotNull(coreToExcelFileService, nameof(coreToExcelFileService)).GetServiceProxy();
        }

        public bool IsFileLocked(string fileFullPath) => fileInfoService.IsFileLocked(fileFullPath);

        /// <summary>
        /// The input file replaces the settings of the context; a missing file leaves them as they are.
        /// </summary>
        public void ReadApplicationInput()
        {
            var path = storeService.ApplicationInputFilePath();
            if (!File.Exists(path)) return;
            // The read is handed to the condition worker together with a non-null check on its
            // result. If the worker still returns null, the current settings are kept rather than
            // cleared.
            var input = conditionWorker.DoUntil<SafExchangeInputJsonCore, IOException>(() => jsonMakerIn.ReadJson(path), data => data != null, UntilConditionWorkerData.ReadData());
            if (input != null) storeService.Context.UserSetting = input;
        }

        public void WriteApplicationInput()
        {
            var path = storeService.ApplicationInputFilePath();
            // A blank or null path skips the write without notice. ReadApplicationInput needs no
            // such check, because File.Exists returns false for such a path.
            if (string.IsNullOrWhiteSpace(path)) return;
            conditionWorker.DoUntilNoException<IOException>(() => jsonMakerIn.WriteJson(path, storeService.Context.UserSetting), UntilConditionWorkerData.WriteData());
        }

        public void WriteApplicationOutputFile(SafExchangeOutputJsonCore data)
        {
            // The output is written only when the working directory exists; no directory is
            // created here. The output path is asked for inside the lambda, so it is resolved when
            // the write runs.
            if (!Directory.Exists(storeService.WorkingDirectory)) return;
            conditionWorker.DoUntilNoException<IOException>(() => jsonMakerOut.WriteJson(storeService.ApplicationOutputFilePath(), data), UntilConditionWorkerData.WriteData());
        }

        public void ReadApplicationSharedDataFile()
        {
            var path = storeService.ApplicationSharedDataFilePath();
            if (!File.Exists(path)) return;
            // The worker's result is converted and replaces ApplicationShared. A missing file
            // keeps the old shared data.
            storeService.ApplicationShared = SafExchangeApplicationSharedDataService.Convert(
                conditionWorker.DoUntil<SafExchangeApplicationSharedJson, IOException>(() => jsonMakerShared.ReadJson(path), data => data != null, UntilConditionWorkerData.ReadData()));
        }

        public void WriteApplicationSharedDataFile()
        {
            conditionWorker.DoUntilNoException<IOException>(() => jsonMakerShared.WriteJson(storeService.ApplicationSharedDataFilePath(), SafExchangeApplicationSharedDataService.Convert(storeService.ApplicationShared)),
                UntilConditionWorkerData.WriteData());
        }

        /// <summary>
        /// No rules file yet means no rules.
        /// </summary>
        public void ReadMappingRulesJson()
        {
            var path = storeService.MappingRulesFilePath();
            if (File.Exists(path)) storeService.MappingRulesStorage = mappingRulesStorage.ReadJsonRules(path);
        }

        public void WriteMappingRulesJson() => mappingRulesStorage.WriteJsonRules(storeService.MappingRulesStorage, storeService.MappingRulesFilePath());

        /// <summary>
        /// The Excel rules are read into the storage object that is passed in.
        /// storeService.MappingRulesStorage itself is not reassigned here.
        /// </summary>
        public void ReadExcelCrossSectionRules(string fileFullPath) => mappingRulesStorage.ReadExcelCrossSectionRules(storeService.MappingRulesStorage, fileFullPath);

        public void WriteExcelCrossSectionRules(string fileFullPath) => mappingRulesStorage.WriteExcelCrossSectionRules(storeService.MappingRulesStorage, fileFullPath);

        public ExchangeCoreResult ReadAdmJsonOutputModelFile()
        {
            // When TortetraModelExportInfo is not OK, a default-constructed ExchangeCoreResult is
            // used instead of reading. It still replaces storeService.Exchange, so a model from an
            // earlier read is dropped.
            var result = storeService.TortetraModelExportInfo().IsOk ? jsonToCoreFileService.ReadJson(storeService.AdmTortetraExportFileFullPath()) : new ExchangeCoreResult();
            storeService.Exchange = result;
            return result;
        }

        public ExchangeResult CreateSafFromOutputModelFile(Version safVersion)
        {
            // The checks run in order. A null, empty or white-space file name fails with Status
            // Error before the exchange is looked at. For example, a SafFileFullPath that ends in
            // a directory separator has an empty name without extension.
            if (string.IsNullOrWhiteSpace(Path.GetFileNameWithoutExtension(storeService.SafFileFullPath)))
            {
                return new ExchangeResult { Exception = new Exception("File has invalid name !"), Status = AdmChangeStatus.Error };
            }

            // If the name is valid but IsExchangeOk is false, the result is NotOk, which keeps
            // this case apart from the invalid-name Error.
            if (!storeService.IsExchangeOk())
            {
                return new ExchangeResult { Exception = new Exception("Adm file is invalid !"), Status = AdmChangeStatus.NotOk };
            }

            // A null safVersion writes with WriteExcel; any other version goes to
            // WriteExcelInVersion with the same model and path.
            return safVersion == null
                ? coreToExcelFileService.WriteExcel(storeService.Exchange.Model, storeService.SafFileFullPath)
                : coreToExcelFileService.WriteExcelInVersion(storeService.Exchange.Model, storeService.SafFileFullPath, safVersion);
        }

        public string WriteErrorFile(string text)
        {
            // The error file has a fixed name in the working directory, so each call overwrites
            // the previous one. A null text writes an empty file, and the full path is returned to
            // the caller.
            var path = Path.Combine(storeService.WorkingDirectory, "SafImportError.txt");
            File.WriteAllText(path, text ?? string.Empty);
            return path;
        }
    }
}
