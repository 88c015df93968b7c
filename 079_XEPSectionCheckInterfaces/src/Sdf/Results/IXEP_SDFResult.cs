/*
 * One check result: value, ID, paragraphs, error text, start and stop times, and a read-only
 * calculation time.
 */
using System;
using System.Collections.Generic;

namespace XEP_SectionCheckInterfaces.Sdf.Results
{
  public interface IXEP_SDFResult
  {
    double CheckValue { get; set; }
    IXEP_SDFResultID ResID { get; }
    TimeSpan ResultCalcTime { get; }
    List<IXEP_SDFParagraph> Pars { get; set; }
    string Error { get; set; }
    DateTime Start { get; set; }
    DateTime Stop { get; set; }
  }
}
