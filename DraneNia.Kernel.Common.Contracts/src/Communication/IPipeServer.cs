/*
 * Declares a pipe server that starts with a connection key, writes strings and stops, with no
 * listen call.
 */
using System.Threading.Tasks;

namespace DraneNia.Kernel.Common.Contracts.Communication
{
    public interface IPipeServer : IPipeMessages
    {
        Task StartAsync(string connectionKeyInput);

        void Write(string outString);

        void Stop();
    }
}
