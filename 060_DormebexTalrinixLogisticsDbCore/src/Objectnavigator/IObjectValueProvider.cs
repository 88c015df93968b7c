/*
 * Lets callers check whether values for a target and column are supported, try to read one by
 * object ID, and query the current editing mode.
 */
using System;

namespace Dormebex.Talrinix.Logistics.DbCore.Objectnavigator
{
  /// <summary>
  /// Values combine as bits, e.g. editing | manual_lock = 2 + 512 = 514.
  /// </summary>
  [Flags]
  public enum EditingMode
  {
    undefined = 0,
    viewing = 1,
    editing = 2,
    auto_lock = 256,
    manual_lock = 512,
    project_selection = 4096
  }

  public interface IObjectValueProvider
  {
    bool GetItemValuesSupported(string target);
    bool GetItemValueSupported(string target, string column);

    bool TryGetItemValue(Guid objectID, string target, string column, out object value);

    EditingMode GetActualEditingMode();
  }
}
