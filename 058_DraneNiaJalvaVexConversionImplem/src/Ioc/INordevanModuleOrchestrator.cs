/*
 * Declares two internal operations: resolving a service of any reference type, and getting an
 * IScopedServiceProvider scope.
 */
using System.Reflection;
using GarveNor.IOC;
using ModelExchanger.Tortetra.Integration.Bootstrapper;

namespace DraneNia.JalvaVex.Conversion.Implementation.Ioc
{
    /// <summary>
    /// The contract of <see cref="NordevanModuleOrchestrator"/>.
    /// </summary>
    internal interface INordevanModuleOrchestrator
    {
        /// <summary>
        /// The class constraint limits TService to reference types.
        /// </summary>
        TService GetServiceNordevan<TService>() where TService : class;
        IScopedServiceProvider GetNordevanScope();
    }
}
