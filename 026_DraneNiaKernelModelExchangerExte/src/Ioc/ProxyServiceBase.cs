/*
 * Delays creating a service until it is first requested. GetServiceProxy calls the stored creator
 * with the model exchanger and keeps the result, so later calls return the same instance.
 */
namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.Ioc
{
  using System;

  using GarveNor.CodeContracts;

  using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;

  public class ProxyServiceBase<TService> where TService : class
  {
    private readonly IModelExchangerService modelExchanger;
    private readonly Func<IModelExchangerService, TService> creator;

    private TService modelService;

    public ProxyServiceBase(IModelExchangerService modelExchanger, Func<IModelExchangerService, TService> creator)
    {
      this.creator = creator.IsNotNull(nameof(creator));
      this.modelExchanger = modelExchanger.IsNotNull(nameof(modelExchanger));
    }

    public TService GetServiceProxy()
    {
      // A null result from the creator is not kept, so the creator runs again on the next call.
      return this.modelService ?? (this.modelService = this.creator.Invoke(this.modelExchanger));
    }
  }
}
