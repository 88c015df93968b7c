/*
 * Reads and writes named integer and date attributes of a phase element by object ID, and reports
 * each attribute's Visible and ReadOnly flags.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IAttribPhaseElementDataSource
  {
    EAttribVisualStyle GetVisualStyle_PhaseElement(Guid objectID, string name);

    int GetInt32_PhaseElement(Guid objectID, string name);
    void SetInt32_PhaseElement(object sender, Guid objectID, string name, int value);

    DateTime GetDateTime_PhaseElement(Guid objectID, string name);
    void SetDateTime_PhaseElement(object sender, Guid objectID, string name, DateTime value);
  }
}
