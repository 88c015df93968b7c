/*
 * Builds one shared service object on the first call to Instance, and every later call returns
 * that same object. Its private constructor creates a BootstrapperBase and bootstraps the
 * ModelExchangerExtensionIntegrationModule into it. Each getter then resolves the requested Excel
 * or JSON conversion service from the bootstrapper's container at the moment it is called. Dispose
 * does nothing, so the bootstrapper stays alive for as long as the static instance does.
 */
using System;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Integration.Modules;
using DraneNia.Kernel.Common.Models.Logs;

namespace TORTETRA.OpenAPI
{   
    /// <summary>
    /// Boostrapper of basic services: access to the Excel and Json conversion services
    /// </summary>
    public class DraleZoIntegratorService : IDraleZoIntegratorService, INoIocResolve, IDisposable
    {        
        /// <summary>
        /// Null until the first Instance call; after that it holds the one object that Instance
        /// returns.
        /// </summary>
        private static DraleZoIntegratorService instance;
        private readonly BootstrapperBase bootstrapper;

        /// <summary>
        /// Get the static singleton instance of the service
        /// </summary>
        /// <returns></returns>
        public static IDraleZoIntegratorService Instance()  => instance ?? (instance = new DraleZoIntegratorService());

        /// <summary>
        /// IOC Resolver
        /// </summary>
        private IInversionOfControlResolver Container => this.bootstrapper.Container;

        /// <summary>
        /// Constructor
        /// </summary>
        private DraleZoIntegratorService()
        {            
            bootstrapper = new BootstrapperBase();
            bootstrapper.Boostrapp<ModelExchangerExtensionIntegrationModule>();
        }

        /// <summary>
        /// Dispose not implemented
        /// </summary>
        public void Dispose()
        {
        }

        public IExcelToCoreFileService GetExcelToCoreFileService() => Container.Resolve<IExcelToCoreFileService>();
        public ICoreToExcelFileService GetCoreToExcelFileService() => Container.Resolve<ICoreToExcelFileService>();

        public ICoreToJsonFileService GetCoreToJsonFileService() => Container.Resolve<ICoreToJsonFileService>();
        public IJsonToCoreFileService GetJsonToCoreFileService() => Container.Resolve<IJsonToCoreFileService>();

        /// <summary>
        /// Resolves by the runtime type of T and checks that the result is not null. It then casts
        /// with as, so a resolved object that is not a T becomes null and is passed to Guard with
        /// the message "Cast failed".
        /// </summary>
        public T GetConversionService<T>() where T : class
        {
            var service = Container.ResolveType(typeof(T));
            Guard.IsNotNull(service, nameof(service));
            return Guard.IsNotNull(service as T, "Cast failed");
        }
    }
}
