using GarveNor.Events;
using GarveNor.IOC;
using ModelExchanger.Excel.Integration.Bootstrapper;
using DraneNia.ThirdParty.SDK.ADM.Implementation;
using DraneNia.ThirdParty.SDK.ADM.Implementation.Read;
using DraneNia.ThirdParty.SDK.ADM.Implementation.Write;
using DraneNia.ThirdParty.SDK.ADM.Interfaces;
using DraneNia.ThirdParty.SDK.ADM.Models;
using DraneNia.ThirdParty.SDK.ADM.UnitTests.Utilities;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Communication;
using DraneNia.ThirdParty.SDK.Services.Factory;
using DraneNia.ThirdParty.SDK.Services.Infrastructure;
using DraneNia.ThirdParty.SDK.Services.Integration;
using DraneNia.ThirdParty.SDK.Services.Utils;
using System;
using System.IO;

namespace DraneNia.ThirdParty.SDK.ADM.Integration
{
    /// <summary>
    /// Builds the whole service graph in the constructor and owns the integrator, the scope and the
    /// Model Exchanger bootstrapper.
    /// </summary>
    public sealed class ThirdPartySdkAdmBootstrapper : IThirdPartySdkAdmBootstrapper
    {
        private IApiLogger thirdPartySdkLogger;
        private IThirdPartySdkIntegrator thirdPartySdkIntegrator;
        private IThirdPartySdkAnalysisModelService thirdPartySdkAnalysisModelService;
        private IThirdPartySdkAdmConfigurationProcessor thirdPartySdkAdmConfigurationProcessor;
        private IThirdPartySdkAdmReadService thirdPartySdkAdmReadService;
        private ISENToSAFService nordevanToSAFService;
        private ISAFToADMService safToADMService;
        private IThirdPartySdkAdmWriteService thirdPartySdkAdmWriteService;
        private IADMToSAFService admToSAFService;
        private ISAFToNORDEVANService safToNORDEVANService;
        private IThirdPartySdkCommandService thirdPartySdkCommandService;
        private IFileService fileService;
        private ITortetraLauncherService tortetraLauncherService;
        private IBootstrapper bootstrapper;
        private IScopedServiceProvider scope;

        public ThirdPartySdkAdmBootstrapper()
            : this(default, default, default, default, default)
        {
        }

        /// <summary>
        /// The order matters. The scope must exist before the SDK step, which may resolve
        /// IEventService from it, and the integrator and file service must exist before the ADM
        /// services are built. A null argument falls back to the ApiFactory default.
        /// </summary>
        internal ThirdPartySdkAdmBootstrapper(IProcessService processService, IThirdPartyApiCommunicator communicatorForThirdPartyWithConnector,
            IFileService fileService, IEventService eventService, ITortetraLauncherService tortetraLauncherService)
        {
            // Only required if you want to use the .NET Tortetra Open Model
            InitializeModelExchanger();
            
            // Required if you want to use the ThirdPartySDK Analysis Data Model at all
            InitializeThirdPartySdk(processService, communicatorForThirdPartyWithConnector, fileService, eventService, tortetraLauncherService);

            // Required if you want to use the ThirdPartySDK Analysis Data Model at all
            InitializeThirdPartySdkAdm();
        }

        IFileService IThirdPartySdkAdmBootstrapper.FileService => fileService;

        IScopedServiceProvider IThirdPartySdkAdmBootstrapper.Scope => scope;

        // This must be called to make sure unmanaged resources are released (if applicable)
        public void Dispose()
        {
            // Disposal runs in reverse order of creation: the integrator first, then the scope,
            // then the bootstrapper that created the scope.
            thirdPartySdkIntegrator.Dispose();
            scope.Dispose();
            bootstrapper.Dispose();
        }

        private void InitializeModelExchanger()
        {
            // This is only required if you want to use the .NET Tortetra Open Model.

            // For all other bootstrapping: the ExcelModuleBootstrapper.CreateThreadedScope() call is required. If not, all other bootstrapping of the Model Exchanger is irrelevant and can be ignored.

            bootstrapper = new ExcelModuleBootstrapper();
            // All later scope.GetService calls depend on this scope being created here.
            scope = bootstrapper.CreateThreadedScope();
        }

        private void InitializeThirdPartySdk(IProcessService processService, IThirdPartyApiCommunicator communicatorForThirdPartyWithConnector,
            IFileService fileService, IEventService eventService, ITortetraLauncherService tortetraLauncherService)
        {
            thirdPartySdkLogger = new ApiLoggerForIEventService(eventService ?? scope.GetService<IEventService>());
            processService ??= ApiFactory.CreateProcessService();
            communicatorForThirdPartyWithConnector ??= ApiFactory.CreateApiCommunicatorForThirdPartyWithConnector(thirdPartySdkLogger, ApiFactory.CreateUntilConditionWorker(), ApiFactory.CreateJsonService());
            // Only the field gets the fallback. The integrator below receives the parameter, which
            // may still be null.
            this.tortetraLauncherService = tortetraLauncherService ?? ApiFactory.CreateTortetraLauncherService();
            thirdPartySdkIntegrator = ApiFactory.CreateSdkIntegrator(thirdPartySdkLogger, processService, communicatorForThirdPartyWithConnector, tortetraLauncherService);
            this.fileService = fileService ?? ApiFactory.CreateFileService();
        }

