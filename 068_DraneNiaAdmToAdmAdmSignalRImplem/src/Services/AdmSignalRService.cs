/*
 * Ties one SignalR client to the objects that work on the shared analysis model: holder, message
 * sender and receiver, modificator, callbacks and inspector. The constructor wires them once. Hub
 * messages reach SubscribeMessageFromHub, which hands them to the receiver and answers with a
 * confirmation. The sender and callbacks are attached to the client's SignalR connection. Setting
 * and the current model are handed over as getters, so the workers read their values at the time
 * of use.
 */
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Client;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Messages;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Services;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.AnalysisModelModification;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Client;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;
using DraneNia.AdmToAdm.AdmSignalR.Models.Responses;
using DraneNia.AdmToAdm.AdmSignalR.Models.Setting;
using GarveNor.CodeContracts;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelInspection;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Services
{
  internal sealed class AdmSignalRService : IAdmSignalRService
  {

    #region Fields
    private readonly IAdmSignalRClientWithConsumerAndProducer<AdmSignalRMessage> signalRClient;
    private readonly IAdmSignalRMessageReceiver messageReceiver;
    private readonly IAnalysisModelHolder modelHolder;
    private readonly IAdmSignalRMessageSender messageSender;
    private readonly IAnalysisModelModificatorInternal modificator;
    private readonly IAdmSignalRCallbacksInternal callbacks;
    private readonly IAnalysisModelInspector inspector;
    #endregion

    #region Properties
    /// <summary>
    /// Starts as a default setting. Assigning a new one later takes effect, because the modificator
    /// reads it through a getter and the receiver gets it per message.
    /// </summary>
    public AdmSignalRServiceSetting Setting { get; set; } = new AdmSignalRServiceSetting();
    #endregion

    public AdmSignalRService(IAdmSignalRClientWithConsumerAndProducer<AdmSignalRMessage> signalRClient,
    IAdmSignalRMessageReceiver messageReceiver,
    IAnalysisModelHolder modelHolder,
    IAdmSignalRMessageSender messageSender,
    IAnalysisModelModificatorInternal modificator,
    IAdmSignalRCallbacksInternal callbacks,
    IAnalysisModelInspector inspector)
    {
      this.inspector = Guard.IsNotNull(inspector, nameof(inspector));
      this.callbacks = Guard.IsNotNull(callbacks, nameof(callbacks));
      this.modificator = Guard.IsNotNull(modificator, nameof(modificator));
      this.messageSender = Guard.IsNotNull(messageSender, nameof(messageSender));
      this.modelHolder = Guard.IsNotNull(modelHolder, nameof(modelHolder));
      this.messageReceiver = Guard.IsNotNull(messageReceiver, nameof(messageReceiver));
      this.signalRClient = Guard.IsNotNull(signalRClient, nameof(signalRClient));
      // Wiring runs only after every dependency has passed its null guard.
      PrepareWorkers();
    }

    /// <summary>
    /// Each property reads through to a wired object on every access. Messages and Modifications
    /// are the same instances the workers use internally.
    /// </summary>
    public AnalysisModel AnalysisModel => modelHolder.AnalysisModel;
    public IAdmSignalRClientControl ClientControl => signalRClient.SignalRClient;
    public IAdmSignalRMessages Messages => messageSender;
    public IAnalysisModelModificator Modifications => modificator;
    public IAdmSignalRCallbacks Callbacks => callbacks;
    public IAnalysisModelInspector Inspector => inspector;

    private void PrepareWorkers()
    {
      // Attach signalR consumer
      signalRClient.RegistrSubscribeMessageFromHub(SubscribeMessageFromHub);

      // Attach Signal R producer
      messageSender.AttachWorkers(signalRClient?.SignalRClient);

      // The setting is passed as a lambda, so a later assignment to Setting is seen by the
      // modificator.
      modificator.AttachWorkers(modelHolder, messageSender, () => Setting);
      callbacks.AttachWorkers(signalRClient?.SignalRClient, messageReceiver);

      // Set relation after load/save / / confirmation
      messageReceiver.SynchronizeModelCallBack = (coreModel) =>
      {
        // Any model the receiver passes is handed to the same modificator that Modifications
        // exposes.
        Modifications.TrySynchronizeModel(coreModel);
      };

      // The inspector reads AnalysisModel through this getter, so it follows the holder if the
      // model there is replaced.
      inspector.AttachModelGetter(() => AnalysisModel);
    }

    /// <summary>
    /// Decide what received message need to do
    /// 
    /// after job done a confirmation message is sended for every message that is not itself a confirmation
    /// </summary>
    private bool SubscribeMessageFromHub(AdmSignalRMessage payload)
    {
      Guard.IsNotNull(payload, nameof(payload));

      // Asked for its model, this side sends its current model before the receiver handles the
      // payload.
      if (payload.MessageType == AdmSignalRMessageType.SynchronizeBothModelFromReceiver)
      {
        Modifications.TrySynchronizeModel(AnalysisModel);
      }

      // The receiver works on the payload with the shared holder and the setting current at this
      // moment.
      SubscribeMessageFromHubResult fromHubResult = messageReceiver.SubscribeMessageFromHub(payload, modelHolder, Setting);

      if (payload.MessageType != AdmSignalRMessageType.ConfirmationSucess
        && payload.MessageType != AdmSignalRMessageType.ConfirmationFailed)
      {
        // The confirmation is sent whatever the receiver's result was, and it carries the original
        // id so a waiting sender can match it. If both sides ran this handler and also confirmed
        // confirmations, the exchange would never stop.
        messageSender.TryConfirmationMessage(payload.Id, payload.MessageType);
      }

      // The hub subscriber only learns whether the receiver succeeded.
      return fromHubResult.IsOk;
    }
  }
}
