/*
 * Lazily builds a bootstrapper orchestrator over the assembly that holds
 * NordevanModuleBootstrapper. It then gets that assembly's bootstrapper and opens one threaded
 * scope from it, which serves every later service request. The orchestrator, bootstrapper and
 * scope are each created on first use and cached in fields, so repeated calls reuse the same
 * scope.
 */
using System.Reflection;
using GarveNor.IOC;
using ModelExchanger.Tortetra.Integration.Bootstrapper;


namespace DraneNia.JalvaVex.Conversion.Implementation.Ioc {
    internal sealed class NordevanModuleOrchestrator : INordevanModuleOrchestrator  {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public NordevanModuleOrchestrator() {
            nordevanAssembly = typeof(NordevanModuleBootstrapper).Assembly;
        }
        #endregion


        #region Fields
        private BootstrapperOrchestrator bootstrapperOrchestratorNordevan;
        private IBootstrapper nordevanBootstrapper;
        private IScopedServiceProvider nordevanScope;
        #endregion


        #region Services

        private readonly Assembly nordevanAssembly;


        private BootstrapperOrchestrator BootstrapperOrchestratorProxyNordevan() {
            // The orchestrator only scans the assembly that contains NordevanModuleBootstrapper.
            return bootstrapperOrchestratorNordevan ?? (bootstrapperOrchestratorNordevan = new BootstrapperOrchestrator(new[] { nordevanAssembly }));
        }
        #endregion


        #region Generic services reference

        /// <summary>
        /// Every call goes through the cached scope, so services resolved across calls come from
        /// one scope.
        /// </summary>
        public TService GetServiceNordevan<TService>() where TService : class {
            return GetNordevanScope().GetService<TService>();
        }

        /// <summary>
        /// The bootstrapper must be resolved before the scope, because the scope is created from
        /// it; only the first call does this setup.
        /// </summary>
        public IScopedServiceProvider GetNordevanScope() {
            if (nordevanBootstrapper == null) {
                nordevanBootstrapper = BootstrapperOrchestratorProxyNordevan().GetBootstrapper(nordevanAssembly);
            }
            return nordevanScope ?? (nordevanScope = nordevanBootstrapper.CreateThreadedScope());

        }

        #endregion
    }
}
