/*
 * Carries data for one phase type: callers add altered and read-only phase IDs, read phase element
 * and element ID lists with counts, and look up an element's name, icon and type.
 */
using System;
using System.Collections.Generic;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IDropInDataExchange
  {
    void AddAlteredPhase(Guid phaseID);

    Guid PhaseTypeID { get; }

    int Count { get; }
    int PhaseElementsCount { get; }
    int ElementsCount { get; }

    List<Guid> PhaseElements { get; }
    List<Guid> Elements { get; }
    bool GetElementInfo(Guid objectID, out string name, out string iconID, out Guid elementTypeID);

    //TIM9 specific:
    void AddReadOnlyPhase(Guid phaseID);

    List<Guid> ReadOnlyPhases { get; }
  }
}
