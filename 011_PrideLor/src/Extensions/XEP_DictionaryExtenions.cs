/*
 * Extensions for integer-keyed dictionaries of ID-bearing items and for string-keyed counters. The
 * ID helpers derive an item's ID from the IDs already stored and then store the item under that
 * ID, so the key and the item's ID stay equal. The conversion helpers copy the values into new
 * lists, and the counter helpers treat a missing key as zero.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using PrideLor.SharedInterface;

namespace PrideLor.Extensions
{
    public static class XEP_DictionaryExtenions
    {
        /// <summary>
        /// The new ID is one above the largest stored item ID, or 0 when the dictionary is empty:
        /// with IDs 0, 1 and 5 the value gets 6. The search reads item IDs, not keys. The callback
        /// runs after the ID is set but before the item is stored, so it sees the new ID while the
        /// dictionary still lacks the item.
        /// </summary>
        public static void AddCorrectlyWithID<T>(this IDictionary<int, T> dictionary, T value, Action afterSetIDCallBack = null)
            where T : IXEP_IHaveID
        {
            if (dictionary.Count == 0)
            {
                value.ID = 0;
            }
            else
            {
                var orderedDict = dictionary.OrderByDescending(x => x.Value.ID);
                var lastObj = orderedDict.First().Value;
                value.ID = lastObj.ID + 1;
            }

            afterSetIDCallBack?.Invoke();

            dictionary[value.ID] = value;
        }

        /// <summary>
        /// Mirror of AddCorrectlyWithID at the low end: the new ID is one below the smallest, so
        /// with IDs 0 to 3 the value gets -1 and sorts first by ID.
        /// </summary>
        public static void AddOnBeginCorrectlyWithID<T>(this IDictionary<int, T> dictionary, T value)
            where T : IXEP_IHaveID
        {
            if (dictionary.Count == 0)
            {
                value.ID = 0;
            }
            else
            {
                var orderedDict = dictionary.OrderBy(x => x.Value.ID);
                var lastObj = orderedDict.First().Value;
                value.ID = lastObj.ID - 1;
            }

            dictionary[value.ID] = value;
        }

        /// <summary>
        /// Overwrites any item already at index and forces the value's ID to match the key.
        /// </summary>
        public static void ReplaceWithID<T>(this IDictionary<int, T> dictionary, T value, int index) where T : IXEP_IHaveID
        {
            value.ID = index;
            dictionary[index] = value;
        }

        public static ObservableCollection<T> ConvertDB<T>(this IDictionary<int, T> dictionary)
            where T : class
        {
            ObservableCollection<T> listDB = new ObservableCollection<T>();
            foreach (var item in dictionary.Values)
            {
                listDB.Add(item);
            }

            return listDB;
        }

        public static List<T> Convert<T>(this IDictionary<int, T> dictionary)
            where T : class
        {
            var listDB = new List<T>();
            foreach (var item in dictionary.Values)
            {
                listDB.Add(item);
            }

            return listDB;
        }

        /// <summary>
        /// Returns null instead of throwing when compID is absent.
        /// </summary>
        public static T GetItem<T>(this IDictionary<int, T> dictionary, int compID)
            where T : class
        {
            if (dictionary.ContainsKey(compID))
            {
                var temp = dictionary[compID];
                return temp;
            }
            else
                return null;
        }

        /// <summary>
        /// Increments the count for myKey, starting at 1 for a new key: two calls with "a" leave 2.
        /// </summary>
        public static void CurryCounter(this IDictionary<string, int> dictionary, string myKey)
        {
            if (dictionary.ContainsKey(myKey))
            {
                dictionary[myKey] = dictionary[myKey] + 1;
            }
            else
            {
                dictionary[myKey] = 1;
            }
        }

        /// <summary>
        /// Resets only an existing key to 0; a missing key is not added.
        /// </summary>
        public static void ClearCounter(this IDictionary<string, int> dictionary, string myKey)
        {
            if (dictionary.ContainsKey(myKey))
            {
                dictionary[myKey] = 0;
            }
        }

        public static int GetCounter(this IDictionary<string, int> dictionary, string myKey)
        {
            if (dictionary.ContainsKey(myKey))
            {
                return dictionary[myKey];
            }
            else
                return 0;
        }
    }
}
