/*
 * Stores the active cross-section type and the free-layout switch, and compares instances by value
 * over exactly these two properties. A new instance starts as eUnrecognized with free layout off.
 */
using System;

using XEP_DrawFramework.Shared.Abstract;

using XEP_SectionCheckInterfaces.Infrastructure;

namespace XEP_DrawFramework.Shared.Concrete
{
  public class XEP_ControllerModeContext : IXEP_ControllerModeContext
  {
    public XEP_ControllerModeContext()
    {
      CrossSectionType = XEP_eCrossSectionType.eUnrecognized;
      IsFreeLayoutActive = false;
    }

    public XEP_eCrossSectionType CrossSectionType { get; set; }
    public bool IsFreeLayoutActive { get; set; }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      // The as-cast also accepts derived types; an object of any other type gives false.
      XEP_ControllerModeContext other = obj as XEP_ControllerModeContext;
      if (other == null)
      {
        return false;
      }
      else
      {
        return Equals(other);
      }
    }

    public override int GetHashCode()
    {
      // Hashes the same two values that Equals compares, so instances that are equal also hash
      // alike.
      return (new Tuple<XEP_eCrossSectionType, bool>(CrossSectionType, IsFreeLayoutActive)).GetHashCode();
    }

    public bool Equals(XEP_ControllerModeContext other)
    {
      if (other == null)
      {
        return false;
      }
      return CrossSectionType.Equals(other.CrossSectionType) && IsFreeLayoutActive.Equals(other.IsFreeLayoutActive);
    }
  }
}
