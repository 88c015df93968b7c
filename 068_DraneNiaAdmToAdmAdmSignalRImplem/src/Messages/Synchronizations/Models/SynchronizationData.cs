/*
 * Carries state shared across handler calls: the incoming message, the chunk accumulator, the JSON
 * to import, and whether the last import finished.
 */
namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages.Synchronizations.Models
{
  using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;

  internal sealed class SynchronizationData
  {
    public string PartSynchronizationBuffer { get; set; }
    public string SynchronizationBuffer { get; set; }
    public bool IsSynchronizationCompleted { get; set; }
    public AdmSignalRMessage MessageData { get; set; }
  }
}
