// Stand-in for ASP.NET SignalR 2 (Microsoft.AspNet.SignalR, .Hubs): the hub base class, whose Clients call a
// client method on the other connections, on the calling one or on all, and the hub configuration.
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Microsoft.AspNet.SignalR.Hosting;
using Microsoft.AspNet.SignalR.Hubs;

namespace Microsoft.AspNet.SignalR
{
    public abstract class Hub
    {
        public IHubCallerConnectionContext<dynamic> Clients { get; set; }
    }

    public class HubConfiguration
    {
        public bool EnableDetailedErrors { get; set; }
    }
}

namespace Microsoft.AspNet.SignalR.Hubs
{
    public interface IHubCallerConnectionContext<out T>
    {
        T All { get; }

        T Others { get; }

        T Caller { get; }
    }

    /// <summary>
    /// The clients of one hub call, seen from the calling connection.
    /// </summary>
    internal sealed class HubCallerConnectionContext : IHubCallerConnectionContext<object>
    {
        public HubCallerConnectionContext(SignalRServer server, string hubName, string callerId)
        {
            All = new ClientsProxy(server, hubName, id => true);
            Others = new ClientsProxy(server, hubName, id => id != callerId);
            Caller = new ClientsProxy(server, hubName, id => id == callerId);
        }

        public object All { get; }

        public object Others { get; }

        public object Caller { get; }
    }

    /// <summary>
    /// Any method called on it is sent as a hub invocation to the connections that the filter takes.
    /// </summary>
    internal sealed class ClientsProxy : DynamicObject
    {
        private readonly SignalRServer server;
        private readonly string hubName;
        private readonly System.Func<string, bool> filter;

        public ClientsProxy(SignalRServer server, string hubName, System.Func<string, bool> filter)
        {
            this.server = server;
            this.hubName = hubName;
            this.filter = filter;
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            server.SendToClients(hubName, binder.Name, args, filter);
            result = null;
            return true;
        }
    }
}
