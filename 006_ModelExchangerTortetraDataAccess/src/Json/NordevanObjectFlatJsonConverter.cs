using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GarveNor.CodeContracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Json
{
    /// <summary>
    /// Serializes Nordevan inner objects structure into json name string. 
    /// It is used for serialization and deserialization of Nordevan XML in the Webservice.
    /// </summary>
    /// <seealso cref="Newtonsoft.Json.JsonConverter" />
    public sealed class NordevanObjectFlatJsonConverter : JsonConverter
    {
        /// <summary>
        /// Maps each model type to its class identifier. WriteJson and CanConvert both look types
        /// up here, so a type missing from it is never handled by this converter.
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
        /// Initializes a new instance of the <see cref="NordevanObjectFlatJsonConverter"/>.
        /// </summary>
        /// <param name="guids">The guids.</param>
        /// <exception cref="ArgumentNullException">guids</exception>
        public NordevanObjectFlatJsonConverter(NordevanGuids guids)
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
            // The local serializer leaves this converter out, so the FromObject call below does
            // not come back into WriteJson for the same value and recurse without end.
            var localSerializer = CreateLocalSerializer(serializer, this);

            // Builds the token tree first rather than writing straight to the writer, so the Guid
            // property can be put in front and nested objects swapped for names before anything is
            // written.
            JToken jObject = JToken.FromObject(value, localSerializer);

            // Anything that does not serialize as a JSON object has nowhere to hold a Guid
            // property, so it is written through unchanged.
            if (jObject.Type != JTokenType.Object)
            {
                jObject.WriteTo(writer);
            }
            else
            {
                // The indexer throws if the type is missing from TypeForGuid. CanConvert only
                // accepts mapped types, so the lookup holds when the call comes through the
                // serializer.
                Guid guid = _guids.TypeForGuid[value.GetType()];

                // A type mapped to an empty Guid writes no object. An array then gets no
                // value token for it; a property whose name is already written gets null.
                if (guid == Guid.Empty)
                {
                    if (writer.WriteState == WriteState.Property)
                    {
                        writer.WriteNull();
                    }
                    return;
                }

                var jsonObj = (JObject)jObject;

                // AddFirst makes "Guid" the first property of the object, so a reader sees the
                // class identifier before the data.
                jsonObj.AddFirst(new JProperty("Guid", guid));

                // This must run after the Guid is added, because it works on the same JObject and
                // only touches properties whose type derives from NordevanBaseElement.
                FlattenInnerNordevanObjects(jsonObj, value);

                jsonObj.WriteTo(writer);
            }
        }

        /// <summary>
        /// Replaces each non-null property whose declared type derives from NordevanBaseElement with
        /// that element's Name. For example, a member value becomes "Member": "B1" instead of a
        /// nested object. Null properties keep whatever the serializer wrote for them.
        /// </summary>
        private void FlattenInnerNordevanObjects(JObject jsonObj, object obj)
        {
            Type objType = obj.GetType();

            // IsSubclassOf is false for NordevanBaseElement itself and for interface types, so a
            // property declared with exactly one of those types is left nested.
            IReadOnlyList<PropertyInfo> innerNordevanInstances = objType.GetProperties()
                .Where(prop => prop.PropertyType.IsSubclassOf(typeof(NordevanBaseElement))).ToList();

            foreach (PropertyInfo innerNordevanProp in innerNordevanInstances)
            {
                var innerNordevan = (NordevanBaseElement)innerNordevanProp.GetValue(obj);

                if (innerNordevan != null)
                {
                    // The property is removed and added again rather than assigned, so the
                    // flattened property moves to the end of the object.
                    jsonObj.Remove(innerNordevanProp.Name);
                    jsonObj.Add(new JProperty(innerNordevanProp.Name, innerNordevan.Name));
                }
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
            // A type must be in the Guid map and also be a concrete class that implements
            // INordevanObject. The null check protects the dictionary lookup, which would throw on a
            // null key.
            if (objectType is null || !_guids.TypeForGuid.ContainsKey(objectType))
            {
                return false;
            }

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
            // Copies every setting from the calling serializer except its converter list, so the
            // nested serialization behaves the same apart from this converter.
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
                // Every other converter is kept, so nested values of other types still use their
                // own converters. Any nested value of the same type as the one being written is
                // serialized without this converter.
                localSerializer.Converters.Add(converter);
            }
            return localSerializer;
        }
    }
}
