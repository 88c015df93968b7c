/*
 * Outcome of writing one JSON array, Ok unless changed.
 */
using System;

namespace GarveNor.Json
{
    public class JsonWriteResult
    {
        public JsonWriteStatus Status { get; set; } = JsonWriteStatus.Ok;
        public Type Type { get; set; }
        public Exception Error { get; set; }
    }
}
