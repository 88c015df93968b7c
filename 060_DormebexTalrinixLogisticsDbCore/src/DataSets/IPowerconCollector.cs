/*
 * Receives Powercon objects one object ID at a time.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IPowerconCollector
  {
    void AddPowercon(Guid objectID);
  }
}
