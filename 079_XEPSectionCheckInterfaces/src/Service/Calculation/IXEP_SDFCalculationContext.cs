/*
 * Bundles a calculation's inputs: EMD data, general settings and check settings, all settable.
 */
using XEP_SectionCheckInterfaces.Sdf;

namespace XEP_SectionCheckInterfaces.Service.Calculation
{
  public interface IXEP_SDFCalculationContext
  {
    IXEP_EmdData EmdData { get; set; }
    IXEP_SDFCalcGeneralSettings GeneralSettings { get; set; }
    IXEP_SDFCalcCheckSettings ChecksSettings { get; set; }
  }
}
