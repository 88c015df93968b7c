/*
 * Turns outgoing requests into SignalR broadcasts through a send strategy. Model and item changes
 * are exported to JSON and queued with the strategy, while control messages are queued under a new
 * Guid. The strategy later calls back SendJson or SendMessageEasyMsg, which build a
 * "BroadcastAdmMessage" message and send it through the attached client, blocking until the send
 * task finishes. Until AttachWorkers supplies a client, the connection check fails, so every
 * public method returns false or a result whose IsOk the strategy never set.
 */
namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages;
using System;
using System.Linq;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.Json.Conversion.Contracts;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Messages;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Client;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages.Models;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;
using DraneNia.AdmToAdm.AdmSignalR.Models.Messages;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.Logs;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;

internal sealed class AdmSignalRMessageSender : IAdmSignalRMessageSender
{
    private readonly IProxyServiceJson<IJsonExportService> jsonExportServiceProxy;
    private IAdmSignalRClient<AdmSignalRMessage>? signalRClient;
    private readonly IAdmSignalRMessageSendStrategy sendStrategy;
    private readonly ILoggerFacadeEasy logger;

    public AdmSignalRMessageSender(IAdmSignalRMessageSendStrategy sendStrategy, IProxyServiceJson<IJsonExportService> jsonExportServiceProxy, ILoggerFacadeEasy logger)
    {
        this.logger = Guard.IsNotNull(logger);
        this.logger.LogName = "SENDER";
        this.logger.IsLoggedTime = true;
        this.jsonExportServiceProxy = Guard.IsNotNull(jsonExportServiceProxy);
        this.sendStrategy = Guard.IsNotNull(sendStrategy);
        // The strategy's callbacks are wired in the constructor, so they are in place before
        // anything can be queued.
        this.PreapereSendstrategy();
    }

    private void PreapereSendstrategy()
    {
        this.sendStrategy.SendDataCallBack = this.SendJson;
        this.sendStrategy.SendMsgCallBack = this.SendMessageEasyMsg;
        // Plain messages and confirmations share one sender; the message type carried in
        // QueueWorkData tells them apart on the wire.
        this.sendStrategy.SendConfirmationCallBack = this.SendMessageEasyMsg;
    }

    /// <summary>
    /// A missing client counts as disconnected.
    /// </summary>
    private bool IsClientConnected() => this.signalRClient?.IsConnected() ?? false;

    private void SendJson(AdmSignalRJsonMessageData admJsonData)
    {
        if (!this.IsClientConnected())
        {
            // When the client is disconnected the data is dropped here without notice, since this
            // callback returns nothing to the strategy.
            return;
        }

        Guard.IsNotNull(this.signalRClient);
        // Wait blocks the strategy's caller until the send completes; a faulted send surfaces as
        // an AggregateException.
        this.signalRClient.SendMessageAsync(new AdmSignalRMessage("BroadcastAdmMessage")
        {
            MessageType = AdmSignalRMessageType.Json,
            JsonAdm = admJsonData,
        }).Wait();
        this.logger.Log("SignalR message send to clients");
    }

    // Callback for data sending.
    private bool SendMessageEasyMsg(QueueWorkData data)
    {
        if (!this.IsClientConnected())
        {
            // False tells the strategy this message was not sent.
            return false;
        }

        Guard.IsNotNull(this.signalRClient);
        this.signalRClient.SendMessageAsync(new AdmSignalRMessage("BroadcastAdmMessage")
        {
            Id = data.Id,
            MessageType = data.MsgType,
            InformationMessage = data.Payload,
        }).Wait();

        return true;
    }

    public void AttachWorkers(IAdmSignalRClient<AdmSignalRMessage>? signalRClientIn) => this.signalRClient = Guard.IsNotNull(signalRClientIn);

