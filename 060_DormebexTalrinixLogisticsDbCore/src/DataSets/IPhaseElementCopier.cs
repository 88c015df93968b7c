/*
 * Internal hook that copies a phase element from data rows and returns a Guid.
 */
using System;
using System.Data;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  internal interface IPhaseElementCopier
  {
    Guid CopyPhaseElement(Guid ID, Guid elementID, DataRow rowGeneral, DataRow rowPhaseElement);
  }
}
