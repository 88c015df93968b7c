using System.Collections.Concurrent;
using System.Threading.Tasks;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Client;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Hubs;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;
using DraneNia.AdmToAdm.AdmSignalR.Models.Client;
using DraneNia.Kernel.Common.Contracts.CallBacks;
using GarveNor.CodeContracts;
using Microsoft.AspNet.SignalR.Client;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Client
{
    /// <summary>
    /// A client of the hub that sends messages of type T and hands on the messages it receives.
    /// </summary>
    internal interface IAdmSignalRClient<T> : IAdmSignalRClientControl
    {
        bool IsConnected();

        Task SendMessageAsync(T message);

        void RegisterReceivedMessageCallback(Action<T> callback);

        void RegisterSendMessageCallback(Action<T> callback);
    }

    /// <summary>
    /// The client whose received messages one consumer handles, one after another, apart from the connection.
    /// </summary>
    internal interface IAdmSignalRClientWithConsumerAndProducer<T>
    {
        IAdmSignalRClient<T> SignalRClient { get; }

        void RegistrSubscribeMessageFromHub(Func<T, bool> consumer);
    }

    /// <summary>
    /// Sends a message by calling the hub method that it names. The hub calls broadcastMessage on the other
    /// clients, which is a received message here, and broadcastMessageCaller on the sender, which tells that
    /// the message was sent.
    /// </summary>
    internal sealed class AdmSignalRClient : IAdmSignalRClient<AdmSignalRMessage>, IDisposable
    {
        private readonly IHubConnectionMaker connectionMaker;
        private readonly ICallBackHolderActionParam<AdmSignalRMessage> receivedCallbacks;
        private readonly ICallBackHolderActionParam<AdmSignalRMessage> sendCallbacks;
        private IHubConnectionContext connection;

        public AdmSignalRClient(IHubConnectionMaker connectionMaker, ICallBackHolderActionParam<AdmSignalRMessage> receivedCallbacks, ICallBackHolderActionParam<AdmSignalRMessage> sendCallbacks)
        {
            this.connectionMaker = Guard.IsNotNull(connectionMaker, nameof(connectionMaker));
            this.receivedCallbacks = Guard.IsNotNull(receivedCallbacks, nameof(receivedCallbacks));
            this.sendCallbacks = Guard.IsNotNull(sendCallbacks, nameof(sendCallbacks));
        }

        public SignalRClientConnectionContext StartClient(SignalRClientConnectionInfo info)
        {
            connection?.Dispose();
            connection = connectionMaker.MakeConnection(info, proxy =>
            {
                proxy.On<AdmSignalRMessage>("broadcastMessage", receivedCallbacks.ApplyCallBacks);
                proxy.On<AdmSignalRMessage>("broadcastMessageCaller", sendCallbacks.ApplyCallBacks);
            });
            return connection.ActualContext;
        }

        public bool IsConnected() => connection?.HubConnectionWrapper?.IsStarted() ?? false;

        public Task SendMessageAsync(AdmSignalRMessage message)
        {
            return connection.HubConnectionWrapper.GetHubProxy().Invoke(message.HubMethodName, message);
        }

        public void RegisterReceivedMessageCallback(Action<AdmSignalRMessage> callback) => receivedCallbacks.RegisterCallBack(callback);

        public void RegisterSendMessageCallback(Action<AdmSignalRMessage> callback) => sendCallbacks.RegisterCallBack(callback);

        public void Dispose()
        {
            connection?.Dispose();
        }
    }

    /// <summary>
    /// The received messages wait in a queue; the consumer takes them on a thread of its own, in the order
    /// they came.
    /// </summary>
    internal sealed class AdmSignalRClientWithConsumerAndProducer : IAdmSignalRClientWithConsumerAndProducer<AdmSignalRMessage>
    {
        private readonly BlockingCollection<AdmSignalRMessage> received = new BlockingCollection<AdmSignalRMessage>();

        public AdmSignalRClientWithConsumerAndProducer(IAdmSignalRClient<AdmSignalRMessage> signalRClient)
        {
            SignalRClient = Guard.IsNotNull(signalRClient, nameof(signalRClient));
            SignalRClient.RegisterReceivedMessageCallback(received.Add);
        }

        public IAdmSignalRClient<AdmSignalRMessage> SignalRClient { get; }

        public void RegistrSubscribeMessageFromHub(Func<AdmSignalRMessage, bool> consumer)
        {
            Guard.IsNotNull(consumer, nameof(consumer));
            Task.Factory.StartNew(() =>
            {
                foreach (var message in received.GetConsumingEnumerable())
                {
                    consumer(message);
                }
            }, TaskCreationOptions.LongRunning);
        }
    }
}
