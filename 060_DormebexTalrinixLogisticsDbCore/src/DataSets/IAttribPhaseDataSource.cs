/*
 * Typed access to named phase attributes by object ID: integers, dates and System.Drawing colors
 * can be read and written, Guids only read, and GetVisualStyle_Phase gives each attribute's
 * Visible and ReadOnly flags.
 */
using System;
using System.Drawing;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IAttribPhaseDataSource
  {
    EAttribVisualStyle GetVisualStyle_Phase(Guid objectID, string name);

    int GetInt32_Phase(Guid objectID, string name);
    void SetInt32_Phase(object sender, Guid objectID, string name, int value);

    DateTime GetDateTime_Phase(Guid objectID, string name);
    void SetDateTime_Phase(object sender, Guid objectID, string name, DateTime value);

    Color GetColor_Phase(Guid objectID, string name);
    void SetColor_Phase(object sender, Guid objectID, string name, Color value);

    Guid GetGuid_Phase(Guid objectID, string name); //currently only used in TIM9
  }
}
