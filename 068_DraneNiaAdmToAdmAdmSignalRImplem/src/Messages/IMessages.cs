/*
 * Declares the internal contracts of the message layer, as interfaces only. Workers are wired
 * after construction, through AttachWorkers methods and write-only callback properties, not
 * through constructor arguments. The model holder and the service setting are passed into each
 * receive or synchronization call instead of being held. The ADM JSON order check reaches
 * IModelSynchronizator as a plain function with the same shape as CheckActualJsonMessageType.
 */
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Messages;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Client;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages.Models;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;
using DraneNia.AdmToAdm.AdmSignalR.Models.Messages;
using DraneNia.AdmToAdm.AdmSignalR.Models.Responses;
using DraneNia.AdmToAdm.AdmSignalR.Models.Setting;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Models;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages
{
    /// <summary>
    /// Adds to the public callbacks contract a way to attach the client and the receiver after
    /// construction.
    /// </summary>
    internal interface IAdmSignalRCallbacksInternal : IAdmSignalRCallbacks
    {
        void AttachWorkers(IAdmSignalRClient<AdmSignalRMessage> signalRClientIn, IAdmSignalRMessageReceiver messageReceiverIn);
    }

    /// <summary>
    /// Handles a message from the hub for the held model.
    /// </summary>
    internal interface IAdmSignalRMessageReceiver
    {
        /// <summary>
        /// Write-only: the owner sets the action that receives a whole AnalysisModel, and the
        /// receiver gives no way to read it back.
        /// </summary>
        Action<AnalysisModel> SynchronizeModelCallBack { set; }

        void RegisterReceivedMessageProcessedCallback(Action<AdmSignalRMessage> callback, AdmSignalRMessageType admSignalRMessageType);

        /// <summary>
        /// The holder and the setting come with each message, so the receiver need keep no model of
        /// its own. The outcome is a SubscribeMessageFromHubResult, not a bool.
        /// </summary>
        SubscribeMessageFromHubResult SubscribeMessageFromHub(AdmSignalRMessage payload, IAnalysisModelHolder modelHolder, AdmSignalRServiceSetting setting);
    }

    internal interface IAdmSignalRMessageReceiverModelSynchronizator
    {
        /// <summary>
        /// Read-only flag whose name matches the isSynchronizationCompleted argument of
        /// CallUserCallBack.
        /// </summary>
        bool IsSynchronizationCompleted { get; }

        bool HandleModelSynchronization(IAnalysisModelHolder modelHolder, AdmSignalRMessage payload);
    }

    internal interface IAdmSignalRMessageReceiverMessageSynchronizator
    {
        /// <summary>
        /// Gets the synchronize callback, the message type, the core model and the setting with
        /// each call, so it holds none of them.
        /// </summary>
        bool HandleMessageSynchronization(Action<AnalysisModel> synchronizeModelCallBack, AdmSignalRMessageType messageType, AnalysisModel coreModel, AdmSignalRServiceSetting setting);
    }

    internal interface IAdmSignalRMessageReceiverCallbacks
    {
        /// <summary>
        /// Same signature as the receiver's registration: each callback is registered together with
        /// a message type.
        /// </summary>
        void RegisterReceivedMessageProcessedCallback(Action<AdmSignalRMessage> callback, AdmSignalRMessageType admSignalRMessageType);

        void CallUserCallBack(AdmSignalRMessage payload, bool isSynchronizationCompleted);
    }

    /// <summary>
    /// Sends the held model's changes and the requests through the client.
    /// </summary>
    internal interface IAdmSignalRMessageSender : IAdmSignalRMessages
    {
        /// <summary>
        /// The client arrives here after construction rather than through a constructor.
        /// </summary>
        void AttachWorkers(IAdmSignalRClient<AdmSignalRMessage> signalRClientIn);

        bool TryRemoveItemFromModel(IAnalysisObject item);

        bool TrySynchronizeModel(AnalysisModel modelForSynchronization);

        bool TryAddToModel(IReadOnlyList<IAnalysisObject> items);

        /// <summary>
        /// Unlike the other Try members, it returns a MessageSendResult and works from an id and a
        /// message type, not from model objects.
        /// </summary>
        MessageSendResult TryConfirmationMessage(Guid id, AdmSignalRMessageType messageType);
    }

    /// <summary>
    /// Queues outgoing messages; ADM JSON is sent in batches, or in parts when it is long.
    /// </summary>
    internal interface IAdmSignalRMessageSendStrategy
    {
        /// <summary>
        /// The three callbacks are write-only and set from outside. The message and confirmation
        /// callbacks take a QueueWorkData and return bool; the data callback returns nothing.
        /// </summary>
        Action<AdmSignalRJsonMessageData> SendDataCallBack { set; }

        Func<QueueWorkData, bool> SendMsgCallBack { set; }

        Func<QueueWorkData, bool> SendConfirmationCallBack { set; }

        bool TryAddConfirmation(Guid id, string jsonPayLoad, AdmSignalRMessageType msgMessageType);

        bool TryAddMessage(Guid id, string jsonPayLoad, AdmSignalRMessageType msgMessageType);

        /// <summary>
        /// The synchronization adds take only the JSON payload, with no id or message type, unlike
        /// TryAddConfirmation and TryAddMessage.
        /// </summary>
        bool TryAddMessageSynchronizationModel(string jsonPayLoad);

        bool TryAddMessageSynchronization(string jsonPayLoad);

        bool TryAddMessageSynchronizationDelete(string jsonPayLoad);
    }

    /// <summary>
    /// Checks that each ADM JSON piece may follow the one before.
    /// </summary>
    internal interface IMessageTypeChecker
    {
        /// <summary>
        /// Nullable, so it can hold no previous type as well as one. It can also be set from
        /// outside.
        /// </summary>
        AdmSignalRJsonMessageType? PreviousType { get; set; }

        AdmSignalRJsonMessageType CheckActualJsonMessageType(AdmSignalRJsonMessageType actualMessageType);
    }
}

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages.Extensions
{
    internal interface IAdmSignalRJsonMessageTypeExtension
    {
        /// <summary>
        /// Nested lookup: one type, then a second type, gives a string.
        /// </summary>
        IDictionary<AdmSignalRJsonMessageType, IDictionary<AdmSignalRJsonMessageType, string>> PreviousMessageTypeTest { get; }

        IList<AdmSignalRJsonMessageType> GetAllComplete();

        IList<AdmSignalRJsonMessageType> GetAllFirst();

        IList<AdmSignalRJsonMessageType> GetAllNext();

        IList<AdmSignalRJsonMessageType> GetAllLast();

        /// <summary>
        /// The first-call check takes only the actual type; the next-call check also takes the
        /// previous one.
        /// </summary>
        AdmSignalRJsonMessageType CheckActualForFirstCall(AdmSignalRJsonMessageType actualMessageType);

        AdmSignalRJsonMessageType CheckActualForNextCall(AdmSignalRJsonMessageType actualMessageType, AdmSignalRJsonMessageType previousType);

        IList<AdmSignalRJsonMessageType> GetEnumTypesForComplete(AdmSignalRJsonMessageType msg);
    }
}

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages.Synchronizations
{
    using DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages.Synchronizations.Models;

    /// <summary>
    /// Applies the ADM JSON pieces of its kinds to the held model.
    /// </summary>
    internal interface IModelSynchronizator
    {
        /// <summary>
        /// msgChecker has the same shape as IMessageTypeChecker.CheckActualJsonMessageType, so that
        /// method can be passed in. The handler reports with a bool.
        /// </summary>
        bool TryHandleMessage(Func<AdmSignalRJsonMessageType, AdmSignalRJsonMessageType> msgChecker, IAnalysisModelHolder modelHolder, SynchronizationData data);
    }
}
