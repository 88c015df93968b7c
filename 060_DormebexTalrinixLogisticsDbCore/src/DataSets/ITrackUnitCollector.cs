/*
 * Receives track units one object ID at a time.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface ITrackUnitCollector
  {
    void AddUnit(Guid objectID);
  }
}
