/*
 * Contract for starting the SignalR server: a connection context goes in, and self-host
 * application data comes out.
 */
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Server.Models;
using DraneNia.AdmToAdm.AdmSignalR.Models.Server;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Server
{
    internal interface ISignalRServerStarter
    {
        SignalRServerSelfHostAppData StartSignalRServer(SignalRServerConnectionContext context);
    }
}
