using System;
using Microsoft.Practices.Prism.Events;
using XEP_Prism.Infrastructure;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_CheckManager.Model.Interfaces;
using XEP_CheckManager.Events;
using XEP_SectionCheckInterfaces.Events.Sdf;
using XEP_SectionCheckServices.Events;
using PrideLor.Info;
using PrideLor.Services;

namespace XEP_CheckManager.ViewModels
{
    /// <summary>
    /// Base view model for check view models
    /// </summary>
    public class XEP_BaseTableViewModel : XEP_ObservableObject
    {
        #region Fields

        /// <summary>
        /// SDF setting
        /// </summary>
        protected readonly IXEP_SDFCalcCheckSettings m_setting;
        /// <summary>
        /// Application info
        /// </summary>
        protected readonly IXEP_AplicationInfo m_aplicationInfo;
        /// <summary>
        /// Dialog service
        /// </summary>
        protected readonly IXEP_DialogService m_dialogService;
        /// <summary>
        /// Result manager
        /// </summary>
        protected readonly IXEP_CheckResultManager m_manager;
        /// <summary>
        /// Event for updateing viewmodel data
        /// </summary>
        protected readonly XEP_CheckManagerEventUpdateViews m_subUpdate;
        /// <summary>
        /// Event for reloading viewmodel data
        /// </summary>
        protected readonly XEP_CheckManagerEventReloadViews m_subReload;
        /// <summary>
        /// Event for calclulation end
        /// </summary>
        protected readonly XEP_EndSdfCalculationEvent m_subSdfCalculationEnded;
        /// <summary>
        /// Token for update subscription
        /// </summary>
        protected SubscriptionToken m_subUpdateToken;
        /// <summary>
        /// Token for reload subscription
        /// </summary>
        protected SubscriptionToken m_subReloadToken;
        /// <summary>
        /// Token for end of calculation subscription
        /// </summary>
        protected SubscriptionToken m_subSdfCalculationEndedToken;
        /// <summary>
        /// Event for publishing check change 4 combinations
        /// </summary>
        protected readonly XEP_CheckManagerEventChangeCheck4Combinations m_pubSubChangeCheck4Combi;
        /// <summary>
        /// Token for check change 4 combinations subscription
        /// </summary>
        protected SubscriptionToken m_subChangeCheck4CombToken;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="appInfo">aplication info</param>
        /// <param name="sdfSet">sdf settings</param>
        /// <param name="diaSer">dialog service</param>
        /// <param name="resUpdate">event resolver for update</param>
        /// <param name="resReload">event resolver for redloading</param>
        /// <param name="resChangeCheck">event resolver for change check</param>
        /// <param name="resSdfCalcEnded">event resolver for calculation end</param>
        /// <param name="manager">sction check result manager</param>
        public XEP_BaseTableViewModel(IXEP_AplicationInfo appInfo,
                                      IXEP_SDFCalcCheckSettings sdfSet,
                                      IXEP_DialogService diaSer,
                                      IXEP_EventResolver<XEP_CheckManagerEventUpdateViews> resUpdate,
                                      IXEP_EventResolver<XEP_CheckManagerEventReloadViews> resReload,
                                      IXEP_EventResolver<XEP_CheckManagerEventChangeCheck4Combinations> resChangeCheck,
                                      IXEP_EventResolver<XEP_EndSdfCalculationEvent> resSdfCalcEnded,
                                      IXEP_CheckResultManager manager)
        {
            // If an event resolver throws, the error is stored under "AplicationStartException" in
            // the application properties and shown as fatal; the object is still built, with
            // unresolved event fields left null.
            try
            {
                m_setting = sdfSet;
                m_aplicationInfo = appInfo;
                // Set before the resolves, so the catch block can show the error with it.
                m_dialogService = diaSer;
                m_manager = manager;

                m_subUpdate = resUpdate.Resolve();
                m_subReload = resReload.Resolve();
                // This one event is both published and subscribed to; m_subChangeCheck4CombToken
                // holds the subscription.
                m_pubSubChangeCheck4Combi = resChangeCheck.Resolve();
                m_subSdfCalculationEnded = resSdfCalcEnded.Resolve();
            }
            catch (Exception e)
            {
                System.Windows.Application.Current.Properties["AplicationStartException"] = e;

                m_dialogService.ShowException(e, PrideLor.Exceptions.OBVOLOR_eExceptionDegree.eFull);
            }
        }

        #endregion Constructor

        /// <summary>
        /// Method for unsubscribing from events in base
        /// </summary>
        protected void DisposeBase()
        {
            // Uses the tokens derived classes store when they subscribe, since nothing in this
            // class assigns them. All four event fields must have been resolved, because a failed
            // constructor leaves them null.
            m_subUpdate.Unsubscribe(m_subUpdateToken);
            m_subReload.Unsubscribe(m_subReloadToken);
            m_subSdfCalculationEnded.Unsubscribe(m_subSdfCalculationEndedToken);
            m_pubSubChangeCheck4Combi.Unsubscribe(m_subChangeCheck4CombToken);
        }
    }
}
