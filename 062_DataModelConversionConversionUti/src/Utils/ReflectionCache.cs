/*
 * Hands out one ReflectionForType per type, creating it on first request and caching it, so
 * property lists and class guids are computed once per type for this cache instance. Registered
 * fixers adjust the reflection for specific types before it is cached; here only
 * NordevanStructuralLoadCase has one.
 */
using System;
using System.Collections.Generic;
using DataModelConversion.ConversionUtils.Reflection;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace DataModelConversion.ConversionUtils.Utils
{
    public class ReflectionCache
    {
        #region Constructor

        public ReflectionCache()
        {
            _reflectionFixers = new Dictionary<Type, IReflectionFixer>
            {
                { typeof(NordevanStructuralLoadCase), new StructuralLoadCaseReflection() }
            };
        }

        #endregion

        #region Public methods

        public ReflectionForType GetReflection(Type typeForJob)
        {
            if (!_reflectionCache.ContainsKey(typeForJob))
            {
                ReflectionForType finalReflect = new ReflectionForType(typeForJob);
                if (_reflectionFixers.ContainsKey(typeForJob))
                {
                    // The fixer runs once, before caching, so every later caller gets the adjusted
                    // object; any later change to the cached object is shared by all callers as
                    // well.
                    _reflectionFixers[typeForJob].FixReflection(finalReflect);
                }
                _reflectionCache.Add(typeForJob, finalReflect);
            }

            return _reflectionCache[typeForJob];
        }

        #endregion

        #region Private methods

        #endregion

        #region Private member data

        private readonly Dictionary<Type, IReflectionFixer> _reflectionFixers;
        private readonly Dictionary<Type, ReflectionForType> _reflectionCache = new Dictionary<Type, ReflectionForType>();

        #endregion
    }
}
