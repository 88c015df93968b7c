/*
 * EMD document that loads from and saves to a stream and exposes its root element.
 */
using System.IO;

namespace JalteRex.General.Interface
{
    public interface IXEP_EmdDocument
    {
        void Save(Stream stream);
        IXEP_EmdElement Root { get; }
        void Load(Stream stream);
    }
}
