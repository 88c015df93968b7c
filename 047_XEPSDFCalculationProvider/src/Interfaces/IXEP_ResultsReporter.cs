using System;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SDFCalculationProvider.Interfaces
{
    /// <summary>
    /// Interface for raports data.
    /// </summary>
    public interface IXEP_ResultsReporter
    {
        /// <summary>
        /// Get or set if a calculation was cancelled.
        /// </summary>
        bool CanceledCalculation { get; set; }

        /// <summary>
        /// Result action.
        /// </summary>
        /// <param name="actResult">Actual result to be reported.</param>
        void PublishResult(IXEP_SDFCalcResults actResult);

        /// <summary>
        /// End of the calculation.
        /// </summary>
        /// <param name="ex">Catched exception</param>
        void PublishCalcEnd(Exception ex);

        /// <summary>
        /// Percentage action
        /// </summary>
        IXEP_Progress<IXEP_ProgressData> Progress { get; }
    }
}
