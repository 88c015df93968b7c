/*
 * Named attributes keyed by object ID: strings can be read and written, Guids only read, plus
 * their visual style.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IAttribGeneralDataSource
  {
    EAttribVisualStyle GetVisualStyle_General(Guid objectID, string name);

    string GetString_General(Guid objectID, string name);
    void SetString_General(object sender, Guid objectID, string name, string value);

    Guid GetGuid_General(Guid objectID, string name);
  }
}
