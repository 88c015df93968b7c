/*
 * Supplies a TService under the IProxyServiceExcel contract, created through the model exchanger's
 * GetServiceExcel factory. ProxyServiceBase creates the service on first use and caches it.
 */
namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Ioc
{
  using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
  using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;

  internal sealed class ProxyServiceExcel<TService> 
    : ProxyServiceBase<TService>, 
    IProxyServiceExcel<TService>
    where TService : class
  {
    public ProxyServiceExcel(IModelExchangerService modelExchanger)
      : base(modelExchanger, 
        (factory) => factory.GetServiceExcel<TService>())
    {
    }
  }
}
