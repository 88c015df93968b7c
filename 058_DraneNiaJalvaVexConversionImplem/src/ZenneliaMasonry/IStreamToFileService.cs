using System.IO;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="StreamToFileService"/>.
    /// </summary>
    public interface IStreamToFileService
    {
        Stream CreateFile(string filePath);
    }
}