    public bool TryRemoveItemFromModel(IAnalysisObject? item)
    {
        if (item is null || !this.IsClientConnected())
        {
            return false;
        }

        // The single item is wrapped in a one-element collection before export, and the exported
        // string is passed to the strategy as is.
        var exportedJson = this.jsonExportServiceProxy.GetServiceProxy().Export([item]);
        this.logger.Log($"Export item JSON done Length:{exportedJson?.Length}");
        return this.sendStrategy.TryAddMessageSynchronizationDelete(exportedJson);
    }

    public bool TrySynchronizeModel(AnalysisModel? modelForSynchronization)
    {
        if (modelForSynchronization is null || !this.IsClientConnected())
        {
            return false;
        }

        var exportedJson = this.jsonExportServiceProxy.GetServiceProxy().Export(modelForSynchronization);
        this.logger.Log($"Export model JSON done Length:{exportedJson?.Length}");
        return this.sendStrategy.TryAddMessageSynchronizationModel(exportedJson);
    }

    public bool TryAddToModel(IReadOnlyList<IAnalysisObject?>? items)
    {
        // An empty list fails like a null one, so no empty export is queued.
        if (items is null || !items.Any() || !this.IsClientConnected())
        {
            return false;
        }

        var exportedJson = this.jsonExportServiceProxy.GetServiceProxy().Export(items);
        this.logger.Log($"Export item JSON done Length:{exportedJson?.Length}");
        return this.sendStrategy.TryAddMessageSynchronization(exportedJson);
    }

    public MessageSendResult LoadAnalysisModelFromDiscInReceiver(bool isJson = true)
    {
        // Each control message gets a fresh Guid, returned to the caller, which
        // TryConfirmationMessage can later take back as its id.
        MessageSendResult sendResult = new MessageSendResult(Guid.NewGuid());
        if (!this.IsClientConnected())
        {
            return sendResult;
        }

        var messageType = AdmSignalRMessageType.LoadAnalysisModelFromDisc;
        // The payload is the enum name, here "LoadAnalysisModelFromDisc".
        sendResult.IsOk = this.sendStrategy.TryAddMessage(sendResult.Id, messageType.ToString(), messageType);
        return sendResult;
    }

    public MessageSendResult SaveAnalysisModelOnDiscInReceiver(bool isJson = true)
    {
        MessageSendResult sendResult = new MessageSendResult(Guid.NewGuid());
        if (!this.IsClientConnected())
        {
            return sendResult;
        }

        var messageType = AdmSignalRMessageType.SaveAnalysisModelOnDisc;
        sendResult.IsOk = this.sendStrategy.TryAddMessage(sendResult.Id, messageType.ToString(), messageType);
        return sendResult;
    }

    public MessageSendResult ModelSynchronizationFromReceiver()
    {
        MessageSendResult sendResult = new MessageSendResult(Guid.NewGuid());
        if (!this.IsClientConnected())
        {
            return sendResult;
        }

        var messageType = AdmSignalRMessageType.SynchronizeBothModelFromReceiver;
        sendResult.IsOk = this.sendStrategy.TryAddMessage(sendResult.Id, messageType.ToString(), messageType);
        return sendResult;
    }

    public MessageSendResult InformationMessage(string informationMessagePayload)
    {
        MessageSendResult sendResult = new MessageSendResult(Guid.NewGuid());
        if (!this.IsClientConnected())
        {
            return sendResult;
        }

        var messageType = AdmSignalRMessageType.Information;
        // Unlike the other control messages, the payload is the caller's text rather than the type
        // name.
        sendResult.IsOk = this.sendStrategy.TryAddMessage(sendResult.Id, informationMessagePayload, messageType);
        return sendResult;
    }

    public MessageSendResult TryConfirmationMessage(Guid id, AdmSignalRMessageType messageType)
    {
        // The caller's id is reused so the confirmation carries the id of the message it confirms;
        // for Json the payload reads "Confimation of:Json".
        MessageSendResult sendResult = new MessageSendResult(id);
        if (!this.IsClientConnected())
        {
            return sendResult;
        }

        sendResult.IsOk = this.sendStrategy.TryAddConfirmation(sendResult.Id, $"Confimation of:{messageType}", AdmSignalRMessageType.ConfirmationSucess);
        return sendResult;
    }
}
