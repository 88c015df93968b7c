/*
 * Launches one OWIN self-hosted web app on the context's full start URL, using
 * SignalRServerSelfHostStartUp as its startup class. It returns the app handle paired with that
 * context.
 */
using Microsoft.Owin.Hosting;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Server;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Server.Models;
using DraneNia.AdmToAdm.AdmSignalR.Models.Server;
using GarveNor.CodeContracts;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Server
{
  internal sealed class SignalRServerStarter : ISignalRServerStarter
  {
    public SignalRServerSelfHostAppData StartSignalRServer(SignalRServerConnectionContext context)
    {
      Guard.IsNotNull(context, nameof(context));

      StartOptions startOptions = new StartOptions(context.Connection.FullStartUrl)
      {
        AppStartup = (typeof(SignalRServerSelfHostStartUp).AssemblyQualifiedName)
      };

      SignalRServerSelfHostAppData result = new SignalRServerSelfHostAppData(WebApp.Start(startOptions), context);
      // The flag is set only after WebApp.Start returns. If starting throws, the context stays not
      // started and nothing is returned.
      context.IsStarted = true;
      return result;
    }
  }
}
