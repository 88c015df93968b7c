using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using GarveNor.CodeContracts;
using GarveNor.Exceptions;
using GarveNor.Extensions;

namespace GarveNor.Mappers
{
    /// <summary>
    /// Maps enum values to display text and back, preferring translations from the locator and
    /// otherwise falling back to the field name. Reverse lookups are built lazily per enum type and
    /// cached in a plain dictionary with no locking.
    /// </summary>
    public abstract class AbstractEnumMapper : IEnumMapper
    {
        /// <summary>
        /// The translator.
        /// </summary>
        private readonly IEnumMapperTranslationLocator _translator;

        /// <summary>
        /// The string to enum dictionary.
        /// </summary>
        private readonly Dictionary<Type, Dictionary<string, object>> stringToEnumDictionary = new Dictionary<Type, Dictionary<string, object>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AbstractEnumMapper"/> class.
        /// </summary>
        /// <param name="resourceLocator">
        /// The resource locator.
        /// </param>
        public AbstractEnumMapper(IEnumMapperTranslationLocator resourceLocator)
        {
            Guard.IsNotNull(resourceLocator, nameof(resourceLocator));
            _translator = resourceLocator;
        }

        /// <summary>
        /// Gets the string 4 string enum.
        /// </summary>
        /// <returns>The string 4 string enum.</returns>
        /// <param name="cssProp">Css property.</param>
        /// <param name="defaultEnum">Default enum.</param>
        /// <typeparam name="TEnum">The 1st type parameter.</typeparam>
        public string GetString4StringEnum<TEnum>(string cssProp, TEnum? defaultEnum) where TEnum : struct
        {
            // If the translated lookup fails, the raw default name is tried through the translator
            // next, and only then returned untranslated.
            var cssEnumString = defaultEnum.ToString();
            var wasException = false;
            try
            {
                cssEnumString = EnumToString(typeof(TEnum), cssProp);
            }
            catch (Exception)
            {
                cssEnumString = defaultEnum.HasValue ? defaultEnum.Value.ToString() : null;
                wasException = true;
            }

            // A null result also arrives when cssProp is null, so that case still gets the
            // translated default.
            if (wasException || cssEnumString == null || (cssProp != null && !Enum.IsDefined(typeof(TEnum), cssProp)))
            {
                try
                {
                    cssEnumString = EnumToString(typeof(TEnum), defaultEnum.HasValue ? defaultEnum.Value.ToString() : null);
                }
                catch (Exception)
                {
                    cssEnumString = defaultEnum.HasValue ? defaultEnum.Value.ToString() : null;
                }
            }

            return cssEnumString;
        }

        /// <summary>
        /// Gets the enum 4 string.
        /// </summary>
        /// <returns>The enum 4 string.</returns>
        /// <param name="cssProp">Css property.</param>
        /// <param name="defaultEnum">Default enum.</param>
        /// <typeparam name="TEnum">The 1st type parameter.</typeparam>
        public TEnum GetEnum4String<TEnum>(string cssProp, TEnum defaultEnum) where TEnum : struct
        {
            var enumValue = defaultEnum;
            // Null or empty input never reaches the parser and yields the caller's default.
            if (string.IsNullOrEmpty(cssProp))
            {
                return enumValue;
            }

            try
            {
                // An unknown string makes StringToEnum return null, and unboxing null to TEnum
                // throws, which the catch turns into the default.
                enumValue = (TEnum)StringToEnum(typeof(TEnum), cssProp);
            }
            catch (Exception)
            {
                enumValue = defaultEnum;
            }

            return enumValue;
        }

        /// <summary>
        /// Converts a CSS enum value to a string
        /// </summary>
        /// <returns>The string.</returns>
        /// <param name="value">CSS value.</param>
        public string EnumToString<T>(T value)
        {
            return EnumToString(typeof(T), value);
        }

        /// <summary>
        /// Converts a CSS enum value to a string
        /// </summary>
        /// <param name="enumType">The enum type.</param>
        /// <param name="enumValue">The enum value.</param>
        /// <returns></returns>
        public string EnumToString(Type enumType, object enumValue)
        {
            return EnumToStringInternal(enumType, enumValue, true);
        }

        /// <summary>
        /// Enums to string no spaces.
        /// </summary>
        /// <returns>The to string no spaces.</returns>
        /// <param name="enumType">Enum type.</param>
        /// <param name="enumValue">Enum value.</param>
        public string EnumToStringNoSpaces(Type enumType, object enumValue)
        {
            return EnumToStringInternal(enumType, enumValue, false);
        }

