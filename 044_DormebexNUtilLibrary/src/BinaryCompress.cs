/*
 * Byte-sized codes choosing how polyhedron binary data is serialized or compressed.
 */
#pragma warning disable 1591

namespace Dormebex.NUtilLibrary
{
    public enum BinaryCompress : byte
    {
        Default = 0,
        GZipStream = 1,
        ProtoBuf = 2
    }
}
