/*
 * Checks one local port, or looks for a free one starting from a given port, ten attempts by
 * default.
 */
using DraneNia.Kernel.Common.Models.Ports;

namespace DraneNia.Kernel.Common.Contracts.Ports
{
    public interface IPortService
    {
        bool IsPortOpenOnLocalHost(int port);

        LocalHostEmptyPortResult FindEmptyPortOnLocalHost(int port, int maximumAttemps = 10);
    }
}
