/*
 * Supplies a TService under the IProxyServiceBimPlus contract, created through the model
 * exchanger's GetServiceBimPlus factory. ProxyServiceBase creates the service on first use and
 * caches it.
 */
namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Ioc
{
  using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
  using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;

  internal sealed class ProxyServiceBimPlus<TService> 
    : ProxyServiceBase<TService>, 
    IProxyServiceBimPlus<TService> where TService : class
  {
    public ProxyServiceBimPlus(IModelExchangerService modelExchanger)
      : base(modelExchanger, 
        (factory) => factory.GetServiceBimPlus<TService>())
    {
    }
  }
}
