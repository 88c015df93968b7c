/*
 * Typed access to named planning-level attributes by object ID: doubles, dates and short integers
 * can be written, Guids only read, with a visual style per attribute.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IAttribPlanningLevelDataSource
  {
    EAttribVisualStyle GetVisualStyle_PlanningLevel(Guid objectID, string name);

    double GetDouble_PlanningLevel(Guid objectID, string name);
    void SetDouble_PlanningLevel(object sender, Guid objectID, string name, double value);

    DateTime GetDateTime_PlanningLevel(Guid objectID, string name);
    void SetDateTime_PlanningLevel(object sender, Guid objectID, string name, DateTime value);

    Guid GetGuid_PlanningLevel(Guid objectID, string name);

    /// <summary>
    /// Despite the Int name, values are 16-bit short, so they range from -32768 to 32767.
    /// </summary>
    short GetInt_PlanningLevel(Guid objectID, string name);
    void SetInt_PlanningLevel(object sender, Guid objectID, string name, short value);
  }
}
