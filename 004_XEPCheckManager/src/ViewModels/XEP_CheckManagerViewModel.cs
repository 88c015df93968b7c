/*
 * View model that keeps the result manager in step with the application's events. On creation, and
 * whenever EMD data is reloaded, it rebuilds the combination and check tables and publishes a
 * reload event. A calculation start clears all values, and each finished check is passed to the
 * manager, followed by an update event. Start and end events for calculation and recalculation
 * switch IsCheckManagerEnabled, and each change is announced with the name constant. Any failure
 * in the constructor is stored in the application properties and shown in a dialog.
 */
using System;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using XEP_CheckManager.Events;
using XEP_CheckManager.Model.Interfaces;
using PrideLor.Info;
using PrideLor.Math;
using PrideLor.Services;
using JalteRex.EmdDirectory.Interface;
using XEP_Prism.Implementation;
using XEP_Prism.Infrastructure;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces;
using XEP_SectionCheckInterfaces.Events.AutoRefresh;
using XEP_SectionCheckInterfaces.Events.Sdf;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Input;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SectionCheckInterfaces.Service.Calculation;
using XEP_Prism.Extension;
using XEP_CheckManager.Model.Infrastructure;
using PrideLor.Checkers;
using XEP_SectionCheckInterfaces.Events;
using XEP_CheckManager.Views;
using XEP_SectionCheckInterfaces.Extensions;

namespace XEP_CheckManager.ViewModels
{
    public class XEP_CheckManagerViewModel : XEP_ObservableObject, IDisposable
    {
        #region private fields

        private readonly IXEP_AplicationInfo m_aplicationInfo;
        private readonly IXEP_DialogService m_dialogService;
        private readonly IXEP_CheckResultManager m_manager;
        private readonly IXEP_SDFCalcCheckSettings m_setting;
        private readonly IXEP_EmdDirectory m_emdDir;
        /// <summary>
        /// Backs IsCheckManagerEnabled. Every write here is followed by RaisePropertyChanged with
        /// c_pnIsCheckManagerEnabled.
        /// </summary>
        private bool m_isCheckManagerEnabled;
        private readonly IXEP_CalculationService m_calculationService;
        private readonly XEP_CheckManagerEventReloadViews m_pubReload;
        private readonly XEP_CheckManagerEventUpdateViews m_pubUpdate;
        private readonly XEP_StartEndSubscribeEventHelper<XEP_StartRecalculationEvent, XEP_StartRecalculationEventPayLoad, XEP_EndRecalculationEvent, XEP_EndRecalculationEventPayLoad> m_subStartEndRecalculation;
        //checks
        private readonly XEP_OneCheckEndEvent m_subOneCheckEnd;
        /// <summary>
        /// Tokens are kept so that Dispose can unsubscribe the three handlers.
        /// </summary>
        private readonly SubscriptionToken m_subOneCheckEndToken;
        private readonly XEP_DoClearResults m_subClearResults;
        private readonly SubscriptionToken m_subClearResultsToken;
        private readonly XEP_ReloadedEmdDataEvent m_subRealoadedEmd;
        private readonly SubscriptionToken m_subRealoadedEmdToken;


        #endregion

        #region public constants

        /// <summary>
        /// Must equal the property name, or bindings will miss the change notification.
        /// </summary>
        public const string c_pnIsCheckManagerEnabled = "IsCheckManagerEnabled";

        #endregion

        public XEP_CheckManagerViewModel(IXEP_AplicationInfo appInfo,
                                         IXEP_SDFCalcCheckSettings sdfSet,
                                         IXEP_DialogService diaSer,
                                         IXEP_EmdDirectory emdDir,
                                         IXEP_CalculationService calculationService,
                                         IXEP_EventResolver<XEP_OneCheckEndEvent> resolverEnd,
                                         IXEP_EventResolver<XEP_CheckManagerEventUpdateViews> resUpdate,
                                         IXEP_EventResolver<XEP_CheckManagerEventReloadViews> resReload,
                                         IXEP_EventResolver<XEP_DoClearResults> resClear,
                                         IXEP_EventResolver<XEP_ReloadedEmdDataEvent> resolverReloadEmd,
                                         IXEP_CheckResultManager manager,
                                         XEP_StartEndSubscribeEventHelper<XEP_StartRecalculationEvent,
                                                                                 XEP_StartRecalculationEventPayLoad,
                                                                                 XEP_EndRecalculationEvent,
                                                                                 XEP_EndRecalculationEventPayLoad> subStartEndRecalculation
                                        )
        {
            try
            {
                m_subStartEndRecalculation = subStartEndRecalculation;
                m_calculationService = calculationService;
                m_aplicationInfo = appInfo;
                m_dialogService = diaSer;
                m_emdDir = emdDir;
                m_setting = sdfSet;
                m_manager = manager;

                // The publishers are resolved before Reload because Reload publishes the reload
                // event.
                m_pubUpdate = resUpdate.Resolve();
                m_pubReload = resReload.Resolve();

                // Runs before any subscription, so the tables are filled once on creation without
                // waiting for an event.
                Reload();

                m_subStartEndRecalculation.StartEventSubCallBack = SubRecalculationStart;
                m_subStartEndRecalculation.EndEventSubCallBack = SubRecalculationEnd;
                m_calculationService.RegistrCalculationStartCallBacks(SubscribeCalculationStart);
                m_calculationService.RegistrCalculationEndCallBacks(SubscribeCalculationEnd);

                m_subOneCheckEnd = resolverEnd.Resolve();
                m_subClearResults = resClear.Resolve();
                m_subRealoadedEmd = resolverReloadEmd.Resolve();

                m_subOneCheckEndToken = m_subOneCheckEnd.Subscribe4Action(SubcscribeOneCheckEnd, appInfo);
                m_subClearResultsToken = m_subClearResults.Subscribe4Action(ClearResults, appInfo);
                m_subRealoadedEmdToken = m_subRealoadedEmd.Subscribe4Action(Reload, appInfo);
            }
            catch (Exception ex)
            {
                // The indexer replaces an earlier start exception stored under the same key.
                Application.Current.Properties["AplicationStartException"] = ex;
                m_dialogService.ShowException(ex);
            }
        }

