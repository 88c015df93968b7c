/*
 * Wraps an AutoMapper mapper so that every mapping call carries one shared reference dictionary in
 * the mapping options under the key "ReferenceDictionary". Type converters can then resolve
 * objects that were mapped earlier. The dictionary lives across calls until ClearReferencesMap
 * resets it, so callers clear it before converting a whole model.
 */
using GarveNor.CodeContracts;
using GarveNor.Mappers;
using System;
using System.Collections.Generic;
using IMapper = AutoMapper.IMapper;

namespace ModelExchanger.Tortetra.Conversion.Implementation
{
    public sealed class NordevanAutoMapperWrapper : IObjectMapper
    {
        private readonly IMapper mapper;
        private IReferenceDictionary referenceDictionary;

        public NordevanAutoMapperWrapper(IMapper mapper, IReferenceDictionary referenceDictionary)
        {
            this.mapper = mapper.IsNotNull(nameof(mapper));
            this.referenceDictionary = referenceDictionary.IsNotNull(nameof(referenceDictionary));
        }

        public T Map<T>(object obj) where T : class
        {
            return mapper.Map<T>(obj, options => options.Items["ReferenceDictionary"] = referenceDictionary);
        }

        public T Map<T>(object obj, Action<IDictionary<string, object>> action) where T : class
        {
            return mapper.Map<T>(obj, options =>
            {
                // The caller's action runs before the dictionary entry is written, so anything it
                // puts under "ReferenceDictionary" is overwritten.
                action(options.Items);
                options.Items["ReferenceDictionary"] = referenceDictionary;
            });
        }

        public TDestination Map<TSource, TDestination>(TSource source, TDestination destination) where TSource : class where TDestination : class
        {
            return mapper.Map<TSource, TDestination>(source, destination, options => options.Items["ReferenceDictionary"] = referenceDictionary);
        }

        public void ClearReferencesMap()
        {
            // Calls Reset on the current dictionary; the same instance stays attached to later Map
            // calls.
            referenceDictionary.Reset();
        }

        public IReferenceDictionary ReferenceDictionary
        {
            get => referenceDictionary;
            set => referenceDictionary = value;
        }
    }
}
