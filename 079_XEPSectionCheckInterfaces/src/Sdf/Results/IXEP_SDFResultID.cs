/*
 * Identifies a result by its context and keys IXEP_SDFCalcResults.ResultsMap.
 */
using XEP_SectionCheckInterfaces.Sdf.ResultContext;


namespace XEP_SectionCheckInterfaces.Sdf.Results
{
  public interface IXEP_SDFResultID
  {
    IXEP_ResultContext Context { get; }
  }
}
