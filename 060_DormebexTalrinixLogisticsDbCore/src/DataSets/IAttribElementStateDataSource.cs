/*
 * Reads and writes named Guid attributes of an element state by object ID, with their visual
 * style.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IAttribElementStateDataSource
  {
    EAttribVisualStyle GetVisualStyle_ElementState(Guid objectID, string name);

    Guid GetGuid_ElementState(Guid objectID, string name);
    void SetGuid_ElementState(object sender, Guid objectID, string name, Guid value);
  }
}
