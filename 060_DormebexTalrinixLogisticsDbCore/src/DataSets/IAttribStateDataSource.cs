/*
 * Reads and writes named integer and color attributes of a state object by ID, and reports each
 * attribute's Visible and ReadOnly flags.
 */
using System;
using System.Drawing;

namespace Dormebex.Talrinix.Logistics.DbCore.DataSets
{
  public interface IAttribStateDataSource
  {
    EAttribVisualStyle GetVisualStyle_State(Guid objectID, string name);

    int GetInt32_State(Guid objectID, string name);
    void SetInt32_State(object sender, Guid objectID, string name, int value);

    Color GetColor_State(Guid objectID, string name);
    void SetColor_State(object sender, Guid objectID, string name, Color value);
  }
}
