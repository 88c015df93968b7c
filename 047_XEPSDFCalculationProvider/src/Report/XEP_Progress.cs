/*
 * Adapts the progress-report event to IXEP_Progress. Each Report call publishes the given progress
 * data on the event passed in at construction, unchanged and with no filtering or null check.
 */
using XEP_SDFCalculationProvider.Interfaces;
using XEP_SectionCheckInterfaces;
using XEP_SectionCheckInterfaces.Sdf;

namespace XEP_SDFCalculationProvider.Report
{
    public class XEP_Progress : IXEP_Progress<IXEP_ProgressData>
    {
        private readonly XEP_ReportProgressEvent m_pubProgressEvent;

        public XEP_Progress(XEP_ReportProgressEvent pubProgressEvent)
        {
            m_pubProgressEvent = pubProgressEvent;
        }

        #region IXEP_Progress

        public void Report(IXEP_ProgressData value)
        {
            m_pubProgressEvent.Publish(value);
        }

        #endregion


    }
}
