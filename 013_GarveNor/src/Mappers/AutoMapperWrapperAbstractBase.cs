/*
 * Builds one AutoMapper mapper at construction from the profiles in the given assemblies, resolves
 * services through the supplied provider, and forwards every Map call to that mapper. Each call
 * stores the current reference dictionary in the operation's Items under "ReferenceDictionary", so
 * the mapping run can reach it. ClearReferencesMap resets that dictionary and then hands over to
 * the subclass's ClearMaps.
 */
using AutoMapper.Configuration;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GarveNor.Mappers
{
    public abstract class AutoMapperWrapperAbstractBase : IObjectMapper
    {
        private readonly AutoMapper.IMapper mapper;
        /// <summary>
        /// Not readonly: the ReferenceDictionary setter swaps it, and later Map calls pick up the
        /// new instance.
        /// </summary>
        private IReferenceDictionary referenceDictionary;

        public IReferenceDictionary ReferenceDictionary
        {
            get => referenceDictionary;
            set => referenceDictionary = value;
        }

        protected AutoMapperWrapperAbstractBase(
            IServiceProvider serviceProvider,
            IReferenceDictionary referenceDictionary,
            Assembly[] assembliesToScanForAutoMapperProfiles)
        {
            this.referenceDictionary = referenceDictionary;

            var configExpression = new MapperConfigurationExpression();

            // When AutoMapper needs to create an object through its service hook, it asks
            // serviceProvider.GetService for it.
            configExpression.ConstructServicesUsing(serviceProvider.GetService);
            configExpression.AddMaps(assembliesToScanForAutoMapperProfiles);
            // See: https://github.com/AutoMapper/AutoMapper/issues/2464
            configExpression.DisableConstructorMapping();

            var config = new AutoMapper.MapperConfiguration(configExpression);
            mapper = config.CreateMapper();
        }

        public T Map<T>(object obj) where T : class => mapper.Map<T>(obj, AdditionalMappingSettings);

        public T Map<T>(object obj, Action<IDictionary<string, object>> action) where T : class
        {
            return mapper.Map<T>(obj, opt =>
            {
                // The caller's action runs first and the key is written after it, so any entry the
                // action puts under "ReferenceDictionary" is overwritten.
                action.Invoke(opt.Items);
                opt.Items["ReferenceDictionary"] = referenceDictionary;
            });
        }

        public TDestination Map<TSource, TDestination>(TSource source, TDestination destination)
            where TSource : class
            where TDestination : class => mapper.Map(source, destination, AdditionalMappingSettings);

        private void AdditionalMappingSettings<T>(AutoMapper.IMappingOperationOptions<object, T> opt) where T : class
        {
            opt.Items["ReferenceDictionary"] = referenceDictionary;
        }

        private void AdditionalMappingSettings<TSource, TDestination>(AutoMapper.IMappingOperationOptions<TSource, TDestination> opt)
                                                where TSource : class
                                                where TDestination : class
        {
            opt.Items["ReferenceDictionary"] = referenceDictionary;
        }

        public void ClearReferencesMap()
        {
            // The reference dictionary is reset before the subclass clears its own maps.
            referenceDictionary.Reset();

            ClearMaps();
        }

        protected abstract void ClearMaps();
    }
}
