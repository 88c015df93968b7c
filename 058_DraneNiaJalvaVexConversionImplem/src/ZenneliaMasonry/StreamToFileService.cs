/*
 * Opens a writable stream to a new file at the path; an existing file there is overwritten.
 */
using System.IO;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

public sealed class StreamToFileService : IStreamToFileService
{
    public Stream CreateFile(string filePath)
    {
        return File.Create(filePath);
    }
}
