/*
 * Holds the configured type, its property configurations and the types it depends on. Derived
 * classes fill the protected lists, and readers see them through read-only views of those same
 * lists, so later additions show up there.
 */
using System;
using System.Collections.Generic;
using GarveNor.CodeContracts;

namespace GarveNor.FluentConfiguration
{
    /// <summary>
    /// Base of a per-type configuration; a derived class adds its properties and dependencies in its constructor.
    /// </summary>
    public abstract class ObjectConfiguration<TProperty> : IObjectConfiguration<TProperty> where TProperty : IObjectPropertyConfiguration
    {
        private readonly List<Type> dependsOn = new List<Type>();

        protected ObjectConfiguration(Type configuredType)
        {
            ConfiguredType = Guard.IsNotNull(configuredType, nameof(configuredType));
        }

        public Type ConfiguredType { get; }

        public IReadOnlyList<TProperty> Properties => ConfiguredProperties;

        protected List<TProperty> ConfiguredProperties { get; } = new List<TProperty>();

        public IReadOnlyList<Type> DependsOn() => dependsOn;

        /// <summary>
        /// Appends in call order; a type named twice is kept twice, not merged.
        /// </summary>
        protected void DependsOn(params Type[] types)
        {
            dependsOn.AddRange(Guard.IsNotNull(types, nameof(types)));
        }
    }
}