        #region properties

        public bool IsCheckManagerEnabled => m_isCheckManagerEnabled;

        #endregion

        /// <summary>
        /// Unsubscribes the three events and disposes the start/end helper.
        /// </summary>
        public void Dispose()
        {
            m_subOneCheckEnd.Unsubscribe(m_subOneCheckEndToken);
            m_subClearResults.Unsubscribe(m_subClearResultsToken);
            m_subRealoadedEmd.Unsubscribe(m_subRealoadedEmdToken);

            m_subStartEndRecalculation.Dispose();
        }

        private void SubRecalculationStart(XEP_StartRecalculationEventPayLoad payLoad)
        {
            m_isCheckManagerEnabled = false;
            RaisePropertyChanged(c_pnIsCheckManagerEnabled);
        }

        private void SubRecalculationEnd(XEP_EndRecalculationEventPayLoad payLoad)
        {
            // Re-enables only when no template reports Calculated. Otherwise the flag stays false
            // until another event sets it.
            if (m_setting.GetTemplates(item => item.Value.Calculated).Count() == 0)
            {
                m_isCheckManagerEnabled = true;
                RaisePropertyChanged(c_pnIsCheckManagerEnabled);
            }
        }

        private void ClearResults()
        {
            m_manager.ClearCheckValues();
            // ClearSelectedItem true asks the views to drop their selection along with the cleared
            // values.
            m_pubUpdate.Publish(new XEP_CheckManagerEventUpdateViewsPayLoad { ClearSelectedItem = true });
        }

        private void Reload()
        {
            // While the application is pre-starting, the flag is false and the tables are left as
            // they were.
            m_isCheckManagerEnabled = !m_emdDir.IsApplicationPreStart;
            RaisePropertyChanged(c_pnIsCheckManagerEnabled);
            if (m_isCheckManagerEnabled)
            {
                m_manager.ResultsCombi.CreateFrom(m_emdDir.InternalForcesFile.GetInternalForces(-1), m_emdDir.LoadFile.GetLoad());
                // The same check list feeds both the combinations and the check results, so their
                // ClcIDs match up when the manager pairs them.
                var checks = m_setting.GetAllChecksInfo(item => true);
                m_manager.ResultsCombi.UpdateChecks(checks);
                m_manager.ResultsChecks.CreateFrom(checks);
                m_pubReload.Publish(new XEP_CheckManagerEventReloadViewsPayLoad());
            }
        }

        private void SubcscribeOneCheckEnd(IXEP_SDFCalcResults results)
        {
            // Hands the result, the dialog service and the job below to the results'
            // SubcscribeOneCheckEnd extension.
            results.SubcscribeOneCheckEnd(m_dialogService, SubcscribeOneCheckEndJob);
        }

        private void SubcscribeOneCheckEndJob(IXEP_SDFCalcResults results)
        {
            // No ClcIDs are passed, so the manager receives an empty array and never narrows its
            // extreme search.
            m_manager.SubcscribeOneCheckEnd(results);
            // ClearSelectedItem false keeps the current selection while values refresh.
            m_pubUpdate.Publish(new XEP_CheckManagerEventUpdateViewsPayLoad { ClearSelectedItem = false });
        }

        private void SubscribeCalculationStart(IXEP_SDFCalculationContext payLoad)
        {
            // Values are cleared before disabling, so no stale results remain during the run.
            ClearResults();

            m_isCheckManagerEnabled = false;
            RaisePropertyChanged(c_pnIsCheckManagerEnabled);
        }

        private void SubscribeCalculationEnd(XEP_EndSdfCalculationEventPayload payLoad)
        {
            // Unlike a recalculation end, a calculation end re-enables the manager without
            // checking templates.
            m_isCheckManagerEnabled = true;
            RaisePropertyChanged(c_pnIsCheckManagerEnabled);
        }
    }
}
