/*
 * Forwards callback registrations to two attached workers: received and sent message callbacks go
 * to the SignalR client, and per-type processed callbacks go to the message receiver.
 * AttachWorkers has to run before any registration, because each Register method passes the
 * matching field through Guard.IsNotNull before forwarding to it.
 */
namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages;

using GarveNor.CodeContracts;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Messages;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Client;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;

internal sealed class AdmSignalRCallbacks : IAdmSignalRCallbacksInternal
{
    private IAdmSignalRClient<AdmSignalRMessage>? signalRClient;
    private IAdmSignalRMessageReceiver? messageReceiver;

    /// <summary>
    /// Each call replaces both workers, so later registrations reach whichever pair was attached
    /// last.
    /// </summary>
    public void AttachWorkers(IAdmSignalRClient<AdmSignalRMessage>? signalRClientIn, IAdmSignalRMessageReceiver messageReceiverIn)
    {
        this.messageReceiver = Guard.IsNotNull(messageReceiverIn);
        this.signalRClient = Guard.IsNotNull(signalRClientIn);
    }

    public void RegisterReceivedMessageCallback(Action<AdmSignalRMessage>? callback)
    {
        Guard.IsNotNull(callback);
        Guard.IsNotNull(this.signalRClient);
        this.signalRClient.RegisterReceivedMessageCallback(callback);
    }

    public void RegisterReceivedMessageProcessedCallback(Action<AdmSignalRMessage>? callback, AdmSignalRMessageType admSignalRMessageType)
    {
        Guard.IsNotNull(callback);
        Guard.IsNotNull(this.messageReceiver);
        this.messageReceiver.RegisterReceivedMessageProcessedCallback(callback, admSignalRMessageType);
    }

    public void RegisterSendMessageCallback(Action<AdmSignalRMessage>? callback)
    {
        Guard.IsNotNull(callback);
        Guard.IsNotNull(this.signalRClient);
        this.signalRClient.RegisterSendMessageCallback(callback);
    }
}
