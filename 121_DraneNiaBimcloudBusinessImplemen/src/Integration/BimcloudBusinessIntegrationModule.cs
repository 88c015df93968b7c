/*
 * Registers the client's classes in the container that the integrator boots. Five contracts go
 * through RegisterSingletonLazy, and the manager alone through RegisterType.
 */
using DraneNia.Bimcloud.Business.Contracts.Manager;
using DraneNia.Bimcloud.Business.Implementation.Http;
using DraneNia.Bimcloud.Business.Implementation.Manager;
using DraneNia.Bimcloud.Business.Implementation.Setting;
using DraneNia.Bimcloud.Business.Implementation.WebApi;
using DraneNia.Kernel.Common.Implementation.Ioc;

namespace DraneNia.Bimcloud.Business.Integration.Integration
{
    /// <summary>
    /// registers the BIMcloud client
    /// </summary>
    public sealed class BimcloudBusinessIntegrationModule : IntegrationModuleBase
    {
        protected override void ModuleManualRegistrations()
        {
            // HttpClientWrapper holds one HttpClient per instance, so this registration decides
            // how many clients exist.
            IocContainer.RegisterSingletonLazy<IHttpClientWrapper, HttpClientWrapper>();
            IocContainer.RegisterSingletonLazy<IBimcloudConstantsService, BimcloudConstantsService>();
            IocContainer.RegisterSingletonLazy<IBimcloudWebApiUrlConcatenator, BimcloudWebApiUrlConcatenator>();
            IocContainer.RegisterSingletonLazy<IBimcloudWebApiUrlMaker, BimcloudWebApiUrlMaker>();
            IocContainer.RegisterSingletonLazy<IBimcloudWebApi, BimcloudWebApi>();
            IocContainer.RegisterType<IBimcloudWebApiManager, BimcloudWebApiManager>();
        }
    }
}
