/*
 * Returns false for INoIocResolve itself, or for a type whose only interface besides IDisposable
 * is INoIocResolve; it returns true for every other type.
 */
using System;
using System.Linq;
using DraneNia.Kernel.Common.Contracts.Integration;

namespace DraneNia.Kernel.Common.Implementation.Extensions
{
    public static class CommonTypeExtensions
    {
        public static bool IsExportedTypesIocNoResolve(this Type item)
        {
            Type no = typeof(INoIocResolve);
            // GetInterfaces includes inherited interfaces, so PipeServer, which also has
            // IPipeServer, counts more than one and gives true.
            if (item == no || no.IsAssignableFrom(item) && item.GetInterfaces()
                .Count(interfaceItem => interfaceItem != typeof(IDisposable)) == 1) return false;

            return true;
        }
    }
}
