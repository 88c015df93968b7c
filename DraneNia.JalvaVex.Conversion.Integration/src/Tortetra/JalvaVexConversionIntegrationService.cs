/*
 * Wraps one dependency container, built once from the integration module, and hands out conversion
 * services from it. The Excel and JSON file services and any class type come straight from the
 * container, while the Nordevan helper and model JSON service go through an orchestrator resolved
 * from it. Callers reach it only through Instance(), because the constructor is private.
 */
using DraneNia.JalvaVex.Conversion.Contracts.Integration;
using DraneNia.JalvaVex.Conversion.Implementation.Ioc;
using DraneNia.JalvaVex.Conversion.Integration.Modules;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using ModelExchanger.Tortetra.Conversion.Implementation.ImportExportUtils;
using ModelExchanger.Tortetra.DataAccess.Implementation.Json;

namespace DraneNia.JalvaVex.Conversion.Integration.Tortetra
{
    /// <summary>
    /// The one container of the main program's conversion services, built on the first call of Instance(); the
    /// Nordevan services come from the Nordevan module through the container's orchestrator.
    /// </summary>
    public sealed class JalvaVexConversionIntegrationService : IJalvaVexConversionIntegrationService
    {
        private static JalvaVexConversionIntegrationService instance;
        private readonly IInversionOfControlResolver container;

        private JalvaVexConversionIntegrationService()
        {
            // Building the container here means the first Instance() call pays for bootstrapping
            // the whole module, and every later resolve reuses that container.
            container = new BootstrapperBase().Boostrapp<JalvaVexConversionIntegrationModule>();
        }

        /// <summary>
        /// Creates the single instance on first use, and each later call returns that same object
        /// with its container.
        /// </summary>
        public static IJalvaVexConversionIntegrationService Instance() => instance ??= new JalvaVexConversionIntegrationService();

        public TService GetConversionService<TService>() where TService : class => container.Resolve<TService>();

        public INordevanInternalNodesHelper GetServiceNordevanInternalNodesHelper() => GetNordevanService<INordevanInternalNodesHelper>();

        public NordevanModelJsonService GetNordevanModelJsonService() => GetNordevanService<NordevanModelJsonService>();

        public IExcelToCoreFileService GetExcelToCoreFileService() => container.Resolve<IExcelToCoreFileService>();

        public ICoreToExcelFileService GetCoreToExcelFileService() => container.Resolve<ICoreToExcelFileService>();

        public ICoreToJsonFileService GetCoreToJsonFileService() => container.Resolve<ICoreToJsonFileService>();

        /// <summary>
        /// Resolves the orchestrator from the container on every call instead of keeping it in a
        /// field.
        /// </summary>
        private TService GetNordevanService<TService>() where TService : class => container.Resolve<INordevanModuleOrchestrator>().GetServiceNordevan<TService>();
    }
}
