using Microsoft.AspNet.SignalR.Client;
using DraneNia.AdmToAdm.AdmSignalR.Models.Client;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Hubs
{
    /// <summary>
    /// A client's connection to a hub and what it was made for.
    /// </summary>
    internal interface IHubConnectionContext : IDisposable
    {
        IHubConnectionWrapper HubConnectionWrapper { get; }

        SignalRClientConnectionContext ActualContext { get; set; }
    }

    internal interface IHubConnectionMaker
    {
        IHubConnectionContext MakeConnection(SignalRClientConnectionInfo info, Action<IHubProxy> proxyRegistration);
    }

    /// <summary>
    /// A hub connection built step by step: connection, hub proxy, its handlers, start.
    /// </summary>
    internal interface IHubConnectionWrapper : IDisposable
    {
        IHubConnectionWrapper CreateHubConnection(string fullStartUrl);

        IHubConnectionWrapper CreateHubProxy(string hubName);

        IHubConnectionWrapper ProxiRegistration(Action<IHubProxy> proxyRegistration);

        void Start();

        bool IsStarted();

        IHubProxy GetHubProxy();
    }
}
