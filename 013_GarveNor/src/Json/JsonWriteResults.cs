/*
 * Aggregate outcome of writing several JSON files, starting Ok with no results.
 */
using System.Collections.Generic;
using System.Linq;

namespace GarveNor.Json
{
    public class JsonWriteResults
    {
        public JsonWriteStatus Status { get; set; } = JsonWriteStatus.Ok;
        public IEnumerable<JsonWriteResult> Results { get; set; } = Enumerable.Empty<JsonWriteResult>();
    }
}
