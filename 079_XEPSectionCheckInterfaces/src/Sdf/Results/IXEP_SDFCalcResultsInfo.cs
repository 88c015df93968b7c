/*
 * Timing for a calculation run, reached through IXEP_SDFCalcResults.CalcInfo.
 */
using System;


namespace XEP_SectionCheckInterfaces.Sdf.Results
{
  public interface IXEP_SDFCalcResultsInfo
  {
    TimeSpan TotalCalcTime { get; set; }
  }
}
