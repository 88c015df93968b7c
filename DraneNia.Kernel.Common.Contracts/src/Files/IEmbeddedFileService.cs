/*
 * Declares getting embedded content as a stream, or as a file for a given path.
 */
using System.IO;

namespace DraneNia.Kernel.Common.Contracts.Files
{
    public interface IEmbeddedFileService
    {
        Stream CreateStream();

        string CreateFile(string path);
    }
}
