/*
 * Request for a calculation run: shared context, requested items and a recalculate flag.
 */
using System.Collections.Generic;
using XEP_SectionCheckInterfaces.Service.Calculation;

namespace XEP_SectionCheckInterfaces.Sdf.Results
{
  public interface IXEP_SDFResultRequest
  {
    IXEP_SDFCalculationContext CalcContext { get; set; }
    /// <summary>
    /// Get-only, so items are added to this list rather than replacing it.
    /// </summary>
    List<IXEP_SDFRequestItem> RequestedCalc { get; }
    bool DoRecalculate { get;  set; }
  }
}
