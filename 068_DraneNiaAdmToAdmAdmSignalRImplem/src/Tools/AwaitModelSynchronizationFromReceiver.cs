/*
 * Sends ModelSynchronizationFromReceiver. It completes once the confirmation and the first Json
 * message processed afterwards have both arrived.
 */
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Services;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Tools;
using DraneNia.AdmToAdm.AdmSignalR.Models.Messages;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Tools
{
  internal sealed class AwaitModelSynchronizationFromReceiver : AwaitAdmSignalRMessageConfirmationSyncronization, IAwaitModelSynchronizationFromReceiver
  {
    protected override MessageSendResult CallMethod(IAdmSignalRService client)
    {
      return client.Messages.ModelSynchronizationFromReceiver();
    }
  }
}
