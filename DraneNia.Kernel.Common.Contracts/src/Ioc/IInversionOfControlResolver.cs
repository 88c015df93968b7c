/*
 * Lookup side of the container: one service by generic type, one by runtime Type as plain object,
 * or every service of a collection.
 */
using System;
using System.Collections.Generic;

namespace DraneNia.Kernel.Common.Contracts.Ioc
{
    /// <summary>
    /// resolves registered services
    /// </summary>
    public interface IInversionOfControlResolver
    {
        T Resolve<T>() where T : class;

        object ResolveType(Type type);

        IEnumerable<TService> ResolveCollection<TService>() where TService : class;
    }
}
