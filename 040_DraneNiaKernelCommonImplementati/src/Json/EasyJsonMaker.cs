/*
 * Converts a TInputOutClass object to JSON with Newtonsoft's default settings, returning it as a
 * string or writing it to a file. It also reads a file back into that type.
 */
using GarveNor.CodeContracts;
using GarveNor.Exceptions;
using Newtonsoft.Json;
using DraneNia.Kernel.Common.Contracts.Json;

namespace DraneNia.Kernel.Common.Implementation.Json
{
    using System.IO;

    /// <summary>
    /// The easy json maker.
    /// </summary>
    /// <typeparam name="TInputOutClass">
    /// The type of the json class.
    /// </typeparam>
    public sealed class EasyJsonMaker<TInputOutClass> : IEasyJsonMaker<TInputOutClass>
        where TInputOutClass : class
    {
        /// <inheritdoc />
        public void WriteJson(string fullFilepath, TInputOutClass data)
        {
            // Both arguments are checked before any serialization or disk access.
            Guard.IsNotNullOrWhiteSpace(fullFilepath, nameof(fullFilepath));
            Guard.IsNotNull(data, nameof(data));

            var outSetting = JsonConvert.SerializeObject(data);
            // Missing parent folders, including nested ones, are created so the write doesn't fail
            // for lack of a directory.
            if (!Directory.Exists(Path.GetDirectoryName(fullFilepath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fullFilepath));
            }
            // An existing file at this path is overwritten entirely.
            File.WriteAllText(fullFilepath, outSetting);
        }

        /// <inheritdoc />
        public string GetJsonString(TInputOutClass data)
        {
            Guard.IsNotNull(data, nameof(data));
            var outSetting = JsonConvert.SerializeObject(data);
            return outSetting;
        }

        /// <inheritdoc />
        public TInputOutClass ReadJson(string fullFilepath)
        {
            Guard.IsNotNullOrWhiteSpace(fullFilepath, nameof(fullFilepath));
            // A missing file throws here; file content of JSON null deserializes to a null result.
            var inputString = File.ReadAllText(fullFilepath);
            return JsonConvert.DeserializeObject<TInputOutClass>(inputString);
        }
    }
}
