/*
 * Wraps another ISignalRServer. When a start request names a port, it asks the port service for a
 * free localhost port, starting the search from that port. The request is rebuilt with the same
 * start URL and the port that was found, so the wrapped server may bind to a different port than
 * the one asked for. Every other call passes straight through.
 */
using System;
using System.Linq;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Server;
using DraneNia.AdmToAdm.AdmSignalR.Models.Server;
using DraneNia.Kernel.Common.Contracts.Ports;
using GarveNor.CodeContracts;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Server
{
  internal sealed class PortBusyForSignalRServerSelfHostHandler : ISignalRServer
  {
    private readonly ISignalRServer decoratee;
    private readonly IPortService portService;

    public PortBusyForSignalRServerSelfHostHandler(ISignalRServer decoratee, IPortService portService)
    {
      this.portService = Guard.IsNotNull(portService, nameof(portService));
      this.decoratee = Guard.IsNotNull(decoratee, nameof(decoratee));
    }

    public SignalRServerConnectionContext StartServer(SignalRServerStartConnectionInfo info)
    {
      if (info != null && info.Port.HasValue)
      {
        // If the search does not end on a connectable port, no server is started and the call
        // throws, with the tested ports appended to the message.
        var result = portService.FindEmptyPortOnLocalHost(info.Port.Value);
        if (result.IsFinalPortConnectAble)
        {
          return decoratee.StartServer(new SignalRServerStartConnectionInfo(info.StartUrl, result.FinalPort));
        }

        throw new InvalidOperationException("There is no empty port on localhost tested:" + string.Join("", result.Tested));
      }

      // A null request, or one without a port, goes on unchanged and without any port check.
      return decoratee.StartServer(info);
    }

    public void StopServer(string fullStartUrl)
    {
      decoratee.StopServer(fullStartUrl);
    }

    public bool IsStarted(string fullStartUrl)
    {
      return decoratee.IsStarted(fullStartUrl);
    }

    public SignalRServerConnectionContext ConnectionContext(string fullStartUrl)
    {
      return decoratee.ConnectionContext(fullStartUrl);
    }

    public void Dispose()
    {
      decoratee?.Dispose();
    }
  }
}
