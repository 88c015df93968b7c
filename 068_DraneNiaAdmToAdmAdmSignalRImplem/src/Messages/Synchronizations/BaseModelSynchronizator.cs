/*
 * Applies incoming JSON message items to an analysis model holder. Each subclass registers
 * handlers in Methods keyed by message type. TryHandleMessage walks the items, and for each item
 * whose type is registered it stores the item's JSON in SynchronizationBuffer, maps the type
 * through msgChecker, and runs the handler for the mapped type, stopping at the first false.
 * First, Next and Last handlers collect chunked JSON in the shared SynchronizationData. The Last
 * handler, or a single-message handler, then imports the buffered JSON and deletes items, adds
 * items or attaches a whole model. IsSynchronizationCompleted is false while chunks are pending
 * and true after an import.
 */
namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages.Synchronizations
{
  using System;
  using System.Collections.Generic;

  using GarveNor.CodeContracts;

  using ModelExchanger.Json.Conversion.Contracts;

  using DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages.Synchronizations.Models;
  using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;
  using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;
  using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;

  /// <summary>
  /// Subclasses fill Methods in their constructors, while the base only dispatches and supplies the
  /// chunk helpers. An instance with no registered types skips every item and returns true.
  /// </summary>
  internal class BaseModelSynchronizator : IModelSynchronizator
  {
    protected readonly IProxyServiceJson<IJsonImportService> JsonImportServiceProxy;
    /// <summary>
    /// Maps each message type to its handler. A handler that returns false makes TryHandleMessage
    /// return false at once, and the remaining items are skipped.
    /// </summary>
    protected readonly IDictionary<AdmSignalRJsonMessageType, Func<SynchronizationData, AdmSignalRJsonMessageDataItem, IAnalysisModelHolder, bool>> Methods;

    public BaseModelSynchronizator(IProxyServiceJson<IJsonImportService> jsonImportServiceProxy)
    {
      JsonImportServiceProxy = jsonImportServiceProxy;
      Methods = new Dictionary<AdmSignalRJsonMessageType, Func<SynchronizationData, AdmSignalRJsonMessageDataItem, IAnalysisModelHolder, bool>>();
    }

    /// <summary>
    /// Returns true when every registered item succeeds or when no item is registered. Chunk state
    /// lives in data, so a First/Next/Last sequence can span several calls only if the same data
    /// instance is passed each time.
    /// </summary>
    public bool TryHandleMessage(Func<AdmSignalRJsonMessageType, AdmSignalRJsonMessageType> msgChecker, IAnalysisModelHolder modelHolder, SynchronizationData data)
    {
      CheckData(msgChecker, modelHolder, data);

      foreach (var jsonAdmData in data.MessageData.JsonAdm.Items)
      {
        // Membership is tested on the item's own type, but the handler is looked up by the type
        // that msgChecker returns. That mapped type must also be registered, or the dictionary
        // indexer throws.
        if (Methods.ContainsKey(jsonAdmData.MessageType))
        {
          var realType = GetMsgType(msgChecker, jsonAdmData, data);

          if (Methods[realType].Invoke(data, jsonAdmData, modelHolder) == false)
          {
            return false;
          }
        }
      }

      return true;
    }

    private void CheckData(Func<AdmSignalRJsonMessageType, AdmSignalRJsonMessageType> msgChecker, IAnalysisModelHolder modelHolder, SynchronizationData data)
    {
      Guard.IsNotNull(msgChecker, nameof(msgChecker));
      Guard.IsNotNull(modelHolder, nameof(modelHolder));
      Guard.IsNotNull(data, nameof(data));
      Guard.IsNotNull(data.MessageData, nameof(data.MessageData));
      Guard.IsNotNull(data.MessageData.JsonAdm, nameof(data.MessageData.JsonAdm));
    }

    private AdmSignalRJsonMessageType GetMsgType(Func<AdmSignalRJsonMessageType, AdmSignalRJsonMessageType> msgChecker, AdmSignalRJsonMessageDataItem jsonAdmData, SynchronizationData data)
    {
      // Single-message handlers import this buffer directly. For Last messages, TryLastSynchro
      // overwrites it with the joined chunks.
      data.SynchronizationBuffer = jsonAdmData.JsonAdm;

      return msgChecker(jsonAdmData.MessageType);
    }

    protected bool TryFirstSynchro(AdmSignalRJsonMessageDataItem jsonAdmData, SynchronizationData data)
    {
      // Only this First step resets the accumulator, so any chunks left from an earlier sequence
      // are dropped here.
      data.PartSynchronizationBuffer = jsonAdmData.JsonAdm;
      data.IsSynchronizationCompleted = false;

      return true;
    }

    protected bool TryNextSynchro(AdmSignalRJsonMessageDataItem jsonAdmData, SynchronizationData data)
    {
      // Concatenating onto a null buffer yields just the new chunk. For example, First "AB"
      // followed by Next "CD" leaves "ABCD".
      data.PartSynchronizationBuffer += jsonAdmData.JsonAdm;
      data.IsSynchronizationCompleted = false;

      return true;
    }

    protected bool TryLastSynchro(AdmSignalRJsonMessageDataItem jsonAdmData, SynchronizationData data)
    {
      data.PartSynchronizationBuffer += jsonAdmData.JsonAdm;
      // Continuing the example, Last "EF" gives "ABCDEF", which replaces the Last item's own JSON
      // as the import input. The accumulator keeps its content until the next First message.
      data.SynchronizationBuffer = data.PartSynchronizationBuffer;

      return true;
    }
  }

  internal sealed class ItemDeleteSynchronizator : BaseModelSynchronizator
  {
    public ItemDeleteSynchronizator(IProxyServiceJson<IJsonImportService> jsonImportServiceProxy)
      : base(jsonImportServiceProxy)
    {
      Methods.Add(AdmSignalRJsonMessageType.MsgItemFirstDelete,
        (synchro, data, holder) => { return TryFirstSynchro(data, synchro); });

      Methods.Add(AdmSignalRJsonMessageType.MsgItemNextDelete,
        (synchro, data, holder) => { return TryNextSynchro(data, synchro); });

      Methods.Add(AdmSignalRJsonMessageType.MsgItemLastDelete,
        (synchro, data, holder) =>
        {
          TryLastSynchro(data, synchro);
          return ItemDeleteSynchro(holder, synchro);
        });

      Methods.Add(AdmSignalRJsonMessageType.MsgItemDelete,
        (synchro, data, holder) => { return ItemDeleteSynchro(holder, synchro); });
    }

    private bool ItemDeleteSynchro(IAnalysisModelHolder modelHolder, SynchronizationData data)
    {
      // Decodes the buffered JSON with the current model passed in, then removes each resulting
      // object from the holder.
      var objects = JsonImportServiceProxy.GetServiceProxy().Import(data.SynchronizationBuffer, modelHolder.AnalysisModel);
      foreach (var analysisObject in objects)
      {
        var modelResult = modelHolder.RemoveItemFromModelWithReferenceFix(analysisObject);
        // Removal stops at the first object whose status is not Changed. Earlier removals are not
        // undone, and completion is still flagged.
        if (modelResult.Status != Kernel.ModelExchangerExtension.Models.Exchange.AdmChangeStatus.Changed)
        {
          data.IsSynchronizationCompleted = true;
          return false;
        }
      }

      // An import that yields no objects reaches this point and reports success.
      data.IsSynchronizationCompleted = true;
      return true;
    }
  }

  internal sealed class ItemSynchronizator : BaseModelSynchronizator
  {
    public ItemSynchronizator(IProxyServiceJson<IJsonImportService> jsonImportServiceProxy)
      : base(jsonImportServiceProxy)
    {
      Methods.Add(AdmSignalRJsonMessageType.MsgItemFirst,
        (synchro, data, holder) => { return TryFirstSynchro(data, synchro); });

      Methods.Add(AdmSignalRJsonMessageType.MsgItemNext,
        (synchro, data, holder) => { return TryNextSynchro(data, synchro); });

      Methods.Add(AdmSignalRJsonMessageType.MsgItemLast,
        (synchro, data, holder) =>
        {
          TryLastSynchro(data, synchro);
          return ItemSynchro(holder, synchro);
        });

      Methods.Add(AdmSignalRJsonMessageType.MsgItemModified,
        (synchro, data, holder) => { return ItemSynchro(holder, synchro); });
    }

    private bool ItemSynchro(IAnalysisModelHolder modelHolder, SynchronizationData data)
    {
      var objects = JsonImportServiceProxy.GetServiceProxy().Import(data.SynchronizationBuffer, modelHolder.AnalysisModel);
      // All objects are added in a single call. Unlike deletion, success here requires status Ok
      // rather than Changed.
      var refModelAddResult = modelHolder.AddToModelWithReferenceFix(objects);
      data.IsSynchronizationCompleted = true;

      return refModelAddResult.Status == Kernel.ModelExchangerExtension.Models.Exchange.AdmChangeStatus.Ok;
    }
  }

  internal sealed class ModelSynchronizator : BaseModelSynchronizator
  {
    public ModelSynchronizator(IProxyServiceJson<IJsonImportService> jsonImportServiceProxy)
      : base(jsonImportServiceProxy)
    {
      Methods.Add(AdmSignalRJsonMessageType.MsgModelFirst,
        (synchro, data, holder) => { return TryFirstSynchro(data, synchro); });

      Methods.Add(AdmSignalRJsonMessageType.MsgModelNext,
        (synchro, data, holder) => { return TryNextSynchro(data, synchro); });

      Methods.Add(AdmSignalRJsonMessageType.MsgModelLast,
        (synchro, data, holder) =>
        {
          TryLastSynchro(data, synchro);
          return ModelSynchro(holder, synchro);
        });

      Methods.Add(AdmSignalRJsonMessageType.MsgModel,
        (synchro, data, holder) => { return ModelSynchro(holder, synchro); });
    }
    private bool ModelSynchro(IAnalysisModelHolder modelHolder, SynchronizationData data)
    {
      // No current model is passed to this import, and the result is attached as the holder's
      // model. This path returns true whenever both calls return without throwing.
      var objects = JsonImportServiceProxy.GetServiceProxy().Import(data.SynchronizationBuffer);
      modelHolder.AttachModel(objects);
      data.IsSynchronizationCompleted = true;

      return true;
    }
  }
}
