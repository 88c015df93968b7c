/*
 * Holds per-type object configurations keyed by their configured Type and answers lookups against
 * them. GetTypeDependencyTree orders the configured types so that each type comes after the types
 * it depends on, and throws when dependencies cannot be resolved. Each pass of ParseDependencies
 * moves ready types into the queue and returns the rest. The loop repeats until nothing is left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;

namespace GarveNor.FluentConfiguration
{
    public abstract class ObjectConfigurator<T> : IObjectConfigurator<T> where T : IObjectConfiguration<IObjectPropertyConfiguration>
    {
        protected readonly Dictionary<Type, T> Mapping;

        protected ObjectConfigurator(IReadOnlyList<T> configurations)
        {
            Guard.IsNotNull(configurations, nameof(configurations));
            Guard.HasAtLeastNElements(configurations, 1, nameof(configurations));

            Configurations = configurations.ToArray();
            // ToDictionary throws ArgumentException if two configurations share a ConfiguredType.
            Mapping = Configurations.ToDictionary(x => x.ConfiguredType, x => x);
        }

        protected IReadOnlyList<T> Configurations { get; }

        public T GetConfiguration(Type t)
        {
            if (!this.HasConfigurationFor(t))
            {
                // Unknown types throw here rather than surfacing a KeyNotFoundException from the
                // dictionary.
                throw new ArgumentException("Type " + t.Name + " is not configured.");
            }

            return Mapping[t];
        }

        public IReadOnlyList<Type> GetConfiguredTypes()
        {
            return Mapping.Keys.ToArray();
        }

        public bool HasConfigurationFor(Type t)
        {
            return Mapping.ContainsKey(t);
        }

        public Queue<Type> GetTypeDependencyTree()
        {
            // Types whose DependsOn is null or empty go to the queue first, with no ordering
            // check.
            var zeroDependencies = Mapping.Where(x => x.Value.DependsOn() == null || x.Value.DependsOn().Count == 0)
                .Select(x => x.Key)
                .ToArray();

            var someDependencies = Mapping.Where(x => x.Value.DependsOn() != null && x.Value.DependsOn().Count > 0)
                .ToDictionary(x => x.Key, x => x.Value.DependsOn().ToArray());

            // Load all default parents (likely to own a lot of other types)
            var metadata = someDependencies.SelectMany(x => x.Value).Distinct().ToList();

            // Remove these types from metadata that cannot be parents (defaults)
            // Will be parsed later by the parser (as default)
            foreach (var item in someDependencies)
            {
                // What remains in metadata are dependency types that have no dependencies of their
                // own configured. They count as already satisfied, whether they are
                // zero-dependency types or types that are not configured at all.
                if (metadata.Contains(item.Key))
                    metadata.Remove(item.Key);
            }

            var configTypeCount = someDependencies.Count;
            var queueFirstTypes = new Queue<Type>(zeroDependencies);
            var unparsablePairs = new List<KeyValuePair<Type, Type[]>>();


            // Each pass either shrinks the pending set or drops one stuck entry, so the loop ends.
            // Once an entry is dropped, types that depend on it also stall and are dropped in
            // later passes.
            while (configTypeCount != 0)
            {
                // All other types (with dependencies)
                someDependencies = ParseDependencies(someDependencies, queueFirstTypes, metadata);

                // Check if count changed
                if (configTypeCount == someDependencies.Count)
                {
                    // Store last item
                    var enqueueItemWithUnmetDependencies = someDependencies.Last();

                    // Save and warn about cyclic depency!
                    unparsablePairs.Add(enqueueItemWithUnmetDependencies);

                    // Remove from dictionary
                    someDependencies.Remove(enqueueItemWithUnmetDependencies.Key);
                }

                // Store count
                configTypeCount = someDependencies.Count;
            }

            // All dropped entries are reported together as cyclic, with their dependency lists.
            if (unparsablePairs.Count > 0)
                throw new Exception("The following types contain cyclic dependencies in their configurations:"+Environment.NewLine+ string.Join(Environment.NewLine, unparsablePairs.Select(x=>x.Key.Name+" depends on "+string.Join(", ", x.Value.Select(y=>y.Name)))));

            return queueFirstTypes;
        }

        private Dictionary<Type, Type[]> ParseDependencies(Dictionary<Type, Type[]> data, Queue<Type> queue, List<Type> metadata)
        {
            // Example: A has no dependencies, B depends on A, C depends on B. The queue starts as
            // [A] and metadata is {A}. B is enqueued, and C is enqueued in the same pass if
            // visited after B, otherwise in the next pass. The result is A, B, C.
            var result = new Dictionary<Type, Type[]>();

            foreach (var item in data)
            {
                // If item has no dependencies (must be parsed above)
                // OR all dependencies for this type are already in queue
                if ((item.Value.Length == 0) || (item.Value.All(x => queue.Contains(x) || metadata.Contains(x))))
                {
                    queue.Enqueue(item.Key);
                }
                else
                {
                    result.Add(item.Key, item.Value);
                }
            }

            return result;
        }

    }
}
