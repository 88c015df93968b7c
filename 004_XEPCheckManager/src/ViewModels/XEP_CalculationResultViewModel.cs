/*
 * Exposes a check value and a calculated flag for the latest calculation, using fields kept by the
 * base view model. The constructor fills them once through Reload, then subscribes the base
 * class's handlers to three events: end of an SDF calculation, clearing of results, and reloaded
 * EMD data. Every subscription passes the application info to Subscribe4Action. If construction
 * fails, the exception is stored in the application properties and shown in a full exception
 * dialog.
 */
using Unity;
using System;
using System.Windows;
using XEP_Prism.Extension;

namespace XEP_CheckManager.ViewModels
{
    /// <summary>
    /// View model for last calculation results.
    /// </summary>
    public class XEP_CalculationResultViewModel : XEP_BaseMiniViewModel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="appInfo"></param>
        /// <param name="diaSer"></param>
        /// <param name="resolverCalcEnd"></param>
        /// <param name="resolverReloadEmd"></param>
        /// <param name="resolverClear"></param>
        /// <param name="manager"></param>
        [InjectionConstructor]
        public XEP_CalculationResultViewModel(PrideLor.Info.IXEP_AplicationInfo appInfo,
            PrideLor.Services.IXEP_DialogService diaSer,
            XEP_Prism.Interfaces.IXEP_EventResolver<XEP_SectionCheckInterfaces.Events.Sdf.XEP_EndSdfCalculationEvent> resolverCalcEnd,
            XEP_Prism.Interfaces.IXEP_EventResolver<XEP_SectionCheckInterfaces.Events.XEP_ReloadedEmdDataEvent> resolverReloadEmd,
            XEP_Prism.Interfaces.IXEP_EventResolver<XEP_SectionCheckInterfaces.Events.Sdf.XEP_DoClearResults> resolverClear,
            XEP_CheckManager.Model.Interfaces.IXEP_CheckResultManager manager)
            : base(appInfo, diaSer, resolverCalcEnd, resolverReloadEmd, resolverClear, manager)
        {
            try
            {
                // If Reload throws, control goes straight to the catch, so none of the three
                // subscriptions below are made.
                Reload();

                m_subSdfCalculationEnded.Subscribe4Action<XEP_SectionCheckInterfaces.Events.Sdf.XEP_EndSdfCalculationEventPayload>(UpdateViewModel, m_aplicationInfo);
                m_subClearResults.Subscribe4Action<XEP_SectionCheckInterfaces.Events.Sdf.XEP_DoClearResultsPayload>(ClearResults, m_aplicationInfo);
                // The same Reload used for the first fill also handles the reloaded EMD data
                // event.
                m_subRealoadedEmd.Subscribe4Action<XEP_SectionCheckInterfaces.Events.XEP_ReloadedEmdDataPayLoad>(Reload, m_aplicationInfo);
            }
            catch (Exception e)
            {
                // The indexer replaces an exception that another view model stored during startup.
                System.Windows.Application.Current.Properties["AplicationStartException"] = e;

                // The dialog shows the exception only after it has been stored under the
                // start-exception key.
                m_dialogService.ShowException(e, PrideLor.Exceptions.OBVOLOR_eExceptionDegree.eFull);
            }
        }

        #region Properties

        /// <summary>
        /// Check value.
        /// </summary>
        public double CheckValue
        {
            // m_checkValue is declared in the base class, and this property only reads it.
            get { return m_checkValue; }
        }

        /// <summary>
        /// Flag if is calculated.
        /// </summary>
        public bool IsCalculated
        {
            get { return m_isCalculated; }
        }

        #endregion Properties
    }
}
