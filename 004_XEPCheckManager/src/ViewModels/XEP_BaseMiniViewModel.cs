using System;
using Microsoft.Practices.Prism.Events;
using XEP_CheckManager.Model;
using XEP_CheckManager.Model.Interfaces;
using XEP_CheckManager.ResTrans;
using XEP_CheckManager.Events;
using XEP_Prism.Infrastructure;
using XEP_Prism.Interfaces;
using PrideLor.Info;
using PrideLor.Services;
using PrideLor.Exceptions;
using XEP_SectionCheckInterfaces.Events;
using XEP_SectionCheckInterfaces.Events.Sdf;

namespace XEP_CheckManager.ViewModels
{
    /// <summary>
    /// Base Class for general check view model
    /// </summary>
    public class XEP_BaseMiniViewModel : XEP_ObservableObject
    {
        #region Fields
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
        /// Resulting check value
        /// </summary>
        protected double m_checkValue;
        /// <summary>
        /// Flag for calculated state
        /// </summary>
        protected bool m_isCalculated;
        /// <summary>
        /// Event for reloaded EMD data
        /// </summary>
        protected readonly XEP_ReloadedEmdDataEvent m_subRealoadedEmd;
        /// <summary>
        /// Event for clearing results
        /// </summary>
        protected readonly XEP_DoClearResults m_subClearResults;
        /// <summary>
        /// Event for calculation end
        /// </summary>
        protected readonly XEP_EndSdfCalculationEvent m_subSdfCalculationEnded;

        /// <summary>
        /// Check value property
        /// </summary>
        private const string c_pnCheckValue = "CheckValue";
        /// <summary>
        /// Is calculated property
        /// </summary>
        private const string c_pnIsCalculated = "IsCalculated";
        #endregion

        #region Constructor
        /// <summary>
        ///  <see cref="XEP_BaseMiniViewModel"/> class constructor
        /// </summary>
        /// <param name="appInfo">application info</param>
        /// <param name="diaSer">Dialog Service</param>
        /// <param name="resolverCalcEnd">Event Resolver on calculation end</param>
        /// <param name="resolverReloadEmd">Event Resolver on Emd data reload</param>
        /// <param name="resolverClear">Event resolver on results "clear"</param>
        /// <param name="manager">check resutl manager</param>
        public XEP_BaseMiniViewModel(IXEP_AplicationInfo appInfo,
                                     IXEP_DialogService diaSer,
                                     IXEP_EventResolver<XEP_EndSdfCalculationEvent> resolverCalcEnd,
                                     IXEP_EventResolver<XEP_ReloadedEmdDataEvent> resolverReloadEmd,
                                     IXEP_EventResolver<XEP_DoClearResults> resolverClear,
                                     IXEP_CheckResultManager manager)
        {
            // If an event resolver throws, the error is stored under "AplicationStartException" in
            // the application properties and shown as fatal; the object is still built, with
            // unresolved event fields left null.
            try
            {
                m_aplicationInfo = appInfo;
                m_manager = manager;

                // Assigned before the resolves, so the catch block already has the dialog service
                // when one of them throws.
                m_dialogService = diaSer;
                m_isCalculated = false;
                m_checkValue = 0;

                m_subSdfCalculationEnded = resolverCalcEnd.Resolve();
                m_subClearResults = resolverClear.Resolve();
                m_subRealoadedEmd = resolverReloadEmd.Resolve();
            }
            catch (Exception e)
            {
                System.Windows.Application.Current.Properties["AplicationStartException"] = e;

                m_dialogService.ShowException(e, OBVOLOR_eExceptionDegree.eFull);
            }
        }
        #endregion Constructor

        #region Methods
        /// <summary>
        /// Update view model
        /// </summary>
        protected void UpdateViewModel()
        {
            // With no manager, the shown value and calculated flag stay as they are.
            if (m_manager == null)
                return;

            // The shown value is the extreme over all check results, not one chosen check.
            XEP_CheckManager.Model.Interfaces.IXEP_OneCheckResult check = m_manager.ResultsChecks.Extreme();

            // A missing or not yet calculated extreme resets the view to 0 and not calculated
            // rather than keeping an old value.
            if (check == null || !check.IsCalculated)
            {
                ClearResults();
            }
            else
            {
                m_checkValue = check.CheckValue;
                m_isCalculated = check.IsCalculated;
                // Raised only after both fields are set, so a handler reading either property sees
                // the new pair.
                RaisePropertyChanged(c_pnCheckValue);
                RaisePropertyChanged(c_pnIsCalculated);
            }
        }

        /// <summary>
        /// Clears check view
        /// </summary>
        protected void ClearResults()
        {
            m_isCalculated = false;
            m_checkValue = 0;
            RaisePropertyChanged(c_pnCheckValue);
            RaisePropertyChanged(c_pnIsCalculated);
        }


        /// <summary>
        /// Reload method
        /// </summary>
        protected void Reload()
        {
            // Same reset as ClearResults, used when the data is reloaded.
            m_isCalculated = false;
            m_checkValue = 0;
            RaisePropertyChanged(c_pnCheckValue);
            RaisePropertyChanged(c_pnIsCalculated);
        }
        #endregion Methods
    }
}
