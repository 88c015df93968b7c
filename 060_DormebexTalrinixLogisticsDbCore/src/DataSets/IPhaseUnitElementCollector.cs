/*
 * Receives elements of a phase unit by object ID with their progress.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IPhaseUnitElementCollector
  {
    void AddElement(Guid objectID, int progress);
  }
}
