/*
 * Supplies a TService under the IProxyServiceAdm contract, created through the model exchanger's
 * GetServiceJson factory. ProxyServiceBase creates the service on first use and caches it.
 */
namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Ioc
{
  using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
  using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;

  internal sealed class ProxyServiceAdm<TService> 
    : ProxyServiceBase<TService>, 
    IProxyServiceAdm<TService> 
    where TService : class
  {
    public ProxyServiceAdm(IModelExchangerService modelExchanger)
      : base(modelExchanger, 
        (factory) => factory.GetServiceJson<TService>())
    {
    }
  }
}
