using System;
using System.Threading.Tasks;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Client;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Messages;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Services;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;
using DraneNia.AdmToAdm.AdmSignalR.Models.Client;
using DraneNia.AdmToAdm.AdmSignalR.Models.Messages;
using DraneNia.AdmToAdm.AdmSignalR.Models.Server;
using DraneNia.AdmToAdm.AdmSignalR.Models.Setting;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelInspection;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;
using ModelExchanger.AnalysisDataModel.Models;

namespace DraneNia.AdmToAdm.AdmSignalR.Contracts.Services
{
    /// <summary>
    /// An application's share of an analysis model with the other applications on a SignalR hub: its client,
    /// the messages it sends, the changes of its model, which go to the others, and the callbacks on what it
    /// receives.
    /// </summary>
    public interface IAdmSignalRService
    {
        AdmSignalRServiceSetting Setting { get; set; }

        AnalysisModel AnalysisModel { get; }

        IAdmSignalRClientControl ClientControl { get; }

        IAdmSignalRMessages Messages { get; }

        IAnalysisModelModificator Modifications { get; }

        IAdmSignalRCallbacks Callbacks { get; }

        IAnalysisModelInspector Inspector { get; }
    }

    /// <summary>
    /// The URL a server starts at: its start URL with the port, when there is one.
    /// </summary>
    public interface IStartUrlMakerService
    {
        string MakeStartUrl(SignalRServerStartConnectionInfo info);
    }
}

namespace DraneNia.AdmToAdm.AdmSignalR.Contracts.Server
{
    /// <summary>
    /// Hosts the hub, one server per full start URL.
    /// </summary>
    public interface ISignalRServer : IDisposable
    {
        SignalRServerConnectionContext StartServer(SignalRServerStartConnectionInfo info);

        void StopServer(string fullStartUrl);

        bool IsStarted(string fullStartUrl);

        SignalRServerConnectionContext ConnectionContext(string fullStartUrl);
    }
}

namespace DraneNia.AdmToAdm.AdmSignalR.Contracts.Client
{
    public interface IAdmSignalRClientControl
    {
        /// <summary>
        /// Connects to the server's hub; IsStarted of the result tells whether it is connected.
        /// </summary>
        SignalRClientConnectionContext StartClient(SignalRClientConnectionInfo info);
    }
}

namespace DraneNia.AdmToAdm.AdmSignalR.Contracts.Messages
{
    /// <summary>
    /// Requests to the other applications; each result carries the id by which the confirmation is known.
    /// </summary>
    public interface IAdmSignalRMessages
    {
        MessageSendResult LoadAnalysisModelFromDiscInReceiver(bool isJson = true);

        MessageSendResult SaveAnalysisModelOnDiscInReceiver(bool isJson = true);

        MessageSendResult ModelSynchronizationFromReceiver();

        MessageSendResult InformationMessage(string informationMessagePayload);
    }

    /// <summary>
    /// Callbacks on the messages received (as they come, or once handled, by type) and sent.
    /// </summary>
    public interface IAdmSignalRCallbacks
    {
        void RegisterReceivedMessageCallback(Action<AdmSignalRMessage> callback);

        void RegisterReceivedMessageProcessedCallback(Action<AdmSignalRMessage> callback, AdmSignalRMessageType admSignalRMessageType);

        void RegisterSendMessageCallback(Action<AdmSignalRMessage> callback);
    }
}

namespace DraneNia.AdmToAdm.AdmSignalR.Contracts.Tools
{
    /// <summary>
    /// Asks the other application to load its model from disc and waits until it is confirmed and the
    /// model has come.
    /// </summary>
    public interface IAwaitLoadAnalysisModelFromDiscInReceiver
    {
        Task<MessageSendResult> CallAwaitAsync(IAdmSignalRService client);
    }

    /// <summary>
    /// Asks the other application to save its model on disc and waits until it is confirmed.
    /// </summary>
    public interface IAwaitSaveAnalysisModelOnDiscInReceiver
    {
        Task<MessageSendResult> CallAwaitAsync(IAdmSignalRService client);
    }

    /// <summary>
    /// Asks the other application for its model and waits until it is confirmed and the model has come.
    /// </summary>
    public interface IAwaitModelSynchronizationFromReceiver
    {
        Task<MessageSendResult> CallAwaitAsync(IAdmSignalRService client);
    }
}
