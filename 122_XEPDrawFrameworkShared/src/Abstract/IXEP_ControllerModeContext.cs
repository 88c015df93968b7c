/*
 * Contract that holds the current cross-section type and whether free layout is active.
 */
using XEP_SectionCheckInterfaces.Infrastructure;

namespace XEP_DrawFramework.Shared.Abstract
{
  public interface IXEP_ControllerModeContext
  {
    XEP_eCrossSectionType CrossSectionType { get; set; }
    bool IsFreeLayoutActive { get; set; }
  }
}
