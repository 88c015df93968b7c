/*
 * Waits for two events: the sent message's success confirmation and the first processed Json
 * message. CallAwaitAsync registers both callbacks and sends through the subclass's CallMethod. A
 * failed send is returned at once; otherwise the call awaits until both events have arrived, in
 * either order.
 */
using System.Threading.Tasks;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Messages;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Services;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;
using DraneNia.AdmToAdm.AdmSignalR.Models.Messages;
using GarveNor.CodeContracts;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Tools
{
  internal abstract class AwaitAdmSignalRMessageConfirmationSyncronization : AwaitAdmSignalRMessage
  {
    private bool isSynchronizationDone = false;

    protected abstract MessageSendResult CallMethod(IAdmSignalRService client);

    public async Task<MessageSendResult> CallAwaitAsync(IAdmSignalRService client)
    {
      Guard.IsNotNull(client, nameof(client));

      RegisterConfirmationCallBack(client, ConfirmationCallBack);
      RegisterSynchronization(client);

      MessageSendResult resultSend = ReadResultAfterCall(CallMethod(client));

      if (!resultSend.IsOk)
      {
        return resultSend;
      }

      MessageSendResult result = await StartAwaitTask(resultSend);

      return result;
    }

    /// <summary>
    /// Callback due to ordering sychronization and confirm message
    /// </summary>
    private void ConfirmationCallBack()
    {
      // Both callbacks run this check, so whichever event arrives second releases the wait. The
      // first event finds the other flag still false and does nothing.
      if (IsConfirmation && isSynchronizationDone)
      {
        RealeaseThread();
      }
    }

    private void RegisterSynchronization(IAdmSignalRService client)
    {
      client.Callbacks.RegisterReceivedMessageProcessedCallback(
      message =>
      {
        // Only the first Json message counts; later ones do not run the check again.
        if (!isSynchronizationDone)
        {
          isSynchronizationDone = true;
          ConfirmationCallBack();
        }
      }, AdmSignalRMessageType.Json);
    }
  }
}
