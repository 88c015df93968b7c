using System;
using System.Collections.Generic;

namespace GarveNor.Mappers
{
    /// <summary>
    /// Maps objects into other types; the mappings read the <see cref="ReferenceDictionary"/> to resolve objects by name.
    /// </summary>
    public interface IObjectMapper
    {
        IReferenceDictionary ReferenceDictionary { get; set; }

        T Map<T>(object obj) where T : class;

        T Map<T>(object obj, Action<IDictionary<string, object>> action) where T : class;

        TDestination Map<TSource, TDestination>(TSource source, TDestination destination)
            where TSource : class
            where TDestination : class;

        void ClearReferencesMap();
    }
}
