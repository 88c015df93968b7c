/*
 * Sends LoadAnalysisModelFromDiscInReceiver(true). It completes once the confirmation and the
 * first Json message processed afterwards have both arrived.
 */
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Services;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Tools;
using DraneNia.AdmToAdm.AdmSignalR.Models.Messages;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Tools
{
  internal sealed class AwaitLoadAnalysisModelFromDiscInReceiver : AwaitAdmSignalRMessageConfirmationSyncronization, IAwaitLoadAnalysisModelFromDiscInReceiver
  {
    protected override MessageSendResult CallMethod(IAdmSignalRService client)
    {
      return client.Messages.LoadAnalysisModelFromDiscInReceiver(true);
    }
  }
}
