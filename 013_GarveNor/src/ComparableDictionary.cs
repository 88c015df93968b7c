using GarveNor.CodeContracts;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GarveNor
{
    /// <summary>
    ///     A dictionary but also comparable. This means that two dictionaries are the same if they have the same key-value pairs in the same order. Therefore,
    ///     {a,b} &lt;&gt; {b,a}.
    /// </summary>
    public sealed class ComparableDictionary<T, TValue> : IDictionary<T, TValue>, IEquatable<ComparableDictionary<T, TValue>>
    {
        #region Constructor

        /// <summary>
        ///     Constructs an empty ComparableDictionary
        /// </summary>
        public ComparableDictionary() : this(false)
        {
        }

        #endregion Constructor

        /// <summary>
        /// Backing store is a list, not a hash table, so insertion order is kept and every key
        /// lookup is a linear scan.
        /// </summary>
        private readonly List<KeyValuePair<T, TValue>> values = new List<KeyValuePair<T, TValue>>();

        /// <summary>
        ///     Constructs a ComparableDictionary. If <paramref name="readOnly" /> is true, this structure becomes an immutable
        ///     dictionary
        /// </summary>
        /// <param name="readOnly">Whether this dictionary is read-only after construction. All fields are frozen if true.</param>
        public ComparableDictionary(bool readOnly)
        {
            // Read-only is fixed at construction; with the parameterless constructor it is false,
            // so a read-only instance can never receive items and stays empty.
            IsReadOnly = readOnly;
        }

        /// <summary>
        ///     Gets an enumerator for this dictionary collection.
        /// </summary>
        /// <returns>An enumerator for this dictionairy.</returns>
        public IEnumerator<KeyValuePair<T, TValue>> GetEnumerator()
        {
            return values.GetEnumerator();
        }

        /// <summary>
        ///     Gets an enumerator for this dictionary collection.
        /// </summary>
        /// <returns>An enumerator for this dictionairy.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Positional access, used by Equals to compare pairs at the same index.
        /// </summary>
        public KeyValuePair<T, TValue> this[int index]
        {
            get
            {
                // Valid read range is 0 to Count - 1; on an empty dictionary no index is accepted.
                Guard.IsInRange(index, 0, values.Count - 1, nameof(index));
                return values[index];
            }

            set
            {
                // Upper bound is Count rather than Count - 1, so setting at index Count appends.
                Guard.IsInRange(index, 0, values.Count, nameof(index));
                // An existing pair with the same key is removed first, which shifts later items
                // left before the insert; the index then refers to the shortened list.
                if (ContainsKey(value.Key))
                {
                    Remove(value.Key);
                }

                this.Add(value, Math.Min(index, values.Count));
            }
        }

        /// <summary>
        ///     Adds an item to the end of the dictionary.
        /// </summary>
        /// <param name="item">The item to add.</param>
        public void Add(KeyValuePair<T, TValue> item) => Add(item, this.values.Count);

        /// <summary>
        ///     Adds an item to the (specified) Index of the dictionary
        /// </summary>
        /// <param name="item">The item to add.</param>
        /// <param name="index">Position to add the Item</param>
        private void Add(KeyValuePair<T, TValue> item, int index)
        {
            if (IsReadOnly)
            {
                throw new InvalidOperationException("This dictionary is read-only, so no new items can be added.");
            }

            // Keeps keys unique, which the Single calls in the key lookups rely on.
            if (this.ContainsKey(item.Key))
            {
                throw new ArgumentException("An item with the same key has already been added.", nameof(item));
            }

            // Insert at Count behaves as an append.
            this.values.Insert(index, item);
        }

        /// <summary>
        ///     Clears the dictionary of all values.
        /// </summary>
        public void Clear()
        {
            if (IsReadOnly)
            {
                throw new InvalidOperationException("This dictionary is read-only, so it cannot be cleared.");
            }

            values.Clear();
        }

        /// <summary>
        ///     Indicates whether a certain item is contained in this dictionary.
        /// </summary>
        /// <param name="item">The item for which to check for its presence.</param>
        /// <returns></returns>
        public bool Contains(KeyValuePair<T, TValue> item) => values.Contains(item);

        /// <summary>
        ///     Copies this dictionary to an array of the same type.
        /// </summary>
        /// <param name="array">The array to copy the dictionary to.</param>
        /// <param name="arrayIndex">The index of the array to copy the elements to.</param>
        public void CopyTo(KeyValuePair<T, TValue>[] array, int arrayIndex)
        {
            Guard.IsNotNull(array, nameof(array));
            Guard.IsNaturalNumber(arrayIndex, nameof(arrayIndex));
            // The target must hold arrayIndex + Count elements; for example arrayIndex 2 and Count
            // 3 needs an array of at least 5.
            Guard.HasAtLeastNElements(array, arrayIndex + Count, nameof(array),
                "The provided array is not big enough to copy the contents of this dictionary to.");

            for (int i = 0; i < values.Count; i++)
            {
                var value = values[i];
                array[arrayIndex + i] = value;
            }
        }

        /// <summary>
        ///     Removes an item from this dictionary.
        /// </summary>
        /// <param name="item">The item to remove from the dictionary.</param>
        /// <returns></returns>
        public bool Remove(KeyValuePair<T, TValue> item)
        {
            if (IsReadOnly)
            {
                throw new InvalidOperationException("This dictionary is read-only, so no items can be removed.");
            }

            // Removes only when both key and value match; a pair with the same key but another
            // value returns false.
            return values.Remove(item);
        }

        /// <summary>
        ///     The amount of items in this dictionary.
        /// </summary>
        /// <returns></returns>
        public int Count => values.Count;

        /// <summary>
        ///     Indicates whether this dictionary is read-only.
        /// </summary>
        /// <returns></returns>
        public bool IsReadOnly { get; }

        /// <summary>
        ///     Adds an item with a certain key and value to this dictionary.
        /// </summary>
        /// <param name="key">The key of the key-value pair that should be added.</param>
        /// <param name="value">The value of the key-value pair that should be added.</param>
        public void Add(T key, TValue value)
        {
            // Null keys are rejected, so Equals on keys never sees a null key.
            Guard.IsNotNull(key, nameof(key));

            if (IsReadOnly)
            {
                throw new InvalidOperationException("This dictionary is read-only, so no new items can be added.");
            }

            if (ContainsKey(key))
            {
                throw new ArgumentException("An item with the same key has already been added", nameof(key));
            }

            var item = new KeyValuePair<T, TValue>(key, value);
            // Appends, so Add order is enumeration order and takes part in equality.
            values.Add(item);
        }

        /// <summary>
        ///     Indicates whether a specified key is present in the dictionary.
        /// </summary>
        /// <param name="key">The key to look for.</param>
        /// <returns></returns>
        public bool ContainsKey(T key)
        {
            Guard.IsNotNull(key, nameof(key));

            // Uses object.Equals, so keys compare by their Equals override and value types are
            // boxed; the cost is O(n) per call.
            return values.Any(x => Equals(x.Key, key));
        }

        /// <summary>
        ///     Removes an item from this dictionary by a given key.
        /// </summary>
        /// <param name="key">The key of the key-value pair to remove.</param>
        /// <returns>Whether removing was successful</returns>
        public bool Remove(T key)
        {
            Guard.IsNotNull(key, nameof(key));

            if (IsReadOnly)
            {
                throw new InvalidOperationException("This dictionary is read-only, so no items can be removed.");
            }

            if (!ContainsKey(key))
            {
                return false;
            }

            // Safe to use Single because Add and the indexer keep keys unique.
            KeyValuePair<T, TValue> item = values.Single(x => Equals(x.Key, key));
            return values.Remove(item);
        }

        /// <summary>
        ///     Tries to get an item from the dictionary
        /// </summary>
        /// <param name="key">The key to find.</param>
        /// <param name="value">The value to assign.</param>
        /// <returns>Whether getting the value with the given key was successful.</returns>
        public bool TryGetValue(T key, out TValue value)
        {
            Guard.IsNotNull(key, nameof(key));

            // The out value is default when the key is absent.
            value = default;

            if (!ContainsKey(key))
            {
                return false;
            }

            value = values.Single(x => Equals(x.Key, key)).Value;
            return true;
        }

        /// <summary>
        ///     Gets a value from the dictionary, when the key is known.
        /// </summary>
        /// <param name="key">The given key.</param>
        /// <returns>The value in the dictionary with the given key</returns>
        public TValue this[T key]
        {
            get
            {
                Guard.IsNotNull(key, nameof(key));

                if (!ContainsKey(key))
                {
                    throw new ArgumentException("No item with the specified key has been added", nameof(key));
                }

                return values.Single(x => Equals(x.Key, key)).Value;
            }
            // The setter skips the null-key check; ContainsKey throws on a null key before
            // anything is written.
            set
            {
                if (ContainsKey(key))
                {
                    // Replacing a value removes the old pair and appends the new one, so the key
                    // moves to the end and equality with other dictionaries can change.
                    Remove(key);
                }

                var item = new KeyValuePair<T, TValue>(key, value);
                Add(item);
            }
        }

        /// <summary>
        ///     Gets all the keys of this dictionary
        /// </summary>
        /// <returns>All keys of this dictionary</returns>
        public ICollection<T> Keys => values.Select(x => x.Key).ToList().AsReadOnly();

        /// <summary>
        ///     Gets all the values of this dictionary.
        /// </summary>
        /// <returns>All values of this dictionary.</returns>
        public ICollection<TValue> Values => values.Select(x => x.Value).ToList().AsReadOnly();

        /// <summary>
        ///     Indicates whether this dictionary is equal to another dictionary. Equal dictionaries have equal key-value pairs in the
        ///     same order.
        ///     This behaviour means that a dictionary {a,b} &lt;&gt; {b,a}.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(ComparableDictionary<T, TValue> other)
        {
            if (other == null) return false;

            if (ReferenceEquals(this, other)) return true;

            if (Count != other.Count)
                return false;

            // Two empty dictionaries are equal; otherwise the loop sets the result.
            bool comparison = values.Count == 0;
            for (int i = 0; i < values.Count; i++)
            {
                // Compares whole pairs at the same position, so the same pairs in another order
                // are unequal.
                comparison = Equals(values[i], other[i]);
                if (!comparison)
                {
                    break;
                }
            }

            return comparison;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is ComparableDictionary<T, TValue> dictionary && Equals(dictionary);
        }

        public override int GetHashCode()
        {
            var hash = 0;

            for (var i = 0; i < values.Count; i++)
            {
                // Each term is multiplied by the same constant and combined with XOR, so the hash
                // ignores order while Equals does not; reordered dictionaries can share a hash.
                // Pairs that cancel under XOR also give 0.
                hash ^= values[i].GetHashCode() * 397;
            }

            return hash;
        }
    }
}
