/*
 * Sends SaveAnalysisModelOnDiscInReceiver(true) and completes when its success confirmation
 * arrives. Unlike the load and synchronization helpers, it waits for no Json message.
 */
using System.Threading.Tasks;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Services;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Tools;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Tools;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;
using DraneNia.AdmToAdm.AdmSignalR.Models.Messages;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Tools
{
  internal sealed class AwaitSaveAnalysisModelOnDiscInReceiver : AwaitAdmSignalRMessage, IAwaitSaveAnalysisModelOnDiscInReceiver
  {
    public async Task<MessageSendResult> CallAwaitAsync(IAdmSignalRService client)
    {
      // With no success callback, the matching confirmation releases the wait directly. A failed
      // send returns without waiting.
      RegisterConfirmationRelease(client);
      MessageSendResult resultSend = ReadResultAfterCall(client.Messages.SaveAnalysisModelOnDiscInReceiver(true));

      if (!resultSend.IsOk)
      {
        return resultSend;
      }

      MessageSendResult result = await StartAwaitTask(resultSend);

      return result;
    }
  }
}
