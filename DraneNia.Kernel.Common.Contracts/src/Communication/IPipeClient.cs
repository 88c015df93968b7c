/*
 * Declares a pipe client that starts with a connection key, listens asynchronously, writes strings
 * and stops.
 */
using System.Threading.Tasks;

namespace DraneNia.Kernel.Common.Contracts.Communication
{
    public interface IPipeClient : IPipeMessages
    {
        Task StartAsync(string connectionKeyInput);

        Task ListenAsync();

        void Write(string outString);

        void Stop();
    }
}
