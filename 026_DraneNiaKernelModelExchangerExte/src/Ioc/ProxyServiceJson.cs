/*
 * Supplies a TService under the IProxyServiceJson contract, created through the model exchanger's
 * GetServiceJson factory. ProxyServiceBase creates the service on first use and caches it.
 */
namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Ioc
{
  using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
  using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;

  internal sealed class ProxyServiceJson<TService> 
    : ProxyServiceBase<TService>, 
    IProxyServiceJson<TService>
    where TService : class
  {
    public ProxyServiceJson(IModelExchangerService modelExchanger)
      : base(modelExchanger, 
        (factory) => factory.GetServiceJson<TService>())
    {
    }
  }
}
