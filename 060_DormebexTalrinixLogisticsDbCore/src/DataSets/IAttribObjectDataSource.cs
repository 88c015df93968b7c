/*
 * Reads a named string attribute of an object by its ID.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IAttribObjectDataSource
  {
    string GetString_Object(Guid objectID, string name);
  }
}
