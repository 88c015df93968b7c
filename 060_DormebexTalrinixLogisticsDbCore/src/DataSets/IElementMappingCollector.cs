/*
 * Receives an element's assignment to a phase, with date and progress.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IElementMappingCollector
  {
    void MapElement(Guid elementID, Guid phaseID, DateTime phaseDate, int progress);
  }
}
