/*
 * Receives one phase by ID with name, date and an integer lock-image value.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IPhaseCollector
  {
    void AddPhase(Guid phaseID, string phaseName, DateTime phaseDate, int isLockedImage);
  }
}
