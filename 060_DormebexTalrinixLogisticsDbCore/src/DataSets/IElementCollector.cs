/*
 * Receives elements by ID, optionally with a name and icon ID.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IElementCollector
  {
    void AddElement(Guid ID, string name, string iconID);
    void AddElement(Guid ID);
  }
}
