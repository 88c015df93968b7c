/*
 * Base for helpers that send one message and then wait for its confirmation. A subclass registers
 * a ConfirmationSucess callback, sends, and records the message id with ReadResultAfterCall. It
 * then awaits StartAwaitTask, whose task blocks on a reset event until RealeaseThread sets it. The
 * callback matches confirmations by id, then either releases the wait itself or leaves that to a
 * success callback.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Messages;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Services;
using DraneNia.AdmToAdm.AdmSignalR.Models.Messages;
using GarveNor.CodeContracts;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Tools
{
  internal abstract class AwaitAdmSignalRMessage
  {
    protected Guid WaitedId { get; private set; }
    protected bool IsConfirmation { get; private set; } = false;

    /// <summary>
    /// RealeaseThread sets this event and then clears it, so an instance can release only once; a
    /// second release fails the guard.
    /// </summary>
    private ManualResetEventSlim manualResetEvent = new ManualResetEventSlim();

    protected void RegisterConfirmationCallBack(IAdmSignalRService client, Action sucessCallback)
    {
      RegisterConfirmationInternal(client, sucessCallback);
    }

    protected void RegisterConfirmationRelease(IAdmSignalRService client)
    {
      RegisterConfirmationInternal(client, null);
    }

    private void RegisterConfirmationInternal(IAdmSignalRService client, Action sucessCallback)
    {
      client.Callbacks.RegisterReceivedMessageProcessedCallback(
        message =>
        {
          // Callbacks are registered before sending, and WaitedId is filled in from the send
          // result afterwards. Confirmations carrying any other id are ignored.
          if (WaitedId == message.Id)
          {
            IsConfirmation = true;
            if (sucessCallback == null)
            {
              RealeaseThread();
            }

            sucessCallback?.Invoke();
          }
        }, Models.AdmSignalRMessages.AdmSignalRMessageType.ConfirmationSucess);
    }

    protected Task<MessageSendResult> StartAwaitTask(MessageSendResult resultSend)
    {
      Task<MessageSendResult> awaitTask = new Task<MessageSendResult>(() =>
      {
        // The started task blocks its thread until the event is set. If RealeaseThread has already
        // cleared the field, the task returns at once.
        manualResetEvent?.Wait();
        return resultSend;
      });
      awaitTask.Start();
      return awaitTask;
    }

    protected void RealeaseThread()
    {
      Guard.IsNotNull(manualResetEvent, "Thread is not started !");
      manualResetEvent.Set();

      // Mandatory otherwise Time out
      manualResetEvent = null;
    }

    protected MessageSendResult ReadResultAfterCall(MessageSendResult resultSend) 
    {
      WaitedId = resultSend.Id;
      return resultSend;
    }
  }
}
