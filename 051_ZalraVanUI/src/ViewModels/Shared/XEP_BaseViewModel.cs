/*
 * Base view model that stores the application info, the dialog service, the reinforcement-layout
 * manager and the resolved reload-all-views event for derived view models. As in the derived
 * service, a constructor failure is recorded in the application properties and shown instead of
 * being rethrown.
 */
namespace ZalraVan.UI.ViewModels.Shared
{
    using System;
    using System.Windows;
    using PrideLor.Exceptions;
    using PrideLor.Info;
    using PrideLor.Services;
    using ZalraVan.UI.Events.Internal;
    using ZalraVanProperties.Model.Abstract.LayoutRepository;
    using XEP_Prism.Infrastructure;
    using XEP_Prism.Interfaces;

    public class XEP_BaseViewModel : XEP_ObservableObject
    {
        #region protected fields
        protected readonly IXEP_AplicationInfo m_aplicationInfo;
        protected readonly IXEP_DialogService m_dialogService;
        protected IXEP_ReinforcementLayoutManger m_manager;
        /// <summary>
        /// Derived classes publish on this to make every section-properties view reload, as the
        /// concrete section service does after layout and EMD changes.
        /// </summary>
        protected readonly XEP_ConSecPropReloadAllViewsInternalEvent m_eventReloadAllViews;
        #endregion

        #region constructor
        public XEP_BaseViewModel(IXEP_EventResolver<XEP_ConSecPropReloadAllViewsInternalEvent> resEventAll, IXEP_AplicationInfo appInfo, IXEP_ReinforcementLayoutManger manager, IXEP_DialogService diaSer)
        {
            try
            {
                this.m_aplicationInfo = appInfo;
                this.m_dialogService = diaSer;
                this.m_manager = manager;
                // Resolved last, so if Resolve throws, the three fields above are already set and
                // the dialog service can show the error.
                this.m_eventReloadAllViews = resEventAll.Resolve();
            }
            catch (Exception e)
            {
                Application.Current.Properties["AplicationStartException"] = e;
                this.m_dialogService.ShowException(e, OBVOLOR_eExceptionDegree.eFull);
            }
        }
        #endregion
    }
}
