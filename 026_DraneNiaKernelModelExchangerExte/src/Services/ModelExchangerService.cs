/*
 * Builds and caches the dependency-injection scopes for four modules (ADM, JSON, Excel, BimPlus).
 * For each module, it lazily creates an orchestrator over that module's assembly, takes the
 * module's bootstrapper from it, and creates a threaded scope from which services are resolved.
 * Bootstrappers and orchestrators are created once per instance. The JSON and Excel scopes can be
 * replaced on request, and a replacement changes the scope used by every later resolution from
 * that module. All of this state lives in plain instance fields, with no locking.
 */
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using GarveNor.IOC;
using ModelExchanger.AnalysisDataModel.Integration.Bootstrapper;
using ModelExchanger.AnalysisDataModel.Contracts;
using System.Reflection;
using Json.Integration.Bootstrapper;
using ModelExchanger.Json.Conversion.Contracts;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Services
{
    sealed class ModelExchangerService : IModelExchangerService
    {
        #region Fields
        /// <summary>
        /// Each module's assembly is found through its bootstrapper type and used both to build the
        /// orchestrator and to look up the bootstrapper.
        /// </summary>
        private readonly Assembly admAssembly = typeof(AnalysisDataModelBootstrapper).Assembly;
        private readonly Assembly jsonAssembly = typeof(JsonModuleBootstrapper).Assembly;
        private readonly Assembly excelAssembly = typeof(ModelExchanger.Excel.Integration.Bootstrapper.ExcelModuleBootstrapper).Assembly;
        private readonly Assembly bimPlusAssembly = typeof(ModelExchanger.BimPlus.Integration.Bootstrapper.BimPlusModuleBootstrapper).Assembly;

        /// <summary>
        /// Orchestrators stay null until first use; the private proxy methods below create them.
        /// </summary>
        private BootstrapperOrchestrator bootstrapperOrchestratorAdm;
        private BootstrapperOrchestrator bootstrapperOrchestratorJson;
        private BootstrapperOrchestrator bootstrapperOrchestratorExcel;
        private BootstrapperOrchestrator bootstrapperOrchestratorBimPlus;

        /// <summary>
        /// Each module keeps a bootstrapper and its current scope. For the ADM module, both are set
        /// together only once.
        /// </summary>
        private IBootstrapper admBootstrapper;
        private IScopedServiceProvider admScope;
        private IBootstrapper jsonBootstrapper;
        private IScopedServiceProvider jsonScope;
        private IBootstrapper excelBootstrapper;
        private IScopedServiceProvider excelScope;
        private IBootstrapper bimPlusBootstrapper;
        private IScopedServiceProvider bimPlusScope;
        #endregion

        #region Private Methods

        private BootstrapperOrchestrator BootstrapperOrchestratorProxyAdm()
        {
            // The null-coalescing assignment creates the orchestrator on the first call and
            // returns the cached one afterwards.
            return bootstrapperOrchestratorAdm ?? (bootstrapperOrchestratorAdm = new BootstrapperOrchestrator(new[] { admAssembly }));
        }

        private BootstrapperOrchestrator BootstrapperOrchestratorProxyJson()
        {
            return bootstrapperOrchestratorJson ?? (bootstrapperOrchestratorJson = new BootstrapperOrchestrator(new[] { jsonAssembly }));
        }

        private BootstrapperOrchestrator BootstrapperOrchestratorProxyExcel()
        {
            return bootstrapperOrchestratorExcel ?? (bootstrapperOrchestratorExcel = new BootstrapperOrchestrator(new[] { excelAssembly }));
        }

        private BootstrapperOrchestrator BootstrapperOrchestratorProxyBimPlus()
        {
            return bootstrapperOrchestratorBimPlus ?? (bootstrapperOrchestratorBimPlus = new BootstrapperOrchestrator(new[] { bimPlusAssembly }));
        }
        #endregion

        #region Public Methods
        public TService GetServiceAdm<TService>() where TService : class
        {
            // The scope is created only together with the bootstrapper, so the ADM scope is never
            // replaced.
            if (admBootstrapper == null)
            {
                admBootstrapper = BootstrapperOrchestratorProxyAdm().GetBootstrapper(admAssembly);
                admScope = admBootstrapper.CreateThreadedScope();
            }

            return admScope.GetService<TService>();
        }

        public TService GetServiceJson<TService>() where TService : class
        {
            return GetServiceJson<TService>(false);
        }

        /// <summary>
        /// A true flag replaces jsonScope, so this call and every later one without the flag
        /// resolve from the new scope.
        /// </summary>
        public TService GetServiceJson<TService>(bool shouldCreateNewScope) where TService : class
        {
            if (jsonBootstrapper == null)
            {
                jsonBootstrapper = BootstrapperOrchestratorProxyJson().GetBootstrapper(jsonAssembly);
            }
            if (jsonScope == null || shouldCreateNewScope)
            {
                jsonScope = jsonBootstrapper.CreateThreadedScope();
            }

            return jsonScope.GetService<TService>();
        }

        /// <summary>
        /// Resolves from the current Excel scope, creating it on first use; it never forces a new
        /// scope.
        /// </summary>
        public TService GetServiceExcel<TService>() where TService : class
        {
            return GetExcelScope().GetService<TService>();
        }

        public TService GetServiceBimPlus<TService>() where TService : class
        {
            if (bimPlusBootstrapper == null)
            {
                bimPlusBootstrapper = BootstrapperOrchestratorProxyBimPlus().GetBootstrapper(bimPlusAssembly);
            }
            // The BimPlus scope is created once and is then reused for every resolution.
            if (bimPlusScope == null)
            {
                bimPlusScope = bimPlusBootstrapper.CreateThreadedScope();
            }

            return bimPlusScope.GetService<TService>();
        }

        public IScopedServiceProvider GetExcelScope()
        {
            return GetExcelScopeInternal(false);
        }

        public IScopedServiceProvider GetExcelRecreatedScope()
        {
            return GetExcelScopeInternal(true);
        }

        /// <summary>
        /// Example: two GetExcelScope calls return the same scope. GetExcelRecreatedScope then
        /// overwrites excelScope, so the next GetExcelScope returns that new scope.
        /// </summary>
        private IScopedServiceProvider GetExcelScopeInternal(bool reCreate)
        {
            if (excelBootstrapper == null)
            {
                excelBootstrapper = BootstrapperOrchestratorProxyExcel().GetBootstrapper(excelAssembly);
            }
            if (reCreate)
            {
                excelScope = excelBootstrapper.CreateThreadedScope();
            }
            return excelScope ?? (excelScope = excelBootstrapper.CreateThreadedScope());
        }
        #endregion
    }
}
