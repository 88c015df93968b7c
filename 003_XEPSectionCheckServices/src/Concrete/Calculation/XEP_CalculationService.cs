/*
 * Runs the SDF calculation workflow by exchanging events with other parts of the program rather
 * than calculating itself. The calculate command rereads member data when the cached data is
 * marked dirty, marks the "CalculateSdf" operation active, and publishes a start event carrying a
 * fresh calculation context. The end event deactivates the operation and then either marks the
 * data clean or, for a cancelled run, marks it dirty and starts again. Clear, reload and
 * recalculation events feed the same dirty flag and commands, registered callbacks hear of each
 * start, end and dirty-flag write, and Dispose drops the four subscriptions made in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using PrideLor.Extensions;
using PrideLor.Info;
using PrideLor.Services;
using PrideLor.Exceptions;

using XEP_SectionCheckInterfaces.Sdf;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Service.Calculation;
using XEP_SectionCheckInterfaces.Events.Sdf;
using XEP_SectionCheckInterfaces.Events;
using XEP_Prism.Extension;
using XEP_SectionCheckInterfaces.Input;
using XEP_EmdReadWrite.Interfaces;
using XEP_SectionCheckInterfaces.Events.AutoRefresh;

namespace XEP_SectionCheckServices.Concrete.Calculation
{
    /// <summary>
    /// My service do SDF calulation 
    /// </summary>
    public class XEP_CalculationService : 
        IXEP_CalculationService, IDisposable
    {
        /// <summary>
        /// Key under which the application info tracks the running calculation; activation, the
        /// active checks and deactivation all use this same string.
        /// </summary>
        private const string SDF_CALC = "CalculateSdf";

        #region ctor

        /// <summary>
        /// do SDF calulation
        /// </summary>
        public XEP_CalculationService(
            IXEP_AplicationInfo appInfo, ILoggerFacade logger, IXEP_SDFCalcCheckSettings sdfSet, IXEP_EmdReadWriteService readWrite,
            IXEP_Resolver<IXEP_SDFCalculationContext> calcContextResolver,
            IXEP_EventResolver<XEP_StartSdfCalculationtEvent> resolverSdfCalc,
            IXEP_EventResolver<XEP_EndSdfCalculationEvent> resolverCalcEnd,
            IXEP_EventResolver<XEP_ReloadedEmdDataEvent> resolverReloadEmd,
            IXEP_EventResolver<XEP_DoClearResults> resolverClear,
            IXEP_EventResolver<XEP_CancelSdfCalculationEvent> resolverSdfCancelCalc,
            IXEP_EventResolver<XEP_StartRecalculationEvent> resolverConSecModelChangeStart, 
            IXEP_EventResolver<XEP_EndRecalculationEvent> resConSecModelChangeEnd,
            IXEP_DialogService diaSer)
        {
            // Any failure below is caught and reported rather than rethrown, so the object can
            // still be constructed with the fields after the failing step left unset.
            try
            {
                m_name = "XEP_CalculationService";
                // The dialog service is stored first so the catch block can report failures from
                // the later steps.
                m_dialogService = diaSer;
                m_logger = logger;
                // Written to the field, not the property, so no dirty callbacks run here; the
                // callback lists are only created further down. Starting dirty means the first
                // calculation reads member data.
                m_isDataCacheDirty = true;
                m_aplicationInfo = appInfo;
                m_emdReadWrite = readWrite;
                m_setting = sdfSet;
                m_calcContextResolver = calcContextResolver;
                // Resolve is called once per event, and the resulting event objects are kept for
                // the life of the service.
                m_pubDoSdfCalculation = resolverSdfCalc.Resolve();
                m_subSdfCalculationEnded = resolverCalcEnd.Resolve();
                m_subClearResults = resolverClear.Resolve();
                m_subRealoadedEmd = resolverReloadEmd.Resolve();
                m_pubCancelSdfCalculation = resolverSdfCancelCalc.Resolve();
                // Each command pairs its action with a CanExecute test: calculate is enabled only
                // while some template is calculated, the application is idle and the data is
                // dirty, and cancel only while the operation is active.
                m_calcCommand = new DelegateCommand(CalculateExecute, CanCalculateExecute);
                m_cancelCalculationCommand = new DelegateCommand(CancelCalculateExecute, CanCancelCalculateExecute);
                m_subStartRecalculation = resolverConSecModelChangeStart.Resolve();
                m_pubEndRecalculation = resConSecModelChangeEnd.Resolve();

                //callbacks
                m_isDataCacheDirtyCallBacks = new List<Action<bool>>();
                m_calculationStartCallBacks = new List<Action<IXEP_SDFCalculationContext>>();
                m_calculationEndCallBacks = new List<Action<XEP_EndSdfCalculationEventPayload>>();

                //Subscribing
                m_subSdfCalculationEndedToken = 
                    m_subSdfCalculationEnded.Subscribe4Action(SubSdfCalcEnded, m_aplicationInfo);
                m_subClearResultsToken =
                    m_subClearResults.Subscribe4Action(ClearResults, m_aplicationInfo);
                m_subRealoadedEmdToken =
                    m_subRealoadedEmd.Subscribe4Action(Reload, m_aplicationInfo);
                m_subConSecModelChangeStartToken = 
                    m_subStartRecalculation.Subscribe4Action(SubConSecModelChange, m_aplicationInfo);
            }
            catch (Exception ex)
            {
                // Failures during construction are stored in the application properties and
                // reported as fatal; a later failure replaces an earlier one under that key.
                Application.Current.Properties["AplicationStartException"] = ex;
                m_dialogService.ShowException(ex, OBVOLOR_eExceptionDegree.eFull);
            }
        }
        #endregion

        #region IDisposable

        /// <summary>
        /// Unsibscribe
        /// </summary>
        public void Dispose()
        {
            // Undoes exactly the four subscriptions from the constructor; the events this class
            // only publishes hold no token here.
            m_subRealoadedEmd.Unsubscribe(m_subRealoadedEmdToken);
            m_subClearResults.Unsubscribe(m_subClearResultsToken);
            m_subSdfCalculationEnded.Unsubscribe(m_subSdfCalculationEndedToken);
            m_subStartRecalculation.Unsubscribe(m_subConSecModelChangeStartToken);
        } 
        #endregion

        #region CallBack register

        /// <summary>
        /// Callbacks are only appended; no method here removes them. Start callbacks receive the
        /// same context object that was published.
        /// </summary>
        public void RegistrCalculationStartCallBacks(params Action<IXEP_SDFCalculationContext>[] callBacks)
        {
            m_calculationStartCallBacks.Add(callBacks);
        }

        public void RegistrCalculationEndCallBacks(params Action<XEP_EndSdfCalculationEventPayload>[] callBacks)
        {
            m_calculationEndCallBacks.Add(callBacks);
        }

        public void RegistrIsDataCacheDirtyCallBacks(params Action<bool>[] callBacks)
        {
            m_isDataCacheDirtyCallBacks.Add(callBacks);
        }

        #endregion

        #region Calculate command

        /// <summary>
        /// I can calculate SDF for a given sets
        /// </summary>
        /// <returns></returns>
        private bool CanCalculateExecute()
        {
            // if there is no templete, nothing to do
            if (AreTemplatesOff()) return false;

            // Example: after a run ends normally the flag is false, so this returns false until a
            // clear or reload event sets it true again.
            return !m_aplicationInfo.IsBusy && IsDataCacheDirty;
        }

        /// <summary>
        /// I calculate SDF for a given setting and patch
        /// </summary>
        private void CalculateExecute()
        {
            // if old data is dirty are used => re readong!
            if (IsDataCacheDirty)
            {
                // reading the actual data
                if (!m_emdReadWrite.ReadMemberData())
                {
                    // Write info
                    m_logger.Log(m_name,
                        string.Format("ReadMemberData problem -> {0}",
                        m_emdReadWrite.Error));
                    // Display info
                    m_dialogService.ShowException(m_emdReadWrite.Error);
                    // Throw
                    XEP_Exceptions.Throw<InvalidOperationException>(m_emdReadWrite.Error);
                }
            }

            ///activate the operation
            m_aplicationInfo.ActivateOperation(SDF_CALC);
            // By this point the operation is already marked active before anything is published,
            // so cancel becomes possible and a recalculation event arriving meanwhile takes the
            // active branch. If reading member data fails above, the throw comes before
            // activation, so the operation is not left active. A new context is resolved for every
            // run.
            IXEP_SDFCalculationContext m_pay_load = m_calcContextResolver.Resolve();
            m_pay_load.ChecksSettings = m_setting;
            m_pay_load.EmdData = m_emdReadWrite.EmdData;
            m_logger.Log(m_name, "Do SDF published");
            // Publishing comes before the start callbacks, and both receive the same context
            // instance.
            m_pubDoSdfCalculation.Publish(m_pay_load);
            m_logger.Log(m_name, "Callbacks for calculation start -> runnning !");
            m_calculationStartCallBacks.Run(m_pay_load);
        }

        public System.Windows.Input.ICommand CalculateCommand
        {
            get
            {
                // Each read returns the command object held in m_calcCommand.
                return m_calcCommand;
            }
        } 
        #endregion

        #region Cancel Command
        private bool CanCancelCalculateExecute()
        {
            return m_aplicationInfo.IsOperationActive(SDF_CALC);
        }

        /// <summary>
        /// Does nothing when no calculation is active; otherwise it only publishes the request, and
        /// this class reacts to a cancelled run only when an end event reports it.
        /// </summary>
        private void CancelCalculateExecute()
        {
            // nothing to cancel
            if (!m_aplicationInfo.IsOperationActive(SDF_CALC)) return;
            // Cancle calculation
            m_pubCancelSdfCalculation.Publish(new object());
        } 
        #endregion

        #region ICalculationService members 
        public ICommand CancelCommand
        {
            get { return m_cancelCalculationCommand; }
        } 
        #endregion

        #region Subscribing

        /// <summary>
        /// Reading is private, but derived classes may set it. Every set runs the dirty callbacks,
        /// even when the value does not change; for example, a clear event while already dirty
        /// notifies true again.
        /// </summary>
        protected bool IsDataCacheDirty
        {
            private get
            {
                return m_isDataCacheDirty;
            }
            set
            {
                m_isDataCacheDirty = value;
                // callbacks
                m_isDataCacheDirtyCallBacks.Run(m_isDataCacheDirty);
            }
        }

        private bool m_isDataCacheDirty;
        protected readonly IXEP_AplicationInfo m_aplicationInfo;
        protected readonly ILoggerFacade m_logger;
        protected readonly ICollection<Action<XEP_EndSdfCalculationEventPayload>> m_calculationEndCallBacks;

        private readonly IXEP_DialogService m_dialogService;
        private readonly string m_name;
        private readonly IXEP_EmdReadWriteService m_emdReadWrite;
        private readonly IXEP_SDFCalcCheckSettings m_setting;
        private readonly IXEP_Resolver<XEP_SectionCheckInterfaces.Service.Calculation.IXEP_SDFCalculationContext>
            m_calcContextResolver;
        private readonly ICommand m_calcCommand;
        private readonly ICommand m_cancelCalculationCommand;
        private readonly ICollection<Action<bool>> m_isDataCacheDirtyCallBacks;
        private readonly ICollection<Action<IXEP_SDFCalculationContext>> m_calculationStartCallBacks;
        private readonly XEP_StartSdfCalculationtEvent m_pubDoSdfCalculation;
        private readonly XEP_CancelSdfCalculationEvent m_pubCancelSdfCalculation;
        private readonly XEP_EndRecalculationEvent m_pubEndRecalculation;

        /// <summary>
        /// Unlike the other event fields, these two are protected and not readonly, so derived
        /// classes can reach them.
        /// </summary>
        protected XEP_EndSdfCalculationEvent m_subSdfCalculationEnded;
        protected SubscriptionToken m_subSdfCalculationEndedToken;
        private readonly XEP_ReloadedEmdDataEvent m_subRealoadedEmd;
        private readonly SubscriptionToken m_subRealoadedEmdToken;
        private readonly XEP_DoClearResults m_subClearResults;
        private readonly SubscriptionToken m_subClearResultsToken;
        private readonly XEP_StartRecalculationEvent m_subStartRecalculation;
        private readonly SubscriptionToken m_subConSecModelChangeStartToken;

        /// <summary>
        /// Result should be valid else the user can not generate report
        /// </summary>
        private void ClearResults()
        {
            // Marking the data dirty makes the next calculation reread member data and re-enables
            // the calculate command, provided templates are calculated and the application is
            // idle.
            IsDataCacheDirty = true;
        }

        /// <summary>
        /// Data EMD reloaded
        /// </summary>
        private void Reload()
        {
            // A reload event has the same effect as a clear: the cached member data must be read
            // again before the next run.
            IsDataCacheDirty = true;
        }

        /// <summary>
        /// When calculation ended
        /// </summary>
        /// <param name="payLoad"></param>
        private void SubSdfCalcEnded(XEP_EndSdfCalculationEventPayload payLoad)
        {
            // deactivate the operation
            m_aplicationInfo.DeActivateOperation(SDF_CALC);

            // cancelled calculation is started again
            if (payLoad.CancledCalc)
            {
                // Cancelled path traced: a model change during a run executes cancel; the end
                // event then reports a cancelled run, so the data is marked dirty, the calculation
                // is started again with freshly read data, and the end of the recalculation is
                // announced. The operation was deactivated above so the new run can activate it
                // again.
                ClearResults();
                m_calcCommand.ExecuteMe();
                m_pubEndRecalculation.Publish(new XEP_EndRecalculationEventPayLoad());
            }
            else
            {
                // A completed run makes the cached data clean, which disables the calculate
                // command until the next clear or reload.
                IsDataCacheDirty = false;
            }
            // callbaks
            m_calculationEndCallBacks.Run(payLoad);
        }

        /// <summary>
        /// When Pluging data have been changed
        /// </summary>
        private void SubConSecModelChange(XEP_StartRecalculationEventPayLoad payLoad)
        {
            // No calculation is active
            if (!m_aplicationInfo.IsOperationActive(SDF_CALC))
            {
                // for some reason auto recacalculation is still undone
                if (payLoad.Recalculate)
                    m_calcCommand.ExecuteMe();

                // autorecalculation ended
                m_pubEndRecalculation.Publish(new XEP_EndRecalculationEventPayLoad());
                //callbaks calling only because templates are off
                if (AreTemplatesOff())
                    m_calculationEndCallBacks.Run(new XEP_EndSdfCalculationEventPayload());
            }
            else
            {
                //there is autorecalculation task waith for free CPU cause data have been chaged
                if (payLoad.IsModelChanged)
                    m_cancelCalculationCommand.ExecuteMe();
            }


        }

        /// <summary>
        /// Used both by the calculate command's CanExecute test and by the recalculation handler.
        /// </summary>
        private bool AreTemplatesOff()
        {
            // Templates count as on only when at least one has Calculated set. With none,
            // calculation is disabled, and a recalculation event arriving while idle runs the end
            // callbacks with an empty payload, since no run will end to trigger them.
            return m_setting.GetTemplates(item => item.Value.Calculated).Count() <= 0;
        }
        #endregion
    }
}
