/*
 * Reads and writes named string attributes of an address by object ID, and reports their visual
 * style.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IAttribAddressDataSource
  {
    EAttribVisualStyle GetVisualStyle_Address(Guid objectID, string name);

    string GetString_Address(Guid objectID, string name);
    void SetString_Address(object sender, Guid objectID, string name, string value);
  }
}
