/*
 * Resolves one TService through the Nordevan module orchestrator on first request and caches it
 * for all later requests.
 */
using GarveNor.CodeContracts;


namespace DraneNia.JalvaVex.Conversion.Implementation.Ioc {
    /// <inheritdoc cref="IProxyServiceNordevan{TService}" />
    internal class ProxyServiceNordevan<TService> : IProxyServiceNordevan<TService> where TService : class {
        private readonly INordevanModuleOrchestrator orchestrator;
        private TService wantedService;

        public ProxyServiceNordevan(INordevanModuleOrchestrator orchestrator) {
            this.orchestrator = Guard.IsNotNull(orchestrator, nameof(orchestrator));
        }

        /// <inheritdoc cref="IProxyServiceNordevan{TService}.GetServiceProxy" />
        public TService GetServiceProxy() {
            // A null lookup is not kept as resolved, so the next call tries again, while Guard
            // rejects the null this time.
            if (wantedService == null) {
                wantedService = orchestrator.GetServiceNordevan<TService>();
            }
            
            return Guard.IsNotNull(wantedService, nameof(wantedService));
        }
    }
}
