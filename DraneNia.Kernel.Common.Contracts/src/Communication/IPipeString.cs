/*
 * Declares reading and writing strings over a stream, reading only asynchronously and writing both
 * synchronously and asynchronously.
 */
using System.IO;
using System.Threading.Tasks;

namespace DraneNia.Kernel.Common.Contracts.Communication
{
    public interface IPipeString
    {
        Task<string> ReadStringAsync(Stream stream, int pipeBufferSize = 256);

        void WriteString(Stream stream, string outString);

        Task WriteStringAsync(Stream stream, string outString);
    }
}
