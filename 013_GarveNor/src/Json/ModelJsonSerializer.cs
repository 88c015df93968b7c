/*
 * Writes a model grouped by type into a directory, one JSON file per type named after the type,
 * using JsonSerializer for each file. PrepareModel builds the grouping from a flat list. Write
 * clears old JSON files, writes each group and combines the per-file results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarveNor.CodeContracts;
using Newtonsoft.Json;

namespace GarveNor.Json
{
    public class ModelJsonSerializer
    {
        private readonly JsonSerializer _serializer;
        private readonly JsonConverter[] _jsonConverters;
        private const string FileExtension = ".json";

        public ModelJsonSerializer(JsonSerializer serializer, params JsonConverter[] jsonConverters)
        {
            _serializer = Guard.IsNotNull(serializer, nameof(serializer));
            _jsonConverters = jsonConverters;
        }

        public JsonWriteResults Write(string path, Dictionary<Type, IEnumerable<object>> data)
        {
            var result = new JsonWriteResults();
            // Starts as InvalidInput so the early return below reports it; it is replaced once
            // files are written.
            result.Status = JsonWriteStatus.InvalidInput;

            if (string.IsNullOrWhiteSpace(path) || data == null)
            {
                return result;
            }

            var directoryInfo = new DirectoryInfo(path);

            if (directoryInfo.Exists == false)
            {
                directoryInfo.Create();
            }
            else
            {
                foreach (var fileInfo in directoryInfo.GetFiles())
                {
                    // Only files whose extension is exactly ".json", compared case-sensitively,
                    // are removed; other files stay.
                    if (fileInfo.Extension == FileExtension)
                    {
                        fileInfo.Delete();
                    }
                }
            }

            var results = new List<JsonWriteResult>();
            try
            {
                foreach (var pair in data)
                {
                    // FileMode.Create overwrites a file of the same name, so an empty group still
                    // leaves a zero-length file.
                    using (var fileStream = new FileStream(GetPath(path, pair.Key), FileMode.Create))
                    {
                        results.Add(_serializer.Write(fileStream, pair.Value, _jsonConverters));
                    }
                }
            }
            finally
            {
                result.Results = results;
            }

            // Any result other than Ok, including EmptyData, makes the whole write Error; for
            // example groups A with one item and B with none give Ok and EmptyData, so Error. An
            // empty dictionary yields Ok.
            result.Status = result.Results.All(x => x.Status == JsonWriteStatus.Ok) ? JsonWriteStatus.Ok : JsonWriteStatus.Error;

            return result;
        }

        public static Dictionary<Type, IEnumerable<object>> PrepareModel(IEnumerable<object> data)
        {
            var result = new Dictionary<Type, IEnumerable<object>>();

            foreach (var item in data)
            {
                // Groups by each item's runtime type, keeping the input order within each group.
                if (!result.ContainsKey(item.GetType()))
                {
                    result.Add(item.GetType(), new List<object>());
                }

                (result[item.GetType()] as List<object>)?.Add(item);
            }

            return result;
        }

        private string GetFileName(Type type)
        {
            return type.Name + FileExtension;
        }

        private string GetPath(string path, Type type)
        {
            return Path.Combine(path, GetFileName(type));
        }
    }
}
