using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SectionCheckInterfaces.Service.Calculation;

namespace XEP_SDFCalculationProvider.Interfaces
{
    /// <summary>
    /// Task wich will recalculate required sets.
    /// </summary>
    public interface IXEP_SDFRefresher
    {
        /// <summary>
        /// Recalculates the requested results and sends them through the given refresh reporter.
        /// </summary>
        void RefreshResults(IXEP_SDFResultRequest request, IXEP_ResultsReporterRefresh reportResults);
    }
}
