/*
 * OWIN startup class that maps SignalR at its default path with detailed errors enabled, so
 * exception details reach connected clients.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.Owin.Hosting;
using GarveNor.CodeContracts;
using Owin;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Server
{
  internal sealed class SignalRServerSelfHostStartUp
  {
    public void Configuration(IAppBuilder app)
    {
      HubConfiguration config = new HubConfiguration
      {
        EnableDetailedErrors = true
      };

      app.MapSignalR(config);
    }
  }
}
