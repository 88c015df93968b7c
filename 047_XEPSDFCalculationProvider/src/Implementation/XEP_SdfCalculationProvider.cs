/*
 * Connects application events to the calculation worker. The constructor subscribes to the
 * start-calculation, refresh-results and cancel events and forwards each one to the worker. A
 * calculation or a refresh is accepted only while the worker reports no background calculation
 * running, and a cancel only while one is running. The latest context from a start or refresh
 * event is stored and attached to the worker before every run. Dispose removes all three
 * subscriptions, after which the provider no longer reacts to these events.
 */
using System;
using Microsoft.Practices.Prism.Logging;
using XEP_Prism.Extension;
using XEP_Prism.Interfaces;
using XEP_SDFCalculationProvider.Interfaces;
using XEP_SectionCheckInterfaces.Events.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SectionCheckInterfaces.Service.Calculation;

namespace XEP_SDFCalculationProvider.Implementation
    {
    public class XEP_SDFCalculationProvider : IXEP_SDFCalculationProvider, IDisposable
        {
        #region Private data members

        private readonly string                                         m_name;
        private readonly ILoggerFacade                                  m_logger;
        private readonly IXEP_SDFCalculationWorker                      m_calculationSdfWorker;

        private IXEP_SDFCalculationContext                                  m_contextSdfCalculation;

        private readonly XEP_StartSdfCalculationtEvent                      m_subSdfDoCalculation;
        private readonly Microsoft.Practices.Prism.Events.SubscriptionToken m_subSdfDoCalculationToken;

        private readonly XEP_StartRefreshResultEvent                        m_subDoRefreshResultsSubscribe;
        private readonly Microsoft.Practices.Prism.Events.SubscriptionToken m_subDoRefreshResultsSubscribeToken;

        private readonly XEP_CancelSdfCalculationEvent                      m_subSdfCancelCalculation;
        private readonly Microsoft.Practices.Prism.Events.SubscriptionToken m_subSdfCancelCalculationToken;

        #endregion

        #region Salvage pattern

        public void Dispose()
            {
            // UnSubscribe SDF events
            m_subSdfDoCalculation.Unsubscribe(m_subSdfDoCalculationToken);
            m_subDoRefreshResultsSubscribe.Unsubscribe(m_subDoRefreshResultsSubscribeToken);
            m_subSdfCancelCalculation.Unsubscribe(m_subSdfCancelCalculationToken);
            }

        #endregion

        #region ctor

        public XEP_SDFCalculationProvider(IXEP_SDFCalculationWorker worker, ILoggerFacade logger, 
                                        IXEP_EventResolver<XEP_StartRefreshResultEvent>         resolverRef,
                                        IXEP_EventResolver<XEP_StartSdfCalculationtEvent>       resolverCalc,
                                        IXEP_EventResolver<XEP_CancelSdfCalculationEvent>       resolverCancel)
            {
            m_name                         = "XEP_SDFCalculationProvider";

            m_logger                       = logger;
            m_calculationSdfWorker         = worker;           

            m_subDoRefreshResultsSubscribe  = resolverRef.Resolve();
            m_subSdfDoCalculation           = resolverCalc.Resolve();
            m_subSdfCancelCalculation       = resolverCancel.Resolve();

            // A null payload is ignored; otherwise the context is stored so that later runs reuse
            // it.
            m_subSdfDoCalculationToken = m_subSdfDoCalculation.Subscribe(p =>
            {
                if (p == null)
                {
                    return;
                }                              

                m_contextSdfCalculation = p;              

                SubscribeSdfCalculation();
            });


            // A refresh may carry a new context. If it does, the stored context is replaced and
            // attached at once, and the worker ignores that attach while it is busy. Without a
            // context, the refresh uses the context the worker already has.
            m_subDoRefreshResultsSubscribeToken = m_subDoRefreshResultsSubscribe.Subscribe(p =>
                {
                if (p == null)
                    {
                    return;
                    }                
                
                if (p.CalcContext != null)
                    {
                    m_contextSdfCalculation = p.CalcContext;           
                    m_calculationSdfWorker.Attach(m_contextSdfCalculation);
                    }
         
                // Reached with or without a new context; the refresh still runs only when no
                // calculation is active.
                RefreshResults(p);
                });

            // The payload is not read; every cancel event leads to a cancel attempt.
            m_subSdfCancelCalculationToken     = m_subSdfCancelCalculation.Subscribe(p => 
                {
                CancelSdfCalculation();
                });   
        }

        #endregion 

        #region Private methods

        private void SubscribeSdfCalculation()
            {
            m_logger.Log(m_name, "Sub -> SdfDoCalculation event !");
            // A start event that arrives during a running calculation is dropped, not queued.
            if (CanCalculateSdfCommandExecute())
                {
                CalculateSdfCommandExecute();
                }
            }

        private void RefreshResults(IXEP_SDFResultRequest clcSettings)
            {
            if (CanCalculateSdfCommandExecute())
                {
                m_calculationSdfWorker.RefreshResults(clcSettings);
                }
            }

        private void CancelSdfCalculation()
            {
            if (CanCancelSdfCalculation())
                {
                m_calculationSdfWorker.CancelRun();
                }
            }

        private bool CanCalculateSdfCommandExecute()
            {
            // The worker sets this flag in Run and clears it on completion or on a failed start.
            return !m_calculationSdfWorker.IsBackgroundCalcRunning;
            }

        private bool  CanCancelSdfCalculation()
            {
            return m_calculationSdfWorker.IsBackgroundCalcRunning;
            }

        private void CalculateSdfCommandExecute()
            {          
            // Attach has to come before Run, because Run checks the worker's context for null
            // before it starts.
            m_calculationSdfWorker.Attach(m_contextSdfCalculation);
            m_calculationSdfWorker.Run();
            }

        #endregion
        }
    }
