/*
 * File interfaces here inherit this pair, loading from and saving to a Stream.
 */
using System.IO;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_BaseEmdFile
    {
        void Load(Stream stream);
        void Save(Stream stream);
    }
}
