using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Contracts.Application.Wpf;
using DraneNia.Kernel.Common.Contracts.Events;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
using DraneNia.Kernel.ModelExchangerExtension.Models.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.Kernel.ModelExchangerExtension.Models.MappingRules;
using DraneNia.SafExchange.Core.Implementation.AppInOut;
using DraneNia.SafExchange.Core.Implementation.ViewModels.Export;

namespace DraneNia.SafExchange.Core.Implementation.Application
{
    /// <summary>
    /// The state of the tool: its input and output JSON, the model read, the profile library, the
    /// cross-section mapping and its rules, and the paths of its files.
    /// </summary>
    public interface IApplicationStoreService
    {
        Action<SafExchangeOutputJsonCore> WriteOutputCallback { set; }

        ApplicationContext<SafExchangeInputJsonCore> Context { get; set; }

        SafExchangeOutputJsonCore JsonOutput { get; set; }

        ProfileLibraryModel ProfileLibrary { get; set; }

        CrossSectionMapping CrossSectionMapping { get; set; }

        ExchangeCoreResult Exchange { get; set; }

        MappingRulesStorage MappingRulesStorage { get; set; }

        SafExchangeApplicationShared ApplicationShared { get; set; }

        string OutputModelFilePath { get; set; }

        ApplicationViewState ApplicationViewState { get; set; }

        bool IsValid { get; set; }

        string WorkingDirectory { get; }

        string ExportSafFileName { get; set; }

        string SafFileFullPath { get; set; }

        bool IsExportAutoSafOpen { get; set; }

        bool IsBusy { get; set; }

        SafVersionViewModel SafVersionSelected { get; set; }

        void Clear();

        bool IsExchangeOk();

        void ClearModelInfo();

        void FrameWorkReady();

        string MappingRulesFilePath();

        string RolledProfilesDatabaseFilePath();

        string ApplicationSharedDataFilePath();

        string ApplicationOutputFilePath();

        string ApplicationInputFilePath();

        string GetAdmJsonFullPath();

        string AdmTortetraExportFileFullPath();

        void WriteOutputFile();

        TortetraModelExportInfo TortetraModelExportInfo();

        bool IsIntegrationTest();
    }

    /// <summary>
    /// The files of the tool: input, output and shared JSON, mapping rules (JSON and worksheet), the host's ADM
    /// export, the SAF file written from it and the error text of a failed import.
    /// </summary>
    public interface ISafExchangeFileReaderWriter
    {
        bool IsFileLocked(string fileFullPath);

        void ReadApplicationInput();

        void WriteApplicationInput();

        void WriteApplicationOutputFile(SafExchangeOutputJsonCore data);

        void ReadApplicationSharedDataFile();

        void WriteApplicationSharedDataFile();

        void ReadMappingRulesJson();

        void WriteMappingRulesJson();

        void ReadExcelCrossSectionRules(string fileFullPath);

        void WriteExcelCrossSectionRules(string fileFullPath);

        /// <summary>
        /// Reads the host's ADM export into the store's exchange, when the host tells it went well.
        /// </summary>
        ExchangeCoreResult ReadAdmJsonOutputModelFile();

        /// <summary>
        /// Writes the model of the store's exchange as the SAF file chosen for the export.
        /// </summary>
        ExchangeResult CreateSafFromOutputModelFile(Version safVersion);

        /// <summary>
        /// The text in a file of the working directory, whose path is returned.
        /// </summary>
        string WriteErrorFile(string text);
    }

    /// <summary>
    /// Opens the model to import (a SAF file or the host's ADM JSON) and maps its cross-sections.
    /// </summary>
    public interface ISafExchangeApplicationLoader
    {
        void WriteFrameWorkReady();

        Task ApplicationReloadAsync();

        Task OpenModelFileAsync();

        Task OpenNewSafFileAsync();

        void OpenSafFile();

        Task MapCrossSectionForExchangeAsync();

        void CheckMappingRules();
    }

    /// <summary>
    /// The files and folders the user chose before.
    /// </summary>
    public interface ISafExchangeApplicationSharedDataService
    {
        void AddUserFileSelectionCssMappingRules(string selection);

        void AddUserFileSelectionSafFiles(string selection);

        IList<string> GetUserDirectorySelectionCssMappingRules();

        IList<string> GetUserDirectorySelectionSafFiles();

        string GetInitialDirectoryCssMappingRules(string noDataResult);

        string GetInitialDirectorySafFiles(string noDataResult);

        string GetInitialDirectory(Queue<string> fifo, string noDataResult);
    }

    /// <summary>
    /// The tool's context: its start, the link to the host and the output JSON.
    /// </summary>
    public interface IApplicationContextService : IApplicationContextServiceWpf<SafExchangeInputJsonCore>
    {
        void UserCallSafExport();

        void WriteModelOutput(SafExchangeOutputJsonCore data);

        void InitializeContext(ApplicationContext<SafExchangeInputJsonCore> context);

        Task<ApplicationContext<SafExchangeInputJsonCore>> InitializeContextAsync();
    }

    public interface ISafExchangeEventConnector : IApplicationEventConnector
    {
    }

    public interface ISafExchangeConstants
    {
        string SafFileFilter { get; }

        string AllFilesFilter { get; }

        string SafFileGeneralUser();
    }

    /// <summary>
    /// Reads the rolled-profile library of the shared directory into the store, written from the embedded one
    /// when it is missing or broken.
    /// </summary>
    public interface IProfileLibraryInitializer
    {
        void Initialize(string workingDirectory, string fileName);
    }
}

namespace DraneNia.SafExchange.Core.Implementation.Application.Export
{
    /// <summary>
    /// Reloads the export screen.
    /// </summary>
    public interface ISafExchangeExportApplicationLoader : IApplicationLoaderWpf
    {
    }

    /// <summary>
    /// Asks the user where to save the SAF file.
    /// </summary>
    public interface ISafExchangeExportFileSaver
    {
        /// <summary>
        /// The path chosen, or empty when the user cancels.
        /// </summary>
        string SaveSafFile(string fileName);
    }
}

namespace DraneNia.SafExchange.Core.Implementation.Navigation
{
    using DraneNia.Kernel.MvvmCross.Contracts.Navigation;

    public interface ISafExchangeNavigation : IMvxNavigationServiceWrapper
    {
    }
}
