/*
 * Supplies tools for two-way enum conversion. ProfileLibraryIdStart splits ids into blocks of 100
 * per library kind, and ConvertorCallBackMaker builds offset functions.
 * NordevanEnumConversionData4Type keeps paired dictionaries from managed values to native ints and
 * back. It uses optional callbacks to shift values and a fallback value when the reverse lookup
 * fails.
 */
using System;
using System.Collections.Generic;

namespace DataModelConversion.ConversionUtils.Enums
{
    public class ProfileLibraryIdStart
    {
        /// <summary>
        /// Block starts: timber 0, geometric 100, concrete 200, thinWelded 300, pairs 400.
        /// </summary>
        public const int c_range = 100;
        public const int c_timber_start = 0;
        public const int c_geometric_start = c_range;
        public const int c_concrete_start = c_range * 2;
        public const int c_thinWelded_start = c_range * 3;
        public const int c_pairs_start = c_range * 4;
    }

    public static class ConvertorCallBackMaker
    {
        public static Func<int, int> ValueAdder(int value)
        {
            // The offset is captured when the function is made. For example, ValueAdder(100)(5)
            // returns 105 and ValueDeducter(100)(105) returns 5.
            return (data) => { return data + value; };
        }

        public static Func<int, int> ValueDeducter(int value)
        {
            return (data) => { return data - value; };
        }
    }

    public class NordevanEnumConversionData4Type
    {
        /// <summary>
        /// MANAGED TO NORDEVAN logs
        /// </summary>
        public Func<int, int>? ConvertorCallBack { private get; set; } = null;
        /// <summary>
        /// NORDEVAN TO NORDEVAN RESOURCE LOGS
        /// </summary>
        public Func<int, int>? ConvertorBackCallBack { private get; set; } = null;

        public object? PositiveConvertBackStrategyValue { private get; set; } = null;

        private IDictionary<object, int> Managed { get; } = new Dictionary<object, int>();
        private IDictionary<int, object> UnManaged { get; } = new Dictionary<int, object>();

        /// <summary>
        /// Writes both directions. A managed key or native value that is already present makes
        /// Dictionary.Add throw.
        /// </summary>
        public void AddItem(object managed, int native)
        {
            Managed.Add(managed, native);
            UnManaged.Add(native, managed);
        }

        public void AddItemOnlyToTortetra(object managed, int native)
        {
            Managed.Add(managed, native);
        }

        /// <summary>
        /// The callback is applied to the stored native value, not to the key. A key that was never
        /// added throws.
        /// </summary>
        public int Convert(object key)
        {
            if (Managed.ContainsKey(key))
            {
                if (ConvertorCallBack != null)
                {
                    return ConvertorCallBack(Managed[key]);
                }
                return Managed[key];
            }
            throw new InvalidOperationException("UnknownEnum ENUM");
        }

        public void AddItemOnlyToNordevan(object managed, int native)
        { 
            UnManaged.Add(native, managed);
        }

        /// <summary>
        /// Looks up the key as given first, then the callback-shifted key, then the fallback value,
        /// and throws if all three fail. Example: with ValueDeducter(100) as the back callback and
        /// only 5 stored, key 105 maps to the object stored for 5.
        /// </summary>
        public object ConvertBack(int key)
        {
            if (UnManaged.ContainsKey(key))
            {
                return UnManaged[key];
            }
            if (ConvertorBackCallBack != null)
            {
                key = ConvertorBackCallBack(key);
            }

            if (UnManaged.ContainsKey(key))
            {
                return UnManaged[key];
            }
            if (PositiveConvertBackStrategyValue != null)
            {
                return PositiveConvertBackStrategyValue;
            }
            throw new InvalidOperationException("Invalid ENUM");
        }
    }
}
