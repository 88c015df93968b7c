using XEP_SectionCheckInterfaces.Service.Calculation;

namespace XEP_SDFCalculationProvider.Interfaces
{
    /// <summary>
    /// Task wich will perform calclulation of defined sets.
    /// </summary>
    public interface IXEP_SDFRunner
    {
        /// <summary>
        /// Performs calculation.
        /// </summary>
        /// <param name="reportResults">Object to report calculation resutls.</param>
        void Run(IXEP_ResultsReporter reportResults);

        /// <summary>
        /// Cancels calculation.
        /// </summary>
        void CancelRun();
    }
}
