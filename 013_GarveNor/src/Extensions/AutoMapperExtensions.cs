/*
 * Keeps a shared ReferenceDictionary in AutoMapper's per-call Items bag under the key
 * "ReferenceDictionary", so mapped objects can be registered by name and looked up later in the
 * same mapping run. The Initialize and Set methods create or replace the dictionary on either the
 * caller's mapping options or a ResolutionContext. After that, the AfterMap hook and the Add
 * methods register destination objects, and the Get methods read them back. CopyItems hands the
 * dictionary on to nested Map calls. It must be initialized before any add or lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using GarveNor.Mappers;

namespace GarveNor.Extensions
{
    public static class AutoMapperExtensions
    {
        /// <summary>
        /// Registers every non-null destination produced by this map in the shared dictionary after
        /// AutoMapper has filled it. The optional keyProperty is passed straight through to
        /// AddItem.
        /// </summary>
        public static IMappingExpression<TSource, TDestination> AddDestinationItemToDictionary<TSource, TDestination>(
            this IMappingExpression<TSource, TDestination> mappingExpression,
            Func<TDestination, string> keyProperty = null)
            where TDestination : IHasName
        {
            // AfterMap runs once per mapped object, so each destination is added with the members
            // it has at that point.
            return mappingExpression.AfterMap((source, destination, context) =>
            {
                if ((object)destination == null) return;

                // Throws if no dictionary was initialized for this mapping call.
                var dictionary = GetDictionary(context.Items);
                dictionary.AddItem(destination, keyProperty);
            });
        }

        /// <summary>
        /// The caller supplies the objects here, unlike the AfterMap hook, which registers the
        /// map's own destination.
        /// </summary>
        public static void AddItemsToDictionary<TDestination>(this ResolutionContext context, IEnumerable<TDestination> analysisObjects) where TDestination : IHasName
        {
            var dictionary = GetDictionary(context.Items);

            foreach (var item in analysisObjects)
            {
                dictionary.AddItem(item);
            }
        }

        public static void AddItemToDictionary<TDestination>(this ResolutionContext context, TDestination analysisObject) where TDestination : IHasName
        {
            var dictionary = GetDictionary(context.Items);
            dictionary.AddItem(analysisObject);
        }

        public static Action<IMappingOperationOptions> CopyReferenceDictionary(this ResolutionContext context, params string[] additionalKeysToCopy)
        {
            // Example: CopyReferenceDictionary("Extra") copies the keys "ReferenceDictionary" and
            // "Extra".
            return CopyItems(context, new[] { "ReferenceDictionary" }.Concat(additionalKeysToCopy).ToArray());
        }

        public static Action<IMappingOperationOptions> CopyItems(this ResolutionContext context, params string[] keys)
        {
            // The returned action is meant for the options of a nested Map call. It reads
            // context.Items when the action runs, not when it is built, and it skips keys the
            // context does not hold.
            return opt =>
            {
                foreach (var key in keys)
                {
                    if (context.Items.ContainsKey(key))
                    {
                        opt.Items[key] = context.Items[key];
                    }
                }
            };
        }

        public static IReadOnlyList<IHasName> GetAllItems(this ResolutionContext context)
        {
            var dictionary = GetDictionary(context.Items);
            return dictionary.GetAllItems();
        }

        private static ReferenceDictionary GetDictionary(IDictionary<string, object> items)
        {
            // The IDictionary indexer throws KeyNotFoundException when the key is absent, and the
            // cast fails if another type was stored under it.
            return (ReferenceDictionary)items["ReferenceDictionary"];
        }

        public static IReadOnlyList<T> GetItemsFor<T>(this ResolutionContext context, IEnumerable<string> names) where T : IHasName
        {
            var dictionary = GetDictionary(context.Items);
            return dictionary.GetItemsFor<T>(names);
        }

        public static T GetReferenceObject<T>(this ResolutionContext context, string name) where T: IHasName
        {
            var dictionary = GetDictionary(context.Items);
            return dictionary.GetReferenceObject<T>(name);
        }

        public static T GetDerivedReferenceObject<T>(this ResolutionContext context, string name) where T : IHasName
        {
            var dictionary = GetDictionary(context.Items);
            return dictionary.GetDerivedReferenceObject<T>(name);
        }

        public static IMappingExpression<TSource, TDest> IgnoreAllUnmapped<TSource, TDest>(
            this IMappingExpression<TSource, TDest> expression)
        {
            // Marks every destination member as ignored, not only members that have no source.
            expression.ForAllMembers(opt => opt.Ignore());
            return expression;
        }

        public static void InitializeReferenceDictionary(this IMappingOperationOptions opt)
        {
            // Replaces any dictionary already stored in these options with an empty one.
            opt.Items["ReferenceDictionary"] = new ReferenceDictionary();
        }

        public static void InitializeReferenceDictionary(this IMappingOperationOptions opt, ReferenceDictionary dictionary)
        {
            CodeContracts.Guard.IsNotNull(dictionary, nameof(dictionary));

            opt.Items["ReferenceDictionary"] = dictionary;
        }

        public static void InitializeReferenceDictionary(this ResolutionContext context)
        {
            context.Items["ReferenceDictionary"] = new ReferenceDictionary();        
        }

        public static T SafeGetReferenceObject<T>(this ResolutionContext context, string name) where T : IHasName
        {
            var dictionary = GetDictionary(context.Items);
            return dictionary.SafeGetReferenceObject<T>(name);
        }

        public static void SetReferenceDictionary<TDestination>(this IMappingOperationOptions options, IEnumerable<TDestination> objects) where TDestination : IHasName
        {
            // A fresh dictionary is created first, so objects registered earlier in these options
            // are dropped.
            InitializeReferenceDictionary(options);
            var dictionary = GetDictionary(options.Items);

            foreach (var item in objects)
            {
                dictionary.AddItem(item);
            }
        }

        public static void SetReferenceDictionary<TDestination>(this IMappingOperationOptions options, ReferenceDictionary dictionary) where TDestination : IHasName
        {
            CodeContracts.Guard.IsNotNull(dictionary, nameof(dictionary));

            InitializeReferenceDictionary(options, dictionary);
        }

        public static void SetReferenceDictionaryWithOneItem<TDestination>(this IMappingOperationOptions options, TDestination item) where TDestination : IHasName
        {
            InitializeReferenceDictionary(options);
            var dictionary = GetDictionary(options.Items);
            dictionary.AddItem(item);
        }

        public static void SetReferenceDictionaryWithOneItem<TDestination>(this ResolutionContext context, TDestination item) where TDestination : IHasName
        {
            // Replaces the context's dictionary, so later lookups in this context see only this
            // item.
            InitializeReferenceDictionary(context);
            var dictionary = GetDictionary(context.Items);
            dictionary.AddItem(item);
        }

        public static IMappingExpression<TSource, TDestination> PreCondition<TSource, TDestination>(
            this IMappingExpression<TSource, TDestination> mapping, Func<TSource, bool> condition)
            where TDestination : new()
        {
            // When the condition is false, the constructor yields default(TDestination), which is
            // null for reference types. Because every member is gated by the same predicate,
            // nothing is copied onto that result.
            mapping.ConstructUsing(src => condition(src) ? new TDestination() : default(TDestination));
            mapping.ForAllMembers(opt => opt.PreCondition(condition));
            return mapping;
        }
    }
}
