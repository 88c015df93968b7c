namespace DraneNia.SafExchange.Core.Implementation.Application
{
    using GarveNor.CodeContracts;
    using DraneNia.Kernel.Common.Models.Application;
    using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
    using DraneNia.Kernel.ModelExchangerExtension.Models.CrossSection;
    using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
    using DraneNia.Kernel.ModelExchangerExtension.Models.MappingRules;
    using DraneNia.SafExchange.Core.Implementation.AppInOut;
    using DraneNia.SafExchange.Core.Implementation.ViewModels.Export;
    using System;
    using System.Diagnostics;
    using System.IO;

    /// <summary>
    /// See <see cref="IApplicationStoreService"/>.
    /// </summary>
    internal sealed class ApplicationStoreService : IApplicationStoreService
    {
        /// <summary>
        /// See <see cref="ProfileLibraryModel"/>.
        /// </summary>
        private ProfileLibraryModel profileLibrary;

        /// <summary>
        /// See <see cref="CrossSectionMapping"/>.
        /// </summary>
        private CrossSectionMapping crossSectionMapping;

        /// <summary>
        /// <see cref="MappingRulesStorage"/>.
        /// </summary>
        private MappingRulesStorage mappingRulesStorage;

        /// <summary>
        /// See <see cref="SafExchangeApplicationShared"/>.
        /// </summary>
        private SafExchangeApplicationShared applicationShared;

        /// <summary>
        /// See <see cref="SafExchangeOutputJsonCore"/>.
        /// </summary>
        private SafExchangeOutputJsonCore jsonOutput;

        /// <summary>
        /// See <see cref="ExchangeCoreResult"/>.
        /// </summary>
        private ExchangeCoreResult exchange;

        /// <summary>
        /// See <see cref="ApplicationContext{SafExchangeInputJsonCore}"/>.
        /// </summary>
        private ApplicationContext<SafExchangeInputJsonCore> context;

        /// <summary>
        /// Gets or sets the action to write the output.
        /// </summary>
        public Action<SafExchangeOutputJsonCore> WriteOutputCallback { private get; set; } = _ => { };

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationStoreService"/> class.
        /// </summary>
        public ApplicationStoreService()
            : base()
        {
            // Calling Clear here gives every backing field a fresh instance, so the getters never
            // return null even before any setter runs.
            Clear();
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.Clear"/>.
        /// </summary>
        public void Clear()
        {
            // Every model is replaced, not emptied in place, so references taken earlier by
            // callers keep pointing at the old objects.
            profileLibrary = new ProfileLibraryModel();
            crossSectionMapping = new CrossSectionMapping();
            mappingRulesStorage = new MappingRulesStorage();
            applicationShared = new SafExchangeApplicationShared();
            jsonOutput = new SafExchangeOutputJsonCore();
            exchange = new ExchangeCoreResult();
            // The context starts with an empty input path and empty user settings, so path helpers
            // combine empty settings until a real context is assigned.
            context = new ApplicationContext<SafExchangeInputJsonCore>(new SafExchangeInputJsonCore(), string.Empty);

            SafFileFullPath = string.Empty;
            // "SAF" is the default export file name after every reset.
            ExportSafFileName = "SAF";
            IsExportAutoSafOpen = true;
            // No version is selected after a reset; callers must handle null here.
            SafVersionSelected = null;
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.Context"/>.
        /// </summary>
        public ApplicationContext<SafExchangeInputJsonCore> Context
        {
            get => context;
            // Null is rejected, so Context and the JsonInput view over it are never null after
            // construction.
            set => context = Guard.IsNotNull(value);
        }

        /// <summary>
        /// Gets or sets the <see cref="SafExchangeInputJsonCore"/>.
        /// </summary>
        private SafExchangeInputJsonCore JsonInput
        {
            // JsonInput has no field of its own; it reads and writes the user settings held by the
            // current Context, so replacing Context changes what every path helper returns.
            get => Context.UserSetting;
            set => Context.UserSetting = Guard.IsNotNull(value);
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.JsonOutput"/>.
        /// </summary>
        public SafExchangeOutputJsonCore JsonOutput
        {
            get => jsonOutput;
            set => jsonOutput = Guard.IsNotNull(value);
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.ProfileLibrary"/>.
        /// </summary>
        public ProfileLibraryModel ProfileLibrary
        {
            get => profileLibrary;
            set => profileLibrary = Guard.IsNotNull(value);
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.CrossSectionMapping"/>.
        /// </summary>
        public CrossSectionMapping CrossSectionMapping
        {
            get => crossSectionMapping;
            set
            {
                crossSectionMapping = Guard.IsNotNull(value);
                // Assigning a mapping pushes the output to the host, even though the mapping
                // itself is not copied into jsonOutput.
                WriteOutputCallback(jsonOutput);
            }
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.Exchange"/>.
        /// </summary>
        public ExchangeCoreResult Exchange
        {
            get => exchange;
            set
            {
                exchange = Guard.IsNotNull(value);
                // Assigning an exchange result also pushes the current output, so the host sees a
                // write on every new result.
                WriteOutputCallback(jsonOutput);
            }
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.MappingRulesStorage"/>.
        /// </summary>
        public MappingRulesStorage MappingRulesStorage
        {
            get => mappingRulesStorage;
            set => mappingRulesStorage = Guard.IsNotNull(value);
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.ApplicationShared"/>.
        /// </summary>
        public SafExchangeApplicationShared ApplicationShared
        {
            get => applicationShared;
            set => applicationShared = Guard.IsNotNull(value);
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.IsExchangeOk"/>.
        /// </summary>
        public bool IsExchangeOk()
        {
            // A status of Ok alone is not enough; the exchange also counts as failed while no
            // model is attached.
            return exchange.Status == AdmChangeStatus.Ok && exchange.Model != null;
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.ClearModelInfo"/>.
        /// </summary>
        public void ClearModelInfo()
        {
            // Unlike Clear, this keeps the profile library, mapping rules, shared data, context
            // and export settings, and resets only what belongs to the loaded model.
            exchange = new ExchangeCoreResult();
            SafFileFullPath = string.Empty;
            crossSectionMapping = new CrossSectionMapping();
            // The output flags are reset in place rather than replacing jsonOutput, so the other
            // output fields such as process id and states survive.
            jsonOutput.ModelFullPath = string.Empty;
            jsonOutput.IsMappingOk = false;
            jsonOutput.IsModelOk = false;
            // The host is told about the reset right away, so it never keeps reporting the
            // previous model as valid.
            WriteOutputCallback(jsonOutput);
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.OutputModelFilePath"/>.
        /// </summary>
        public string OutputModelFilePath
        {
            get => jsonOutput.ModelFullPath;
            set
            {
                // The path is stored unchecked; an empty or null value is passed on to the host as
                // is.
                jsonOutput.ModelFullPath = value;
                WriteOutputCallback(jsonOutput);
            }
        }

        /// <summary>
        /// <see cref="IApplicationStoreService.ApplicationViewState"/>.
        /// </summary>
        public DraneNia.Kernel.Common.Models.App.ApplicationViewState ApplicationViewState
        {
            get => jsonOutput.ApplicationViewState;
            set
            {
                jsonOutput.ApplicationViewState = value;
                WriteOutputCallback(jsonOutput);
            }
        }

        /// <summary>
        /// <see cref="IApplicationStoreService.IsValid"/>.
        /// </summary>
        public bool IsValid
        {
            get => jsonOutput.IsValid;
            set
            {
                jsonOutput.IsValid = value;
                WriteOutputCallback(jsonOutput);
            }
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.WorkingDirectory"/>.
        /// </summary>
        public string WorkingDirectory => context.UserSetting.WorkingDirectory;

        /// <summary>
        /// See <see cref="IApplicationStoreService.FrameWorkReady"/>.
        /// </summary>
        public void FrameWorkReady()
        {
            // All three states are set to Ready before the single write, so the host never sees a
            // mix of ready and not-ready values.
            jsonOutput.ApplicationFrameWork = Kernel.Common.Models.App.ApplicationFrameWork.Ready;
            jsonOutput.ApplicationState = Kernel.Common.Models.App.ApplicationState.Ready;
            jsonOutput.ApplicationViewState = Kernel.Common.Models.App.ApplicationViewState.Ready;

            // The process id lets the host identify this running instance.
            jsonOutput.ProcessId = Process.GetCurrentProcess().Id;
            // The working directory comes from the input settings at the time of the call;
            // assigning a new Context later does not update it.
            jsonOutput.WorkingDirectory = JsonInput.WorkingDirectory;
            WriteOutputCallback(jsonOutput);
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.ExportSafFileName"/>.
        /// </summary>
        public string ExportSafFileName { get; set; }

        /// <summary>
        /// See <see cref="IApplicationStoreService.MappingRulesFilePath"/>.
        /// </summary>
        public string MappingRulesFilePath()
        {
            // Mapping rules, the profile database and shared data resolve against the shared
            // working directory, while the output file uses the per-run working directory.
            return Path.Combine(JsonInput.WorkingDirectoryShared, JsonInput.MappingRulesFileName);
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.RolledProfilesDatabaseFilePath"/>.
        /// </summary>
        public string RolledProfilesDatabaseFilePath()
        {
            return Path.Combine(JsonInput.WorkingDirectoryShared, JsonInput.RolledProfilesDatabaseFileName);
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.ApplicationSharedDataFilePath"/>.
        /// </summary>
        public string ApplicationSharedDataFilePath()
        {
            return Path.Combine(JsonInput.WorkingDirectoryShared, JsonInput.ApplicationSharedDataFileName);
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.ApplicationOutputFilePath"/>.
        /// </summary>
        public string ApplicationOutputFilePath()
        {
            return Path.Combine(JsonInput.WorkingDirectory, JsonInput.OutputFileName);
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.ApplicationInputFilePath"/>.
        /// </summary>
        public string ApplicationInputFilePath()
        {
            return Context.InputFileJsonPath;
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.GetAdmJsonFullPath"/>.
        /// </summary>
        public string GetAdmJsonFullPath()
        {
            return JsonInput.ModelFullPath;
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.SafFileFullPath"/>.
        /// </summary>
        public string SafFileFullPath { get; set; }

        /// <summary>
        /// See <see cref="IApplicationStoreService.AdmTortetraExportFileFullPath"/>.
        /// </summary>
        public string AdmTortetraExportFileFullPath()
        {
            return JsonInput.AdmTortetraExportFileFullPath();
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.WriteOutputFile"/>.
        /// </summary>
        public void WriteOutputFile()
        {
            // This is an explicit push for changes made directly on JsonOutput, which bypass the
            // notifying setters.
            WriteOutputCallback(jsonOutput);
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.TortetraModelExportInfo"/>.
        /// </summary>
        public TortetraModelExportInfo TortetraModelExportInfo()
        {
            return Context.UserSetting.TortetraModelExportInfo;
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.IsExportAutoSafOpen"/>.
        /// </summary>
        public bool IsExportAutoSafOpen { get; set; }

        /// <summary>
        /// See <see cref="IApplicationStoreService.IsIntegrationTest"/>.
        /// </summary>
        public bool IsIntegrationTest()
        {
            return JsonInput.Integration.IsIntegrationTest;
        }

        /// <summary>
        /// See <see cref="IApplicationStoreService.IsBusy"/>.
        /// </summary>
        public bool IsBusy { get; set; }

        /// <summary>
        /// See <see cref="IApplicationStoreService.SafVersionSelected"/>.
        /// </summary>
        public SafVersionViewModel SafVersionSelected { get; set; }
    }
}
