/*
 * Serializes a sequence of items as one indented JSON array into a caller's stream. The outcome is
 * reported in a JsonWriteResult rather than thrown, both for bad input and for serialization
 * errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace GarveNor.Json
{
    public class JsonSerializer
    {
        public JsonWriteResult Write<T>(Stream stream, IEnumerable<T> data, params JsonConverter[] jsonConverters)
        {
            var result = new JsonWriteResult();

            if (data == null || stream == null)
            {
                result.Status = JsonWriteStatus.InvalidInput;
                return result;
            }

            // Materializes the sequence once so it is not enumerated again for the empty check and
            // serialization.
            var enumerableData = data as T[] ?? data.ToArray();
            if (!enumerableData.Any())
            {
                result.Status = JsonWriteStatus.EmptyData;
                return result;
            }

            // Records the runtime type of the first item, not T.
            result.Type = enumerableData[0].GetType();
            // Disposing the writer also closes the underlying stream, so the stream cannot be
            // reused after a non-empty write.
            using (StreamWriter sw = new StreamWriter(stream))
            {
                try
                {
                    if (jsonConverters != null)
                    {
                        sw.Write(JsonConvert.SerializeObject(enumerableData, Formatting.Indented, jsonConverters));
                    }
                    else
                    {
                        sw.Write(JsonConvert.SerializeObject(enumerableData, Formatting.Indented));
                    }
                }
                catch (Exception ex)
                {
                    result.Error = ex;
                    result.Status = JsonWriteStatus.Error;
                    return result;
                }
            }

            return result;
        }
    }
}
