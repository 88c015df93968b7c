/*
 * Receives an element type ID together with a count.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IElementTypeCollector
  {
    void AddElementType(Guid elementTypeID, int count);
  }
}
