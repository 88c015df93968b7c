using System.ComponentModel;
using XEP_SDFCalculationProvider.Infrastructure;
using XEP_SectionCheckInterfaces.Service.Calculation;
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SDFCalculationProvider.Interfaces
{
    /// <summary>
    /// Helper interface powering performed calculations
    /// </summary>
    public interface IXEP_SDFCalculationWorker
    {
        #region calc mode
        /// <summary>
        /// Chooses one of the XEP_eSdfCalculationType scheduling modes.
        /// </summary>
        XEP_eSdfCalculationType CalculationMethod { get; set; }
        /// <summary>
        /// If run async is requested
        /// </summary>
        bool RunWorkerAsAsync { get; set; }

        #endregion calc mode
        
        /// <summary>
        /// Save clients' context
        /// </summary>
        /// <param name="context">Contex to be stored</param>
        void Attach(IXEP_SDFCalculationContext context);

        /// <summary>
        /// Run SDF calculation
        /// </summary>
        void Run();

        /// <summary>
        /// Run SDF calculation
        /// </summary>
        /// <param name="resultRequest">assign what to refresh</param>
        void RefreshResults(IXEP_SDFResultRequest resultRequest);

        /// <summary>
        /// Cancels thread processing only if async calculation is requested, otherwise do nothing.
        /// </summary>
        void CancelAsync();

        /// <summary>
        /// Cancels running calculation in case of sync or per cancel function for async
        /// </summary>
        void CancelRun();
        /// <summary>
        /// Standard BackgroundWorker-style events for progress and completion.
        /// </summary>
        event ProgressChangedEventHandler ProgressChanged;
        event RunWorkerCompletedEventHandler RunWorkerCompleted;
        /// <summary>
        /// Has a public setter as well as a getter, so it can be set from outside the worker.
        /// </summary>
        bool IsBackgroundCalcRunning { get; set; }

    }
}
