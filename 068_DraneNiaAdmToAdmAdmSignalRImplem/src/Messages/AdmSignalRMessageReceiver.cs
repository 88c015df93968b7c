/*
 * Processes one incoming hub message in a fixed order: input check, model synchronization, message
 * synchronization, then the user callbacks registered for the message type. Any exception thrown
 * along the way is caught and put in the result instead of propagating, so a caller sees either
 * IsOk true, or IsOk false with an optional Exception.
 */
namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages;

using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;
using DraneNia.AdmToAdm.AdmSignalR.Models.Responses;
using DraneNia.AdmToAdm.AdmSignalR.Models.Setting;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;

internal sealed class AdmSignalRMessageReceiver : IAdmSignalRMessageReceiver
{
    private readonly IAdmSignalRMessageReceiverModelSynchronizator modelSynchronizator;
    private readonly IAdmSignalRMessageReceiverMessageSynchronizator messageSynchronizator;
    private readonly IAdmSignalRMessageReceiverCallbacks callBackHolder;

    /// <summary>
    /// Defaults to a no-op, so a model loaded from disc is passed on and discarded until a caller
    /// assigns a handler.
    /// </summary>
    public Action<AnalysisModel> SynchronizeModelCallBack { private get; set; } = (AnalysisModel model) => { };

    public AdmSignalRMessageReceiver(IAdmSignalRMessageReceiverCallbacks callBackHolder, IAdmSignalRMessageReceiverModelSynchronizator modelSynchronizator, IAdmSignalRMessageReceiverMessageSynchronizator messageSynchronizator)
    {
        this.messageSynchronizator = Guard.IsNotNull(messageSynchronizator);
        this.modelSynchronizator = Guard.IsNotNull(modelSynchronizator);
        this.callBackHolder = Guard.IsNotNull(callBackHolder);
    }

    public void RegisterReceivedMessageProcessedCallback(Action<AdmSignalRMessage> callback, AdmSignalRMessageType admSignalRMessageType)
    {
        this.callBackHolder.RegisterReceivedMessageProcessedCallback(callback, admSignalRMessageType);
    }

    public SubscribeMessageFromHubResult SubscribeMessageFromHub(AdmSignalRMessage payload, IAnalysisModelHolder modelHolder, AdmSignalRServiceSetting setting)
    {
        // IsOk stays false unless SubscribeInternal returns true without throwing.
        SubscribeMessageFromHubResult subscribeResult = new SubscribeMessageFromHubResult
        {
            IsOk = false,
        };
        try
        {
            subscribeResult.IsOk = this.SubscribeInternal(payload, modelHolder, setting);
        }
        catch (Exception ex)
        {
            subscribeResult.IsOk = false;
            subscribeResult.Exception = ex;
        }

        return subscribeResult;
    }

    private bool SubscribeInternal(AdmSignalRMessage payload, IAnalysisModelHolder modelHolder, AdmSignalRServiceSetting setting)
    {
        if (!this.CheckInput(payload, modelHolder, setting))
        {
            return false;
        }

        // The || short-circuits: if model synchronization fails, message synchronization does not
        // run, and after either failure no user callback fires.
        if (!this.modelSynchronizator.HandleModelSynchronization(modelHolder, payload) || !this.messageSynchronizator.HandleMessageSynchronization(this.SynchronizeModelCallBack, payload.MessageType, modelHolder.AnalysisModel, setting))
        {
            return false;
        }

        // The completion flag is read after model synchronization so the callback holder can hold
        // back Json callbacks until that synchronization reports it is complete.
        this.callBackHolder.CallUserCallBack(payload, this.modelSynchronizator.IsSynchronizationCompleted);

        return true;
    }

    private bool CheckInput(AdmSignalRMessage payload, IAnalysisModelHolder modelHolder, AdmSignalRServiceSetting setting)
    {
        Guard.IsNotNull(modelHolder);
        // A null payload or setting makes the subscription fail with false rather than with an
        // exception.
        if (payload is null || modelHolder is null || setting is null)
        {
            return false;
        }

        return true;
    }
}
