/*
 * Reports refreshed results. The constructor resolves the end-result-refreshed event and the
 * progress event, and wraps the progress event in an XEP_Progress. PublishResult sends the given
 * result on the refreshed event, and Progress returns that same wrapper on every read; its Report
 * publishes on the progress event.
 */
using XEP_Prism.Interfaces;
using XEP_SDFCalculationProvider.Interfaces;
using XEP_SectionCheckInterfaces;
using XEP_SectionCheckInterfaces.Events.Sdf;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SDFCalculationProvider.Implementation.Report
{
    public class XEP_ResultsReporterRefresh : IXEP_ResultsReporterRefresh
    {
        #region private members

        private readonly global::XEP_SDFCalculationProvider.Report.XEP_Progress m_progress;

        #endregion private members

        #region pub events
        private readonly XEP_EndResultRefreshedEvent m_pubResultsRefreshed = null;
        #endregion pub events

        #region constructor

        public XEP_ResultsReporterRefresh(IXEP_EventResolver<XEP_EndResultRefreshedEvent> resolverRef, IXEP_EventResolver<XEP_ReportProgressEvent> resolverProgress)
        {
            m_pubResultsRefreshed = resolverRef.Resolve();
            m_progress = new global::XEP_SDFCalculationProvider.Report.XEP_Progress(resolverProgress.Resolve());
        }

        #endregion  constructor

        #region events publication
        public void PublishResult(IXEP_SDFCalcResults actResult)
        {
            // Unlike XEP_ResultsReporter, nothing checks for null here, so a null result is passed
            // to Publish too.
            m_pubResultsRefreshed.Publish(actResult);
        }
        #endregion events publication
        #region properties
        public IXEP_Progress<IXEP_ProgressData> Progress
        {
            get { return m_progress; }
        }
        #endregion properties
    }
}
