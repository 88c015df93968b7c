/*
 * Pairs the disposable handle of a self-hosted web app with the connection context it was started
 * for. Disposing WebApp stops that host.
 */
using System;
using DraneNia.AdmToAdm.AdmSignalR.Models.Server;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Server.Models
{
  internal sealed class SignalRServerSelfHostAppData
  {
    public IDisposable WebApp { get; }

    public SignalRServerConnectionContext Connection { get; }

    public SignalRServerSelfHostAppData(IDisposable webApp, SignalRServerConnectionContext connection)
    {
      WebApp = webApp;
      Connection = connection;
    }
  }
}
