/*
 * Declares conversions between enum values and text in both directions. Most come in a generic
 * form and, where both appear, in a form taking the enum Type and an object value, for callers
 * that know the type only at run time.
 */
using System;

namespace GarveNor.Mappers
{
    /// <summary>
    /// Turns enum values into display text and back.
    /// </summary>
    public interface IEnumMapper
    {
        string GetString4StringEnum<TEnum>(string cssProp, TEnum? defaultEnum) where TEnum : struct;

        TEnum GetEnum4String<TEnum>(string cssProp, TEnum defaultEnum) where TEnum : struct;

        string EnumToString<T>(T value);

        string EnumToString(Type enumType, object enumValue);

        string EnumToStringNoSpaces(Type enumType, object enumValue);

        T StringToEnum<T>(string value);

        object StringToEnum(Type enumType, string value);
    }
}
