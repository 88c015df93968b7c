/*
 * Serializes objects to JSON strings and files and reads them back, using camel-case property
 * names and, when asked, indentation and embedded type names. All calls build their serializer
 * options through CreateSettings, so writing and reading agree on naming. On reads,
 * KnownTypesBinder limits which types the JSON may name. A rejected type or any other
 * JsonSerializationException yields default(T) instead of an exception.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using DraneNia.ThirdParty.SDK.Models.Utils;
using DraneNia.ThirdParty.SDK.Services;

namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    internal sealed class JsonService : IJsonService
    {
        public void WriteJson<T>(string fullFilepath, T data)
        {
            WriteJson(fullFilepath, data, new JsonServiceSettings());
        }

        public void WriteJson<T>(string fullFilePath, T data, JsonServiceSettings settings)
        {
            if (string.IsNullOrWhiteSpace(fullFilePath))
            {
                throw new ArgumentException("Invalid fullFilePath: " + fullFilePath);
            }
            
            // The data is serialized before the disk is touched, so a serialization failure leaves
            // no directory or file behind.
            string jsonString = GetJsonString(data, settings);
            
            if (!Directory.Exists(Path.GetDirectoryName(fullFilePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fullFilePath) ?? string.Empty);
            }

            // An existing file at the path is overwritten.
            File.WriteAllText(fullFilePath, jsonString);
        }

        public string GetJsonString<T>(T data)
        {
            return GetJsonString(data, new JsonServiceSettings());
        }

        public string GetJsonString<T>(T data, JsonServiceSettings settings)
        {
            JsonSerializerSettings jsonSerializerSettings = CreateSettings(settings);

            string result = JsonConvert.SerializeObject(data, typeof(T), jsonSerializerSettings);

            return result;
        }

        public T ReadJson<T>(string fullFilepath)
        {
            return ReadJson<T>(fullFilepath, new JsonServiceSettings());
        }
        
        public T ReadJson<T>(string fullFilepath, JsonServiceSettings settings)
        {
            if (string.IsNullOrWhiteSpace(fullFilepath))
            {
                throw new ArgumentException("Invalid fullFilepath: " + fullFilepath);
            }

            // The read sits outside the try, so a missing file or an I/O error still throws; only
            // JsonSerializationException is turned into default(T).
            string jsonString = File.ReadAllText(fullFilepath);

            try {
                JsonSerializerSettings jsonSerializerSettings = CreateSettings(settings);
                // The binder is set on every read, but Json.NET consults it only when type names
                // are read, that is when ShouldIncludeTypeName is true.
                jsonSerializerSettings.SerializationBinder = new KnownTypesBinder(typeof(T));

                return JsonConvert.DeserializeObject<T>(jsonString, jsonSerializerSettings);
            }
            catch (JsonSerializationException) {
                return default(T);
            }
        }

        private JsonSerializerSettings CreateSettings(JsonServiceSettings settings)
        {
            var result = new JsonSerializerSettings()
            {
                TypeNameHandling = settings.ShouldIncludeTypeName ? TypeNameHandling.Objects : TypeNameHandling.None,
                Formatting = settings.ShouldFormatString ? Formatting.Indented : Formatting.None,
                ContractResolver = new DefaultContractResolver()
                {
                    NamingStrategy = new CamelCaseNamingStrategy()
                }
            };

            return result;
        }

        private sealed class KnownTypesBinder : ISerializationBinder
        {
            private readonly DefaultSerializationBinder _inner = new DefaultSerializationBinder();
            private readonly Type _expectedType;

            public KnownTypesBinder(Type expectedType)
            {
                _expectedType = expectedType;
            }

            public Type BindToType(string assemblyName, string typeName)
            {
                Type type = _inner.BindToType(assemblyName, typeName);
                // A type is allowed if it comes from this service's assembly, or from T's assembly
                // unless that is the core library that holds object. For example, with T = List<X>
                // the second branch is blocked, so only this assembly's types pass.
                if (type.Assembly == typeof(JsonService).Assembly
                    || (type.Assembly == _expectedType.Assembly && type.Assembly != typeof(object).Assembly))
                {
                    return type;
                }
                // This is thrown inside DeserializeObject, so ReadJson's catch turns a disallowed
                // type into default(T).
                throw new JsonSerializationException("Type not allowed: " + typeName);
            }

            public void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                _inner.BindToName(serializedType, out assemblyName, out typeName);
            }
        }
    }
}
