/*
 * Publishes SDF calculation outcomes as events. Each finished check result goes out on the
 * one-check-end event, the end of a whole run goes out on the end-of-calculation event, and
 * progress goes through an XEP_Progress wrapping the progress event. The cancellation flag is
 * shared state: a caller sets CanceledCalculation during a run, and PublishCalcEnd copies it into
 * the end payload and then resets it. This way each run's end reports its own cancellation.
 */
using System;
using XEP_Prism.Interfaces;
using XEP_SDFCalculationProvider.Interfaces;
using XEP_SectionCheckInterfaces;
using XEP_SectionCheckInterfaces.Events.Sdf;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SDFCalculationProvider.Report
{
    public class XEP_ResultsReporter : IXEP_ResultsReporter
    {
        #region private members
        private readonly Report.XEP_Progress m_progress;
        #endregion
        
        #region pub events
        private readonly XEP_OneCheckEndEvent m_pubOneCheckEnd;
        private readonly XEP_EndSdfCalculationEvent m_pubSDFEnd;
        #endregion pub events

        #region constructor

        public XEP_ResultsReporter(IXEP_EventResolver<XEP_OneCheckEndEvent> resolverEnd, IXEP_EventResolver<XEP_EndSdfCalculationEvent> resolverSdfEnd, IXEP_EventResolver<XEP_ReportProgressEvent> resolverProgress)
        {
            m_pubOneCheckEnd = resolverEnd.Resolve();
            m_pubSDFEnd = resolverSdfEnd.Resolve();
            m_progress = new XEP_Progress(resolverProgress.Resolve());

            CanceledCalculation = false;
        }

        #endregion  constructor

        #region events publication
        public void PublishResult(IXEP_SDFCalcResults actResult)
        {
            PublishResultInternal(actResult);
        }

        public void PublishCalcEnd(Exception ex)
        {
            XEP_EndSdfCalculationEventPayload payload = new XEP_EndSdfCalculationEventPayload();
            payload.CancledCalc = CanceledCalculation;
            // The exception is passed through unchanged, null included.
            payload.CatchedException = ex;

            m_pubSDFEnd.Publish(payload);

            // The reset comes after publishing so this payload keeps the true flag while the next
            // run starts uncancelled.
            CanceledCalculation = false;
        }
        #endregion events publication

        #region properties
        public IXEP_Progress<IXEP_ProgressData> Progress
        {
            get { return m_progress; }
        }

        public bool CanceledCalculation { get; set; }
        #endregion properties

        #region internal methods
        void PublishResultInternal(IXEP_SDFCalcResults actResult)
        {
            // A null result is dropped silently instead of being published.
            if (actResult != null)
            {
                m_pubOneCheckEnd.Publish(actResult);
            }
        }
        #endregion

    }
}
