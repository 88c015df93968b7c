/*
 * Runs the registered model synchronization workers for Json messages. One SynchronizationData
 * instance, shared across calls, holds the current payload and a completion flag. Non-Json
 * messages pass through with true, and no worker runs for them.
 */
namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages;

using DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages.Synchronizations;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages.Synchronizations.Models;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;

internal sealed class AdmSignalRMessageReceiverModelSynchronizator : IAdmSignalRMessageReceiverModelSynchronizator
{
    private readonly IMessageTypeChecker messageTypeChecker;
    private readonly IEnumerable<IModelSynchronizator> workers;
    private readonly SynchronizationData data = new();

    /// <summary>
    /// Reports the flag as it stands after the latest HandleModelSynchronization call; the receiver
    /// reads it right after that call to decide whether Json callbacks fire.
    /// </summary>
    public bool IsSynchronizationCompleted => this.data.IsSynchronizationCompleted;

    public AdmSignalRMessageReceiverModelSynchronizator(IMessageTypeChecker messageTypeChecker, IEnumerable<IModelSynchronizator> workers)
    {
        this.workers = workers;
        this.messageTypeChecker = messageTypeChecker;
    }

    public bool HandleModelSynchronization(IAnalysisModelHolder modelHolder, AdmSignalRMessage payload)
    {
        if (payload is null || modelHolder is null)
        {
            return false;
        }

        this.data.MessageData = payload;
        // The flag is reset to true for every message before the workers run, and each worker
        // receives this same data object.
        this.data.IsSynchronizationCompleted = true;

        bool isOk = true;
        if (payload.MessageType == AdmSignalRMessageType.Json)
        {
            if (payload.JsonAdm is null)
            {
                // A Json message without JsonAdm fails before any worker runs.
                return false;
            }

            foreach (IModelSynchronizator worker in this.workers)
            {
                // Every worker runs, even after an earlier one fails; one failing worker fails the
                // message.
                isOk &= worker.TryHandleMessage(x => this.messageTypeChecker.CheckActualJsonMessageType(x), modelHolder, this.data);
            }
        }

        return isOk;
    }
}
