using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace PrideLor.Utility
{
    /// <summary>
    /// Provides functionality to create a deep copy of objects by serializing and deserializing them.
    /// </summary>
    /// <remarks>The class must have the Serializable attribute.
    /// See: https://stackoverflow.com/questions/78536/deep-cloning-objects
    /// </remarks>
    public class OBVOLOR_DeepCopy
    {
        /// <summary>
        /// The object and everything reachable from it must be marked Serializable, otherwise
        /// Serialize throws SerializationException.
        /// </summary>
        public static T Make<T>(T objectToCopy) where T : class
        {

            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, objectToCopy);
                // The stream is rewound so Deserialize reads from the first byte written.
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
