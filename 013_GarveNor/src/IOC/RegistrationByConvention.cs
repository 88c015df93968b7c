using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace GarveNor.IOC
{
    /// <summary>
    /// Finds registrations by convention: every non-generic interface declared in the scanned assemblies that
    /// exactly one concrete class there implements is registered to that class.
    /// </summary>
    public class RegistrationByConvention
    {
        /// <param name="assemblies">Assemblies whose interfaces and classes are scanned.</param>
        /// <param name="typeFilter">Classes to consider; null takes every class.</param>
        /// <param name="excludedInterfaces">Interfaces that are registered otherwise or not at all.</param>
        /// <param name="includeNonPublicTypes">Whether internal interfaces and classes take part as well.</param>
        public IEnumerable<RegistrationDTO> GetAllRegistrationsByConvention(Assembly[] assemblies, Func<Type, bool> typeFilter, ISet<Type> excludedInterfaces, bool includeNonPublicTypes)
        {
            var types = assemblies.SelectMany(x => includeNonPublicTypes ? x.GetTypes() : x.GetExportedTypes()).ToArray();
            var interfaces = new HashSet<Type>(types.Where(x => x.IsInterface && !x.IsGenericTypeDefinition && (excludedInterfaces == null || !excludedInterfaces.Contains(x))));
            var classes = types.Where(x => x.IsClass && !x.IsAbstract && !x.IsGenericTypeDefinition && (typeFilter == null || typeFilter(x)));

            return classes
                .SelectMany(implementation => implementation.GetInterfaces().Where(interfaces.Contains).Select(service => new RegistrationDTO(service, implementation)))
                .GroupBy(x => x.InterfaceType)
                .Where(x => x.Count() == 1)
                .Select(x => x.Single())
                .ToList();
        }
    }
}
