/*
 * Holds one queued unit of work: an identifier checked by Guard.IsNotEmpty at construction, plus a
 * settable payload, message type, and model and delete flags.
 */
namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages.Models
{
  using System;

  using GarveNor.CodeContracts;

  using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;

  internal sealed class QueueWorkData
  {
    public QueueWorkData(Guid id)
    {
      Id = Guard.IsNotEmpty(id, nameof(id));
    }

    public Guid Id { get; }
    public string Payload { get; set; }
    public AdmSignalRMessageType MsgType { get; set; }
    public bool IsModel { get; set; }
    public bool IsDelete { get; set; }
  }
}
