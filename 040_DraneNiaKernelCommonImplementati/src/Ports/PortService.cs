/*
 * Probes localhost TCP ports by trying to connect, and scans upward from a start port until a
 * connection fails or the attempts run out.
 */
using System.Net.Sockets;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Ports;
using DraneNia.Kernel.Common.Models.Ports;

namespace DraneNia.Kernel.Common.Implementation.Ports
{
    internal sealed class PortService : IPortService
    {
        public bool IsPortOpenOnLocalHost(int port)
        {
            try
            {
                using (var tcpClient = new TcpClient())
                {
                    var result = tcpClient.BeginConnect("127.0.0.1", port, null, null);
                    // A connection that doesn't complete within 10 milliseconds counts as not
                    // open.
                    var success = result.AsyncWaitHandle.WaitOne(10);

                    if (!success)
                    {
                        return false;
                    }

                    // we have connected
                    tcpClient.EndConnect(result);
                }
            }
            catch
            {
                // Any exception, such as EndConnect throwing on a refused connection, also counts
                // as not open.
                return false;
            }

            return true;
        }

        public LocalHostEmptyPortResult FindEmptyPortOnLocalHost(int port, int maximumAttemps = 10)
        {
            var result = new LocalHostEmptyPortResult
                             {
                                 StartPort = port,
                                 FinalPort = port,
                                 IsFinalPortConnectAble = false,
                                 MaximumAttemps = maximumAttemps
                             };
            TestPorts(result);
            return result;
        }

        private void TestPorts(LocalHostEmptyPortResult result)
        {
            for (var i = 0; i < result.MaximumAttemps; i++)
            {
                if (result.IsFinalPortConnectAble)
                {
                    break;
                }
                // Every probed port is recorded. Example: start 5000, where 5000 accepts and 5001
                // doesn't, gives Tested [5000, 5001] and FinalPort 5001 with the flag true.
                result.Tested.Add(result.FinalPort);
                if (!IsPortOpenOnLocalHost(result.FinalPort))
                {
                    result.IsFinalPortConnectAble = true;
                    return;
                }
                // If every attempt connects, FinalPort ends one past the last tested port (5010
                // for start 5000 and 10 attempts) and the flag stays false. Zero attempts leaves
                // FinalPort at the start port.
                result.FinalPort++;
            }
        }
    }
}
