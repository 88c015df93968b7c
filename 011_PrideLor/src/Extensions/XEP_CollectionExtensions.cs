/*
 * Extension helpers for collections of items and of callbacks. The Add overloads append several
 * items at once and ignore a null array, and the Run overloads invoke each stored delegate in
 * enumeration order with the given arguments, skipping null entries. XEP_AplicationInfo registers
 * its callbacks with Add and fires them with Run.
 */
using System;
using System.Collections.Generic;

namespace PrideLor.Extensions
{
    public static class XEP_CollectionExtensions
    {
        public static bool IsEmpty<T>(this ICollection<T> collection)
        {
            return collection.Count == 0;
        }

        /// <summary>
        /// Passing no callbacks or a null array leaves the collection unchanged; null elements
        /// inside the array are still added, and Run skips them later.
        /// </summary>
        public static void Add(this ICollection<Action> collection, params Action[] callBacks)
        {
            if (callBacks == null)
            {
                return;
            }

            foreach (var item in callBacks)
            {
                collection.Add(item);
            }
        }

        public static void Add<T>(this ICollection<Action<T>> collection, params Action<T>[] callBacks)
        {
            if (callBacks == null)
            {
                return;
            }

            foreach (var item in callBacks)
            {
                collection.Add(item);
            }
        }

        public static void Add<T>(this ICollection<T> collection, params T[] callBacks)
        {
            if (callBacks == null)
            {
                return;
            }

            foreach (var item in callBacks)
            {
                collection.Add(item);
            }
        }

        public static void Run(this IEnumerable<Action> collection)
        {
            foreach (var item in collection)
            {
                item?.Invoke();
            }
        }

        public static void Run<T>(this IEnumerable<Action<T>> collection, T value)
        {
            foreach (var item in collection)
            {
                item?.Invoke(value);
            }
        }

        public static void Run<T, K>(this IEnumerable<Action<T, K>> collection, T value1st, K value2nd)
        {
            foreach (var item in collection)
            {
                item?.Invoke(value1st, value2nd);
            }
        }

        /// <summary>
        /// Unlike Run, this calls job for every item, nulls included, and a null job throws as soon
        /// as there is an item.
        /// </summary>
        public static void MyForEach<T>(this IEnumerable<T> collection, Action<T> job)
        {
            foreach (var item in collection)
            {
                job(item);
            }
        }
    }
}
