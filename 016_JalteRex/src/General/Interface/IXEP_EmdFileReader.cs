/*
 * Internal reader that reads from a StreamReader and exposes the root as an IXEP_EmdLine.
 */
using System.IO;

namespace JalteRex.General.Interface
{
    interface IXEP_EmdFileReader
    {
        IXEP_EmdLine Root { get; }
        void Read(StreamReader reader);
    }
}
