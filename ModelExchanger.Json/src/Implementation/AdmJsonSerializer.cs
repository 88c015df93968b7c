/*
 * Builds the Json.NET settings that import and export share, and the converters behind them. The
 * contract resolver keeps only writable properties. TypeNameHandling.Auto adds a type name where
 * the declared type differs from the object's, and objects met again are written as references.
 * Enums are written by name, UnitsNet quantities as value and unit, and FlexibleEnum values as
 * text. CreateQuantity, IsQuantity and IsFlexibleEnum serve those converters and are public for
 * other code.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using GarveNor;
using ModelExchanger.AnalysisDataModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using UnitsNet;

namespace ModelExchanger.Json.Conversion.Implementation
{
    /// <summary>
    /// The JSON form of the analysis model's objects: the properties that can be set, their type where the
    /// declared one is abstract, objects met again as references, enums by name, quantities as value and unit,
    /// flexible enums as text.
    /// </summary>
    public static class AdmJsonSerializer
    {
        public static JsonSerializerSettings CreateSettings(params JsonConverter[] converters)
        {
            var settings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                PreserveReferencesHandling = PreserveReferencesHandling.Objects,
                ContractResolver = new SettableContractResolver(),
                Culture = CultureInfo.InvariantCulture,
                Formatting = Formatting.Indented,
            };
            // Json.NET uses the first converter whose CanConvert accepts a type, so converters
            // passed in take precedence over the three fixed ones.
            foreach (var converter in converters) settings.Converters.Add(converter);
            settings.Converters.Add(new StringEnumConverter());
            settings.Converters.Add(new QuantityConverter());
            settings.Converters.Add(new FlexibleEnumConverter());
            return settings;
        }

        /// <summary>
        /// A quantity in its value and unit, e.g. 5 and "Meter" of a Length.
        /// </summary>
        public static IQuantity CreateQuantity(Type quantityType, double value, string unit)
        {
            // The unit enum type is found through a default instance of the quantity type.
            // Enum.Parse maps the unit name, e.g. "Meter" on LengthUnit, and throws
            // ArgumentException for an unknown name.
            var unitType = ((IQuantity)Activator.CreateInstance(quantityType)).QuantityInfo.UnitType;
            return Quantity.From(value, (Enum)Enum.Parse(unitType, unit));
        }

        /// <summary>
        /// Unwraps Nullable, so Length? counts as a quantity too.
        /// </summary>
        public static bool IsQuantity(Type type) => typeof(IQuantity).IsAssignableFrom(Nullable.GetUnderlyingType(type) ?? type);

        /// <summary>
        /// Matches only closed FlexibleEnum&lt;T&gt; types themselves, not subclasses.
        /// </summary>
        public static bool IsFlexibleEnum(Type type) => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(FlexibleEnum<>);

        private sealed class SettableContractResolver : DefaultContractResolver
        {
            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
            {
                // Read-only properties are dropped, so the JSON holds only what deserialization
                // can set back.
                return base.CreateProperties(type, memberSerialization).Where(property => property.Writable).ToList();
            }
        }

        private sealed class QuantityConverter : JsonConverter
        {
            /// <summary>
            /// Quantity structs and their Nullable forms qualify, because Nullable&lt;T&gt; is
            /// itself a value type and IsQuantity unwraps it.
            /// </summary>
            public override bool CanConvert(Type objectType) => objectType.IsValueType && IsQuantity(objectType);

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                var quantity = (IQuantity)value;
                // Writes e.g. {"Value": 5.0, "Unit": "Meter"}, with the value as a double and the
                // unit's enum name.
                new JObject { ["Value"] = (double)quantity.Value, ["Unit"] = quantity.Unit.ToString() }.WriteTo(writer);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null) return null;
                var data = JObject.Load(reader);
                // The Nullable wrapper is removed so CreateQuantity builds the underlying
                // quantity.
                return CreateQuantity(Nullable.GetUnderlyingType(objectType) ?? objectType, (double)data["Value"], (string)data["Unit"]);
            }
        }

        private sealed class FlexibleEnumConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) => IsFlexibleEnum(objectType);

            /// <summary>
            /// Reading calls the type's string constructor with this text, so a value round-trips
            /// only if its ToString gives text that constructor accepts.
            /// </summary>
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => writer.WriteValue(value.ToString());

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                return reader.TokenType == JsonToken.Null ? null : Activator.CreateInstance(objectType, (string)reader.Value);
            }
        }
    }
}
