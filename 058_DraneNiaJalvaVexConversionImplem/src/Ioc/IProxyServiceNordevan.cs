/*
 * Combines IProxyService with the INoIocResolve marker into one internal proxy contract for
 * reference-type Nordevan services.
 */
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using DraneNia.Kernel.Common.Contracts.Integration;


namespace DraneNia.JalvaVex.Conversion.Implementation.Ioc {
    internal interface IProxyServiceNordevan<TService> : IProxyService<TService>, INoIocResolve where TService : class { }
}
