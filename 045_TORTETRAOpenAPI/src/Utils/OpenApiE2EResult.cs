/*
 * Named storage for result objects. Each OpenApiE2EResult carries a required non-blank name along
 * with a Result and a ResultKey. OpenApiE2EResults keys items by that name, so setting a second
 * item with the same name replaces the first. GetResult returns null for an unknown name.
 */
using GarveNor.CodeContracts;
using TORTETRA.OpenAPI.Results;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace TORTETRA.OpenAPI.Utils
{
    public class OpenApiE2EResult
    {
        public OpenApiE2EResult(string name)
        {
            Name = Guard.IsNotNullOrWhiteSpace(name, nameof(name));
        }

        public string Name { get; }

        public Result Result { get; set; }

        public ResultKey ResultKey { get; set; }
    }

    public class OpenApiE2EResults
    {
        private readonly IDictionary<string, OpenApiE2EResult> storage = new Dictionary<string, OpenApiE2EResult>();

        public void SetResult(OpenApiE2EResult item)
        {
            Guard.IsNotNull(item, nameof(item));

            storage[item.Name] = item;
        }

        public OpenApiE2EResult GetResult(string name)
        {
            Guard.IsNotNullOrWhiteSpace(name, nameof(name));

            if (storage.ContainsKey(name))
            {
                return storage[name];
            }

            return null;
        }

        /// <summary>
        /// Returns a copy of the dictionary, so later SetResult calls do not change a collection
        /// that has already been returned.
        /// </summary>
        public IReadOnlyDictionary<string, OpenApiE2EResult> GetAll() =>
            new ReadOnlyDictionary<string, OpenApiE2EResult>(storage.ToDictionary(k => k.Key, v => v.Value));
    }
}
