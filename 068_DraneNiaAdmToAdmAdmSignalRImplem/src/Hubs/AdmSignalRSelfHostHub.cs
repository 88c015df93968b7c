/*
 * SignalR hub that relays a message to connected clients. Every client except the sender receives
 * it through the client method broadcastMessage, and the sender gets the same message back through
 * broadcastMessageCaller. Test messages and regular messages take this same path.
 */
using Microsoft.AspNet.SignalR;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Hubs
{
	public class AdmSignalRSelfHostHub : Hub
	{
        #region Construction

        public AdmSignalRSelfHostHub()
		{ }
        #endregion

        #region Methods
        public void BroadcastTestMessage(AdmSignalRTestMessage message)
        {
            Clients.Others.broadcastMessage(message);
            Clients.Caller.broadcastMessageCaller(message);
        }

        public void BroadcastAdmMessage(AdmSignalRMessage message)
        {
            Clients.Others.broadcastMessage(message);
            Clients.Caller.broadcastMessageCaller(message);
        }
        #endregion
    }
}
