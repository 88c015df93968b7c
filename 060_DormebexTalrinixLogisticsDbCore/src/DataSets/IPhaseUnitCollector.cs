/*
 * Receives phase units by object ID, each with a date.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IPhaseUnitCollector
  {
    void AddUnit(Guid objectID, DateTime date);
  }
}
