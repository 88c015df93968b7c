using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveNor.Mappers
{
    /// <summary>
    /// This class is a way to store data in the dependency injection and then retrieve that data later in the scope.
    /// </summary>
    public sealed class ReferenceDictionary : IReferenceDictionary
    {
        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <returns>The count.</returns>
        public int Count => objectDictionary.Count;

        /// <summary>
        /// The object dictionary.
        /// </summary>
        private readonly Dictionary<Type, Dictionary<string, IHasName>> objectDictionary = new Dictionary<Type, Dictionary<string, IHasName>>();

        /// <summary>
        /// Adds the item.
        /// </summary>
        /// <param name="item">Item.</param>
        /// <param name="keyExpression">Key expression.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public void AddItem<T>(T item, Func<T, string> keyExpression = null) where T : IHasName
        {
            // Items are keyed by their runtime type, so a derived instance stored through a
            // base-typed call is not found by exact lookups on the base type.
            var type = item.GetType();
            if (!objectDictionary.ContainsKey(type))
            {
                objectDictionary.Add(type, new Dictionary<string, IHasName>());
            }

            if (keyExpression != null)
            {
                // A duplicate key replaces the earlier item without error.
                objectDictionary[type][keyExpression(item)] = item;
            }
            else
            {
                objectDictionary[type][item.Name] = item;
            }
        }

        /// <summary>
        /// This will throw an exception if the reference doesn't exist.
        /// </summary>
        /// <param name="nameOfObject">Name of object.</param>
        /// <typeparam name="T"></typeparam>
        public T GetReferenceObject<T>(string nameOfObject) where T : IHasName
        {
            var type = typeof(T);
            if (objectDictionary.ContainsKey(type))
            {
                if (objectDictionary[type].ContainsKey(nameOfObject))
                {
                    return (T)objectDictionary[type][nameOfObject];
                }

                throw new KeyNotFoundException($"No entries found for type {type} and object name {nameOfObject}.");
            }

            throw new KeyNotFoundException($"No entries found for type {type.Name}.");
        }

        /// <summary>
        /// This will throw an exception if the reference doesn't exist, but only if the reference doesn't exist
        /// in any derived classes stored in the dictionary.
        /// </summary>
        /// <returns>The derived reference object.</returns>
        /// <param name="nameOfObject">Name of object.</param>
        /// <typeparam name="T"></typeparam>
        public T GetDerivedReferenceObject<T>(string nameOfObject) where T : IHasName
        {
            var type = typeof(T);
            var referenceObject = SafeGetReferenceObject<T>(nameOfObject);

            if (referenceObject == null)
            {
                // Only reached when no item of exactly T has this name; searches every stored type
                // assignable to T, including T itself.
                var keys = objectDictionary.Keys.Where(x => type.IsAssignableFrom(x)).ToArray();

                if (keys.Any())
                {
                    foreach (var key in keys)
                    {
                        if (objectDictionary[key].ContainsKey(nameOfObject))
                        {
                            // A name found under two different derived types is ambiguous and
                            // rejected rather than picking one.
                            if (referenceObject != null)
                            {
                                throw new InvalidOperationException("There are items of a derived type of " + type.Name + " with the same name '" + nameOfObject + "'");
                            }

                            referenceObject = (T)objectDictionary[key][nameOfObject];
                        }
                    }
                }
                else
                {
                    // When derived types exist but none holds the name, the result is default(T),
                    // not an exception.
                    throw new KeyNotFoundException($"No entries found for type {type.Name}.");
                }
            }

            return referenceObject;
        }

        /// <summary>
        /// This wont throw an exception if no items are found.
        /// </summary>
        /// <returns>The reference object.</returns>
        /// <param name="nameOfObject">Name of object.</param>
        /// <typeparam name="T"></typeparam>
        public T SafeGetReferenceObject<T>(string nameOfObject) where T : IHasName
        {
            // Blank names return default(T); passing null through to ContainsKey would throw.
            if (string.IsNullOrWhiteSpace(nameOfObject))
            {
                return default(T);
            }

            var type = typeof(T);
            if (objectDictionary.ContainsKey(type) && objectDictionary[type].ContainsKey(nameOfObject))
            {
                return (T)objectDictionary[type][nameOfObject];
            }

            return default(T);
        }

        /// <summary>
        /// This will throw an exception if no data exists of that type.
        /// </summary>
        /// <returns>The items of type.</returns>
        /// <typeparam name="T"></typeparam>
        public IReadOnlyList<T> GetItemsOfType<T>() where T : IHasName
        {
            var list = SafeGetItemsOfType<T>();
            if (list.Count == 0)
            {
                throw new KeyNotFoundException($"No entries found for type {typeof(T).Name}.");
            }

            return list;
        }

        /// <summary>
        /// This wont throw an exception if no data of that type exists.
        /// </summary>
        /// <returns>The items of type.</returns>
        /// <typeparam name="T"></typeparam>
        public IReadOnlyList<T> SafeGetItemsOfType<T>() where T : IHasName
        {
            var type = typeof(T);
            if (objectDictionary.ContainsKey(type))
            {
                // Only exact-type entries are returned; items stored under derived runtime types
                // are not included.
                return objectDictionary[type].Select(o => o.Value).Cast<T>().ToList();
            }

            return new List<T>();
        }

        /// <summary>
        /// Gets the items for.
        /// </summary>
        /// <returns>The items for.</returns>
        /// <param name="names">Names.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public IReadOnlyList<T> GetItemsFor<T>(IEnumerable<string> names) where T : IHasName
        {
            var type = typeof(T);
            if (objectDictionary.ContainsKey(type))
            {
                // Names with no match are skipped, so the result can be shorter than the input; a
                // duplicate name yields the item twice.
                return names.Where(o => objectDictionary[type].ContainsKey(o)).Select(n => objectDictionary[type][n]).Cast<T>().ToList();
            }

            throw new KeyNotFoundException($"No entries found for type {type.Name}.");
        }

        /// <summary>
        /// Gets the types.
        /// </summary>
        /// <returns>The types.</returns>
        public IReadOnlyList<Type> GetTypes()
        {
            return objectDictionary.Keys.ToList();
        }

        /// <summary>
        /// Gets all items.
        /// </summary>
        /// <returns>All items.</returns>
        public IReadOnlyList<IHasName> GetAllItems()
        {
            return objectDictionary.Values.SelectMany(x => x.Values).ToList();
        }

        /// <summary>
        /// Reset this instance.
        /// </summary>
        public void Reset()
        {
            objectDictionary.Clear();
        }
    }
}
