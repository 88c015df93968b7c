/*
 * Declares a store of named objects for one mapping run. Items are added by type under a key and
 * looked up by type and name, either singly or in groups. They can also be listed by type or all
 * together, and Reset clears them.
 */
using System;
using System.Collections.Generic;

namespace GarveNor.Mappers
{
    /// <summary>
    /// Holds the named objects of one mapping run, by type and name.
    /// </summary>
    public interface IReferenceDictionary
    {
        int Count { get; }

        void AddItem<T>(T item, Func<T, string> keyExpression = null) where T : IHasName;

        T GetReferenceObject<T>(string nameOfObject) where T : IHasName;

        T GetDerivedReferenceObject<T>(string nameOfObject) where T : IHasName;

        T SafeGetReferenceObject<T>(string nameOfObject) where T : IHasName;

        IReadOnlyList<T> GetItemsOfType<T>() where T : IHasName;

        IReadOnlyList<T> SafeGetItemsOfType<T>() where T : IHasName;

        IReadOnlyList<T> GetItemsFor<T>(IEnumerable<string> names) where T : IHasName;

        IReadOnlyList<Type> GetTypes();

        IReadOnlyList<IHasName> GetAllItems();

        void Reset();
    }
}
