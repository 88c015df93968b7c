/*
 * Keeps one callback holder per message type and invokes that type's holder when a processed
 * message arrives. Each holder is created through the resolver the first time a callback is
 * registered for its type.
 */
namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages;

using GarveNor.CodeContracts;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;
using DraneNia.Kernel.Common.Contracts.CallBacks;
using DraneNia.Kernel.Common.Contracts.Ioc;

internal sealed class AdmSignalRMessageReceiverCallbacks : IAdmSignalRMessageReceiverCallbacks
{
    private readonly IResolver<ICallBackHolderActionParam<AdmSignalRMessage>> callBackHolderResolver;
    private readonly Dictionary<AdmSignalRMessageType, ICallBackHolderActionParam<AdmSignalRMessage>> callBackHolder = new();

    public AdmSignalRMessageReceiverCallbacks(IResolver<ICallBackHolderActionParam<AdmSignalRMessage>> callBackHolderResolver)
    {
        this.callBackHolderResolver = Guard.IsNotNull(callBackHolderResolver);
    }

    public void RegisterReceivedMessageProcessedCallback(Action<AdmSignalRMessage> callback, AdmSignalRMessageType admSignalRMessageType)
    {
        // Only the first registration for a type resolves a holder; later registrations add to the
        // same holder.
        if (!this.callBackHolder.ContainsKey(admSignalRMessageType))
        {
            this.callBackHolder.Add(admSignalRMessageType, this.callBackHolderResolver.Resolve());
        }

        this.callBackHolder[admSignalRMessageType].RegisterCallBack(callback);
    }

    public void CallUserCallBack(AdmSignalRMessage payload, bool isSynchronizationCompleted)
    {
        // Non-Json messages always reach their callbacks, and Json messages only when
        // synchronization completed: Json with false is skipped, while Information with false is
        // applied.
        if (payload.MessageType != AdmSignalRMessageType.Json || (payload.MessageType == AdmSignalRMessageType.Json && isSynchronizationCompleted))
        {
            // A type with no registered callbacks is ignored.
            if (this.callBackHolder.ContainsKey(payload.MessageType))
            {
                this.callBackHolder[payload.MessageType].ApplyCallBacks(payload);
            }
        }
    }
}
