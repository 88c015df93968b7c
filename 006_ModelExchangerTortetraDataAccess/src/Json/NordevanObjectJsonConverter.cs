using GarveNor.CodeContracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using System;
using System.Linq;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Json
{
    /// <summary>
    /// Serializes Nordevan objects structure into json.
    /// It is used for serialization and deserialization of Nordevan XML in the Webservice.
    /// </summary>
    /// <seealso cref="Newtonsoft.Json.JsonConverter" />
    public class NordevanObjectJsonConverter : JsonConverter
    {
        /// <summary>
        /// Maps each model type to its class identifier. A type that is not in this map is never
        /// converted here.
        /// </summary>
        private readonly NordevanGuids _guids;

        /// <summary>
        /// Gets a value indicating whether this <see cref="JsonConverter"/> can read JSON directly. False due to the custom serialization process.
        /// </summary>
        /// <returns>
        /// True if this <see cref="JsonConverter"/> can read JSON directly; otherwise, false.
        /// </returns>
        public override bool CanRead { get; } = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="NordevanObjectJsonConverter"/>.
        /// </summary>
        /// <param name="guids">The guids.</param>
        /// <exception cref="ArgumentNullException">guids</exception>
        public NordevanObjectJsonConverter(NordevanGuids guids)
        {
            _guids = Guard.IsNotNull(guids, nameof(guids));
        }

        /// <summary>
        /// Writes the JSON representation of the object.
        /// </summary>
        /// <param name="writer">The <see cref="JsonWriter"/> to write to.</param>
        /// <param name="value">The value.</param>
        /// <param name="serializer">The calling serializer.</param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The current converter is left out of the local serializer, otherwise
            // JToken.FromObject would call this WriteJson again for the same value and never stop.
            var localSerializer = CreateLocalSerializer(serializer, this);

            // The whole value is turned into a token tree first, so the Guid property can be added
            // before it is written.
            JToken jObject = JToken.FromObject(value, localSerializer);

            // Values that are not JSON objects, such as arrays or primitive values, cannot carry a
            // Guid property and are written as they are.
            if (jObject.Type != JTokenType.Object)
            {
                jObject.WriteTo(writer);
            }
            else
            {
                // This indexer throws on an unmapped type. CanConvert keeps such types away when
                // the call comes through the serializer.
                Guid guid = _guids.TypeForGuid[value.GetType()];

                // A mapping to an empty Guid makes the value be skipped, so no object token is
                // written for it. A property whose name is already written gets a null value.
                if (guid == Guid.Empty)
                {
                    if (writer.WriteState == WriteState.Property)
                    {
                        writer.WriteNull();
                    }
                    return;
                }

                var jsonObj = (JObject)jObject;

                // The Guid goes in front of the other properties. Unlike the flat converter,
                // nested Nordevan objects stay as full objects here.
                jsonObj.AddFirst(new JProperty("Guid", guid));

                jsonObj.WriteTo(writer);
            }
        }

        /// <summary>
        /// Reads the JSON representation of the object.
        /// </summary>
        /// <param name="reader">The <see cref="JsonReader"/> to read from.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="existingValue">The existing value of object being read.</param>
        /// <param name="serializer">The calling serializer.</param>
        /// <returns>
        /// The object value.
        /// </returns>
        /// <exception cref="NotImplementedException">Unnecessary because CanRead is false. The type will skip the converter.</exception>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotImplementedException("Unnecessary because CanRead is false. The type will skip the converter.");
        }

        /// <summary>
        /// Determines whether this instance can convert the specified object type.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <returns>
        ///   <c>true</c> if this instance can convert the specified object type; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanConvert(Type objectType)
        {
            // The null check must come first, because ContainsKey throws on a null key.
            if (objectType is null || !_guids.TypeForGuid.ContainsKey(objectType))
            {
                return false;
            }

            // Only concrete classes that implement INordevanObject qualify, so abstract bases and
            // interfaces are never claimed even when they are in the map.
            return typeof(INordevanObject).IsAssignableFrom(objectType) && objectType.IsClass && !objectType.IsAbstract;
        }

        /// <summary>
        /// Creates new (internal) JSON serializer (and removes current converter).
        /// </summary>
        /// <param name="serializer">The current serializer.</param>
        /// <param name="currentConverter">The current converter.</param>
        /// <returns>The new <see cref="JsonSerializer"/>.</returns>
        private static JsonSerializer CreateLocalSerializer(JsonSerializer serializer, JsonConverter currentConverter)
        {
            // Mirrors every setting of the outer serializer. Only the converter list differs.
            var localSerializer = new JsonSerializer
            {
                Culture = serializer.Culture,
                CheckAdditionalContent = serializer.CheckAdditionalContent,
                Context = serializer.Context,
                ContractResolver = serializer.ContractResolver,
                TypeNameHandling = serializer.TypeNameHandling,
                TypeNameAssemblyFormatHandling = serializer.TypeNameAssemblyFormatHandling,
                Formatting = serializer.Formatting,
                ConstructorHandling = serializer.ConstructorHandling,
                DateFormatHandling = serializer.DateFormatHandling,
                DateFormatString = serializer.DateFormatString,
                DateParseHandling = serializer.DateParseHandling,
                DateTimeZoneHandling = serializer.DateTimeZoneHandling,
                DefaultValueHandling = serializer.DefaultValueHandling,
                EqualityComparer = serializer.EqualityComparer,
                FloatFormatHandling = serializer.FloatFormatHandling,
                FloatParseHandling = serializer.FloatParseHandling,
                MaxDepth = serializer.MaxDepth,
                MetadataPropertyHandling = serializer.MetadataPropertyHandling,
                MissingMemberHandling = serializer.MissingMemberHandling,
                NullValueHandling = serializer.NullValueHandling,
                ObjectCreationHandling = serializer.ObjectCreationHandling,
                PreserveReferencesHandling = serializer.PreserveReferencesHandling,
                ReferenceLoopHandling = serializer.ReferenceLoopHandling,
                ReferenceResolver = serializer.ReferenceResolver,
                SerializationBinder = serializer.SerializationBinder,
                StringEscapeHandling = serializer.StringEscapeHandling,
                TraceWriter = serializer.TraceWriter
            };

            // There should not by any issues with the reverence, because of nature of json converters and the localSerializer is newly created for the purpose of local objects' serialization and object is written directly to output stream.
            foreach (var converter in serializer.Converters.Where(x => x != currentConverter))
            {
                localSerializer.Converters.Add(converter);
            }
            return localSerializer;
        }

    }
}
