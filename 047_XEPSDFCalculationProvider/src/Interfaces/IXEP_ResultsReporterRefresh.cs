using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SDFCalculationProvider.Interfaces
{
    /// <summary>
    /// Interface for raports data refresh.
    /// </summary>
    public interface IXEP_ResultsReporterRefresh
    {
        /// <summary>
        /// Result action.
        /// </summary>
        /// <param name="actResult">Actual result to be reported.</param>
        void PublishResult(IXEP_SDFCalcResults actResult);

        /// <summary>
        /// Percentage action
        /// </summary>
        IXEP_Progress<IXEP_ProgressData> Progress { get; }
    }
}