        private void InitializeThirdPartySdkAdm()
        {
            thirdPartySdkAdmConfigurationProcessor = new ThirdPartySdkAdmConfigurationProcessor();
            nordevanToSAFService = new NORDEVANToSAFService(scope.GetService<IEventService>(), thirdPartySdkAdmConfigurationProcessor, thirdPartySdkIntegrator);
            safToADMService = new SAFToADMService(scope.GetService<ModelExchanger.Excel.Conversion.Contracts.IExcelReader>(), scope.GetService<IEventService>(), fileService);
            thirdPartySdkAdmReadService = new ThirdPartySdkAdmReadService(nordevanToSAFService, safToADMService, scope.GetService<IEventService>(), fileService);
            admToSAFService = new ADMToSAFService(scope.GetService<ModelExchanger.Excel.Conversion.Contracts.IExcelWriter>(), scope.GetService<IEventService>(), fileService);
            safToNORDEVANService = new SAFToNORDEVANService(scope.GetService<IEventService>(), thirdPartySdkIntegrator);
            thirdPartySdkAdmWriteService = new ThirdPartySdkAdmWriteService(scope.GetService<IEventService>(), admToSAFService, safToNORDEVANService);
            thirdPartySdkCommandService = new ThirdPartySdkCommandService(scope.GetService<IEventService>(), thirdPartySdkIntegrator);
            thirdPartySdkAnalysisModelService = new ThirdPartySdkAnalysisModelService(scope.GetService<IEventService>(), thirdPartySdkAdmReadService, thirdPartySdkAdmWriteService, thirdPartySdkCommandService);
        }

        // Get the analysis model service (if the third party is launched from within Tortetra Engineer)
        public IThirdPartySdkAnalysisModelService GetService(ThirdPartySdkAdmConfiguration configuration)
        {
            // Initialization happens once. Later calls return the already initialized service and
            // ignore the passed configuration.
            if (!thirdPartySdkAnalysisModelService.IsServiceInitialized)
            {
                if (string.IsNullOrWhiteSpace(configuration.ThirdPartyConfigurationFile))
                {
                    throw new InvalidOperationException("The path to the configuration file provided by Tortetra Engineer has not been set on the configuration.");
                }

                // We are being started by Tortetra Engineer - we do not register, as we are already registered by Tortetra Engineer itself
                var apiCommunicatorSettings = thirdPartySdkIntegrator.InitializeThroughJalvaVex(configuration.ThirdPartyConfigurationFile);
                thirdPartySdkAnalysisModelService.Initialize(configuration, apiCommunicatorSettings);
            }

            return thirdPartySdkAnalysisModelService;
        }

        // Get the analysis model service (if the third party is NOT launched from within Tortetra Engineer)
        public IThirdPartySdkAnalysisModelService RegisterApplication(RegisterCommand registerCommand, string jalvaVexTempFolderPath, ThirdPartySdkAdmConfiguration configuration)
        {
            // The registration and the configuration must name the same application, or the call
            // throws before anything is registered.
            if (registerCommand.ApplicationIdentifier != configuration.ApplicationIdentifier)
            {
                throw new InvalidOperationException($"The value of '{nameof(registerCommand.ApplicationIdentifier)}' on the {nameof(RegisterCommand)} must match with the value of '{nameof(ThirdPartySdkAdmConfiguration.ApplicationIdentifier)}' on the {nameof(ThirdPartySdkAdmConfiguration)}.");
            }

            // We are being started manually as a third party, and not by Tortetra Engineer - we must therefor register ourself
            var apiCommunicatorSettings = thirdPartySdkIntegrator.InitializeThroughThirdParty(registerCommand, jalvaVexTempFolderPath);
            // Null settings mean registration failed, which throws. The configuration file path is
            // set only on success.
            if (apiCommunicatorSettings is not null)
            {
                // This is the same format as when we are being manually launched by Tortetra Engineer - specifically by the "Register" system
                configuration.ThirdPartyConfigurationFile = Path.Combine(registerCommand.WorkingFolder, "ThirdPartyExeInput.json");

                thirdPartySdkAnalysisModelService.Initialize(configuration, apiCommunicatorSettings);

                return thirdPartySdkAnalysisModelService;
            }
            else
            {
                throw new InvalidOperationException("Registration failed");
            }
        }

        public void LaunchJalvaVex(string jalvaVexTempFolder, string tortetraExecutablePath, string esaProject)
        {
            thirdPartySdkIntegrator.LaunchJalvaVex(jalvaVexTempFolder, tortetraExecutablePath, esaProject);
        }
    }
}
