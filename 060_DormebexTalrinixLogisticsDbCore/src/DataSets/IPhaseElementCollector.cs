/*
 * Receives phase elements with progress, described either by name and icon or by element ID.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IPhaseElementCollector
  {
    void AddPhaseElement(Guid ID, string name, string iconID, int progress);
    void AddPhaseElement(Guid ID, Guid elementID, int progress); //used in TIM9
  }
}
