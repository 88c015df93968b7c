/*
 * Converts enums, nullable or not, to ints. A chosen default value can be turned into null.
 */
using System;

namespace GarveNor.Extensions
{
    public static class EnumExtensions
    {
        public static int ToInt<TEnum>(this TEnum? value, TEnum defaultValue ) where TEnum : struct
        {
            // Null yields the int of defaultValue.
            if (!value.HasValue) return Convert.ToInt32(defaultValue);

            return Convert.ToInt32(value);
        }

        public static int? ToIntDefaultNull<TEnum>(this TEnum? value, TEnum defaultValue) where TEnum : struct
        {
            if (!value.HasValue) return null;

            return ToIntDefaultNull(value.Value, defaultValue);
        }

        public static int? ToIntDefaultNull<TEnum>(this TEnum value, TEnum defaultValue) where TEnum : struct
        {
            var valueInt = Convert.ToInt32(value);
            var defaultValueInt = Convert.ToInt32(defaultValue);

            // Example: with defaultValue None = 0, None gives null and a member worth 2 gives 2.
            return valueInt == defaultValueInt ? (int?)null : valueInt;
        }
    }
}
