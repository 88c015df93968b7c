/*
 * Runs an SDF calculation as a BackgroundWorker, either on a background thread or inline on the
 * caller's thread, and refreshes results on request. A context must be attached with Attach before
 * Run. Run publishes a start event and marks the calculation as running. OnDoWork then builds a
 * runner for CalculationMethod, which delivers results through m_resultsReporter. On both paths a
 * normal finish goes through OnRunWorkerCompleted, which clears the running flag and publishes the
 * end event. Refreshes use a separate reporter and calculation proxy from the full run.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using PrideLor.Exceptions;
using PrideLor.Infrastructure;
using XEP_Prism.Interfaces;
using XEP_SDFCalculationProvider.Implementation.Help;
using XEP_SDFCalculationProvider.Implementation.Runners;
using XEP_SDFCalculationProvider.Implementation.Report;
using XEP_SDFCalculationProvider.Infrastructure;
using XEP_SDFCalculationProvider.Interfaces;
using XEP_SectionCheckInterfaces;
using XEP_SectionCheckInterfaces.Events.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SectionCheckInterfaces.Service.Calculation;
using XEP_SDFCalculationProvider.ResTrans;
using XEP_SDFCalculationProvider.Report;

namespace XEP_SDFCalculationProvider.Implementation
{
    public class XEP_SDFCalculationWorker : BackgroundWorker, IXEP_SDFCalculationWorker
        {
        #region Consts

        private const bool            c_mCIsDebugMode = false;

        #endregion

        #region Private Data members

        private readonly IXEP_ResultsRequestResolver                m_reqResolver;
        private readonly XEP_ResultsReporter                        m_resultsReporter;
        private readonly XEP_ResultsReporterRefresh                 m_resultsReporterRefresh;
        private readonly XEP_TCalculationProxy                      m_calcObjProxy;
        private readonly XEP_TCalculationProxy                      m_calcObjProxyRefresh;

        /// <summary>
        /// Set by Attach and read by OnDoWork, the runner factory and RefreshResults; it stays null
        /// until a context has been attached.
        /// </summary>
        private IXEP_SDFCalculationContext                          m_calculationContext;
        /// <summary>
        /// Runner of the current or most recent run, created in OnDoWork; CancelRun needs a run to
        /// have reached OnDoWork.
        /// </summary>
        private IXEP_SDFRunner                                      m_runner;       
        
        private readonly XEP_SDFCalculationStartEvent               m_pubSDFStart;
        /// <summary>
        /// Backing flag for IsBackgroundCalcRunning, which the provider reads to decide whether it
        /// accepts a new calculation, a refresh or a cancel.
        /// </summary>
        private bool                                                m_isBackgroundCalcRunnig = false;

        // ADF performance properties
        private readonly    Stopwatch              m_swCalc                 = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Defaults to asynchronous runs with the parallel-tasks strategy. BackgroundWorker's own
        /// progress and cancellation are switched off, because progress goes through the reporters
        /// and cancellation through the runner.
        /// </summary>
        public XEP_SDFCalculationWorker(IXEP_EventResolver<XEP_OneCheckEndEvent>                      resolverEnd,
                                        IXEP_EventResolver<XEP_ReportProgressEvent>                   resolverProgress,
                                        IXEP_EventResolver<XEP_EndResultRefreshedEvent>               resolverRef,
                                        IXEP_EventResolver<XEP_SDFCalculationStartEvent>              resolverSdfStart,
                                        IXEP_EventResolver<XEP_EndSdfCalculationEvent>                resolverSdfEnd,
                                        IXEP_ResultsRequestResolver                                   requestResolver)
            {
            RunWorkerAsAsync              = true;
            WorkerReportsProgress         = false;
            WorkerSupportsCancellation    = false;

            CalculationMethod             = XEP_eSdfCalculationType.eDefaultRunAll_RunAll_Parallel_Tasks;

            m_reqResolver                 = requestResolver;
            m_resultsReporter             = new XEP_ResultsReporter(resolverEnd, resolverSdfEnd, resolverProgress);
            m_resultsReporterRefresh      = new XEP_ResultsReporterRefresh(resolverRef, resolverProgress);

            m_calcObjProxy                = new XEP_TCalculationProxy();
            m_calcObjProxyRefresh         = new XEP_TCalculationProxy();

            // Resolved once here; Run publishes it with a bare object payload, so subscribers
            // receive only the signal.
            m_pubSDFStart                 = resolverSdfStart.Resolve();

            m_swCalc           = new Stopwatch();
            }

        #endregion
            
        #region IXEP_SDFCalculationProvider Members

        public XEP_eSdfCalculationType CalculationMethod{get; set;}

        public bool RunWorkerAsAsync{get; set;}

        // ADF performance property
        public bool IsBackgroundCalcRunning
            {
            get{ return m_isBackgroundCalcRunnig; }
            set
                {
                if (m_isBackgroundCalcRunnig== value)
                    {
                    return;
                    }
                m_isBackgroundCalcRunnig = value;
                }
            }

        public bool IsDebugMode
            {
            get{ return c_mCIsDebugMode; }
            }        

        /// <summary>
        /// A new refresher is built on every call from whatever context is attached at that moment,
        /// and it is timed with the same stopwatch a full run uses.
        /// </summary>
        public void RefreshResults(IXEP_SDFResultRequest request)
            {
            m_swCalc.Restart();

            IXEP_SDFRefresher   refresher = new XEP_SDFRefresher(m_calculationContext, m_reqResolver, m_calcObjProxyRefresh);
            refresher.RefreshResults(request, m_resultsReporterRefresh);

            m_swCalc.Stop();
            DebugWriteRefreshTimes2file();
            }

        public void Attach(IXEP_SDFCalculationContext context)
            {
            // A context cannot be swapped in while a run is in progress: Attach returns silently
            // and the running calculation keeps its context.
            if (IsBusy) 
                {
                return;
                }

            m_calculationContext        = XEP_Exceptions.CheckNullRet(Resources.CONTEXT_IS_NULL, context);
            }

        public void Run()
            {
            // ADF performance
            m_swCalc.Restart();
            
            try
                {
                if (IsBusy)
                    {
                    return;
                    }

                // Any exception raised inside this try block is caught below, so the end event is
                // still published when starting fails.
                XEP_Exceptions.CheckNull<InvalidOperationException>(Resources.CONTEXT_IS_NULL, m_calculationContext);           

                // Published before the running flag is set, so start subscribers still see
                // IsBackgroundCalcRunning as false.
                m_pubSDFStart.Publish(new object());

                IsBackgroundCalcRunning         = true;

                if (RunWorkerAsAsync)
                    {
                    // On this path BackgroundWorker runs OnDoWork on a thread-pool thread and then
                    // raises OnRunWorkerCompleted, passing any exception from OnDoWork in e.Error.
                    RunWorkerAsync(OBVOLOR_CommonLibFactory.CreateWorkerProgressChange<IXEP_SDFCalcResults>());
                    }
                else
                    {
                    // NOTE:force serial execution
                    var arrrgs  = new DoWorkEventArgs(OBVOLOR_CommonLibFactory.CreateWorkerProgressChange<IXEP_SDFCalcResults>());
                    // Inline mode ends as the background run does, through OnRunWorkerCompleted.
                    OnDoWork(arrrgs);
                    // If OnDoWork throws, this line never runs; the catch below publishes the end
                    // instead, so the end is published once.
                    OnRunWorkerCompleted(new RunWorkerCompletedEventArgs(arrrgs.Result, null, arrrgs.Cancel));
                    }
                }
            catch(Exception e)
                {
                // Clearing the flag lets the provider accept a new calculation after a failed
                // start.
                IsBackgroundCalcRunning         = false;
                PublishEndOfCalculationAndFinish(e);
                }
            }

        public void CancelRun()
            {
            try
                {
                // Cancellation is delegated to the current runner, because the BackgroundWorker
                // itself has WorkerSupportsCancellation set to false.
                m_runner.CancelRun();
                }
            catch(Exception)
                {
                throw;
                }
            }           

        #endregion       

        #region  XEP_BackgroundWorker - Overriden Methods

        protected override void OnDoWork(DoWorkEventArgs e)
            {
            // Without an attached context nothing is calculated, but completion still runs and
            // publishes the end event.
            if (m_calculationContext == null)
                {
                return;
                }

            ReportMessage(Resources.CalculationStarted);

            // 1.Create calc. strategy
            m_runner                    =  CreateRunnerForStrategy(CalculationMethod);

            // 2.Run calc. strategy
            m_runner.Run(m_resultsReporter);
            }

        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
            {
            // On the background path an exception from OnDoWork arrives here as e.Error; only its
            // message is reported, and the end event is then published with a null exception.
            if (e.Cancelled)
                {
                ReportMessage(Resources.CalculationCanceled);
                }
            else if (e.Error != null)
                {
                ReportMessage(e.Error.Message);
                }            
          
            // Cleared before the end event, so handlers of that event already see the worker as
            // idle and can start another calculation.
            IsBackgroundCalcRunning         = false;

            PublishEndOfCalculationAndFinish(null);

            DebugWriteTimes2file();
            }

        #endregion

        #region Help private methods

        private IXEP_SDFRunner  CreateRunnerForStrategy(XEP_eSdfCalculationType calcMethod)
            {
            // Unknown values fall back to the parallel-tasks runner, the same as the default. Only
            // that runner receives the shared calculation proxy.
            switch(calcMethod)
                {
                case XEP_eSdfCalculationType.eDefaultRunAll_RunAll_Parallel_Tasks:
                    {
                    return new XEP_SDFRunnerTasks  (m_calculationContext, m_calcObjProxy);
                    }
                case XEP_eSdfCalculationType.eRunAll_Serial_FastUpdate:
                    {
                    return new XEP_SDFRunnerSerial (m_calculationContext);
                    }
                case XEP_eSdfCalculationType.eRunAll_Serial_Speedup:
                    {
                    return new XEP_SDFRunnerSerialSpeed(m_calculationContext);
                    }
                default:
                    {
                    return new XEP_SDFRunnerTasks  (m_calculationContext, m_calcObjProxy);
                    }
                }
            }

        /// <summary>
        /// The exception is null on a normal finish. The finished message is reported after the end
        /// event, even when a failure ended the run.
        /// </summary>
        private void PublishEndOfCalculationAndFinish(Exception ex)
            {
            m_resultsReporter.PublishCalcEnd(ex);
            m_swCalc.Stop();

            ReportMessage(Resources.CalculationFinished);
            }
        
        private void ReportMessage(string msg)
            {
            // Status-only progress data: PercentStatus and the completed-results list keep their
            // default values.
            m_resultsReporter.Progress.Report(new XEP_ProgressData() {Status= msg});
            }

        private void DebugWriteTimes2file()
            {            
            }

        private void DebugWriteRefreshTimes2file()
            {            
            }
        #endregion
        }
    }
