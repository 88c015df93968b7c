/*
 * Builds the BIMcloud tool on the shared SAF exchange base. The query, context service, event
 * handlers and connector go to the base as given, and the logger is turned into its service proxy
 * first. Only the reload is handled here, and it goes to the BIMcloud loader.
 */
using System.Threading.Tasks;
using DraneNia.Bimcloud.Core.Contracts.Application;
using DraneNia.Bimcloud.Core.Contracts.Store;
using DraneNia.Kernel.ApplicationShared.Implementation.Application;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using GarveNor.CodeContracts;

namespace DraneNia.Bimcloud.Core.Implementation.Application
{
    /// <summary>
    /// The BIMcloud tool for its window; a reload goes to the loader.
    /// </summary>
    internal sealed class BimcloudExternal : SafExchangeExternalBase<BimcloudInputJsonCore, BimcloudOutputJsonCore, BimcloudApplicationShared>, IBimcloudExternal
    {
        private readonly IBimcloudApplicationLoader loader;

        /// <summary>
        /// Guard.IsNotNull on the logger runs inside the base call, so a null logger is reported
        /// before GetServiceProxy is called on it. The other base arguments are not checked here.
        /// </summary>
        public BimcloudExternal(IBimcloudApplicationQuery query, IBimcloudApplicationContextService contextService, IApplicationEventHandlers eventHandlers,
            IBimcloudEventConnector connector, IIocAdapter<ILoggerFacadeEasy> logger, IBimcloudApplicationLoader loader)
            : base(query, contextService, eventHandlers, connector, Guard.IsNotNull(logger, nameof(logger)).GetServiceProxy())
        {
            // The loader is checked only after the base constructor has run.
            this.loader = Guard.IsNotNull(loader, nameof(loader));
        }

        /// <summary>
        /// Returns the loader's own task, so callers wait for its reload and get its exceptions.
        /// </summary>
        public override Task ApplicationReloadAsync() => loader.ApplicationReloadAsync();
    }
}