        /// <summary>
        /// Enums to string internal.
        /// </summary>
        /// <returns>The to string internal.</returns>
        /// <param name="enumType">Enum type.</param>
        /// <param name="enumValue">Enum value.</param>
        /// <param name="addSpacesBetweenCases">If set to <c>true</c> add spaces between cases.</param>
        public string EnumToStringInternal(Type enumType, object enumValue, bool addSpacesBetweenCases)
        {
            // Nullable<TEnum> is unwrapped so "MyEnum?" is accepted the same as "MyEnum".
            var correctType = GetCorrectType(enumType);
            if (!correctType.IsEnum)
            {
                throw new ArgumentException("Type provided (" + correctType.Name + ") is not an enum type", nameof(enumType));
            }

            if (enumValue == null)
            {
                return null;
            }

            // Enum.IsDefined throws when the value's type does not match the enum's underlying or
            // enum type; callers above rely on catching that.
            if (!Enum.IsDefined(correctType, enumValue))
            {
                return "Undefined";
            }

            // Resource keys take the form "TypeName_ValueName", for example "Color_DarkRed"; the
            // same format is used when loading reverse mappings.
            var translation = _translator.GetString($"{correctType.Name}_{enumValue}");
            if (!string.IsNullOrWhiteSpace(translation))
            {
                return translation;
            }

            // Without a translation, "DarkRed" becomes "Dark Red" only when spacing is requested.
            return addSpacesBetweenCases ? enumValue.ToString().AddSpacesBetweenCases(true) : enumValue.ToString();
        }

        /// <summary>
        /// Converts a CSS enum value to it's equivalent .NET enum type
        /// </summary>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public T StringToEnum<T>(string value)
        {
            var result = StringToEnum(typeof(T), value);
            // Null means no match; it is allowed only when T itself is nullable, otherwise the
            // failure is reported as an exception.
            if (result == null && Nullable.GetUnderlyingType(typeof(T)) == null)
            {
                throw new ModelExchangerException("Failed to parse '" + value + "' as " + typeof(T).Name + " enumeration value");
            }

            return (T)result;
        }

        /// <summary>
        /// Converts a CSS enum value to it's equivalent .NET enum type
        /// </summary>
        /// <param name="enumType">.NET enum type to convert to.</param>
        /// <param name="value"> CSS enum value converted to string.</param>
        /// <returns></returns>
        public object StringToEnum(Type enumType, string value)
        {
            var correctType = GetCorrectType(enumType);
            if (!correctType.IsEnum)
            {
                throw new ArgumentException("Type provided (" + correctType.Name + ") is not an enum type", nameof(correctType));
            }

            // Blank input returns default(enumType): null for a nullable type, or the zero value
            // for a plain enum, even if zero is not a defined member.
            if (string.IsNullOrWhiteSpace(value))
            {
                return GetTypeDefaultValue(enumType);
            }

            if (!stringToEnumDictionary.ContainsKey(correctType))
            {
                LoadMappingsFor(correctType);
            }

            var mapping = stringToEnumDictionary[correctType];
            if (mapping.ContainsKey(value))
            {
                return mapping[value];
            }

            return null;
        }

        /// <summary>
        /// Each value is reachable by name, spaced name, integer text and every translation, all
        /// case-insensitively; later entries silently overwrite earlier ones that collide.
        /// </summary>
        private void LoadMappingsFor(Type correctType)
        {
            if (!stringToEnumDictionary.ContainsKey(correctType))
            {
                var enums = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                var values = Enum.GetValues(correctType);
                foreach (var value in values)
                {
                    var field = Enum.GetName(correctType, value);

                    enums[field] = value;
                    var spacedFieldName = field.AddSpacesBetweenCases(false);
                    enums[spacedFieldName] = value;
                    // The value is converted to the enum's underlying type to get its numeric text.
                    var intValue = Convert.ChangeType(value, Enum.GetUnderlyingType(correctType));
                    enums[intValue.ToString()] = value;

                    var enumResourceKey = $"{correctType.Name}_{field}";
                    var translations = _translator.GetTranslations(enumResourceKey);
                    foreach (var translation in translations)
                    {
                        enums[translation] = value;
                    }
                }

                stringToEnumDictionary[correctType] = enums;
            }
            else
            {
                Trace.WriteLine("ok");
            }
        }

        private object GetTypeDefaultValue(Type t)
        {
            if (t.IsValueType)
            {
                return Activator.CreateInstance(t);
            }

            return null;
        }

        private Type GetCorrectType(Type t)
        {
            return Nullable.GetUnderlyingType(t) ?? t;
        }
    }
}
