/*
 * Output of one calculation run: results keyed by ID, run timing, and any caught exception with
 * its text.
 */
using System;
using System.Collections.Generic;

using XEP_SectionCheckInterfaces.Service.Calculation;


namespace XEP_SectionCheckInterfaces.Sdf.Results
{
  public interface IXEP_SDFCalcResults
  {
    IList<IXEP_SDFResult> GetOrderedResults();

    IXEP_SDFCalcResultsInfo CalcInfo { get; }
    /// <summary>
    /// Keys compare by the implementing type's Equals and GetHashCode.
    /// </summary>
    Dictionary<IXEP_SDFResultID, IXEP_SDFResult> ResultsMap { get; set; }
    Exception CatchedException { get; }
    string ExceptionInfo { get; set; }
  }
}
