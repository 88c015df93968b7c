using Newtonsoft.Json;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Deep copies through JSON with the private members (PrivateContractResolver) and the concrete types of
        /// polymorphic members. With preserveReferences an object shared inside the copied graph stays shared.
        /// </summary>
        public static T DeepClone<T>(T obj, bool preserveReferences = true)
        {
            if (obj == null)
                return default;
            var settings = CloneSettings(preserveReferences);
            return (T)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(obj, obj.GetType(), settings), obj.GetType(), settings);
        }

        const int CloneBufferBlock = 1 << 26;

        /// <summary>The serialized model in blocks of at most 64 MB, for copies made later by DeepClone(vd, buffer).</summary>
        public static byte[][] DeepCloneBuff(VelkaData vd)
        {
            byte[] all = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(vd, CloneSettings(true)));
            var blocks = new List<byte[]>();
            for (int i = 0; i < all.Length; i += CloneBufferBlock)
                blocks.Add(all.AsSpan(i, Math.Min(CloneBufferBlock, all.Length - i)).ToArray());
            return blocks.ToArray();
        }

        /// <summary>A new copy of the model from the buffer that DeepCloneBuff made of it.</summary>
        public static VelkaData DeepClone(VelkaData vd, byte[][] buffer)
        {
            buffer ??= DeepCloneBuff(vd);
            using var ms = new MemoryStream();
            foreach (byte[] b in buffer)
                ms.Write(b);
            return JsonConvert.DeserializeObject<VelkaData>(System.Text.Encoding.UTF8.GetString(ms.GetBuffer(), 0, (int)ms.Length), CloneSettings(true));
        }

        static JsonSerializerSettings CloneSettings(bool preserveReferences) => new JsonSerializerSettings
        {
            ContractResolver = new PrivateContractResolver(),
            TypeNameHandling = TypeNameHandling.Auto,
            PreserveReferencesHandling = preserveReferences ? PreserveReferencesHandling.Objects : PreserveReferencesHandling.None,
            ReferenceLoopHandling = preserveReferences ? ReferenceLoopHandling.Serialize : ReferenceLoopHandling.Ignore,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
        };
    }
}
