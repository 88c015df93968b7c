/*
 * Keeps one observable list of combination rows for a selected check, sorted from highest to
 * lowest check value, along with a selected row and a table-visibility flag. The constructor
 * resolves its publisher and the show-summary event, subscribes handlers for update, reload,
 * change of check, end of SDF calculation and show-summary, and then fills the list through
 * Reload. Selecting a calculated row publishes an internal combination-change event and requests
 * SDF results for that row's ClcID and combination id. The show-summary event clears the selection
 * and hides the table, and an update shows the table again. Dispose removes the show-summary
 * handler and then calls DisposeBase.
 */
using Microsoft.Practices.Prism.Events;
using Unity;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using XEP_CheckManager.Events;
using XEP_CheckManager.Model.Interfaces;
using PrideLor.Extensions;
using XEP_Prism.Extension;

namespace XEP_CheckManager.ViewModels
{
    /// <summary>
    /// View model for table of combinations for checks.
    /// </summary>
    public class XEP_CombinationTableViewModel : XEP_BaseTableViewModel, IDisposable
    {
        /// <summary>
        /// Interface for XML file settings
        /// </summary>
        private readonly JalteRex.EmdDirectory.Interface.IXEP_EmdDirectory m_emdDir;

        /// <summary>
        /// Collection of all combinations.
        /// </summary>
        private readonly ObservableCollection<XEP_CombinationViewModel> m_combinations;

        /// <summary>
        /// Service for input request.
        /// </summary>
        private readonly XEP_SectionCheckInterfaces.Service.IXEP_SdfResultRequestService m_requestService;

        /// <summary>
        /// Selected combination.
        /// </summary>
        private XEP_CombinationViewModel m_selectedItem = null;

        /// <summary>
        /// Flag if is table visible
        /// </summary>
        private bool m_tableVisible;

        #region Publisher and Subcriber

        /// <summary>
        /// Publisher - combination has changed
        /// </summary>
        private readonly XEP_ChekManagerInternalEventChangeCombi m_pubCombiChange;

        /// <summary>
        /// Publisher - subcriber for show summary table event.
        /// </summary>
        private readonly XEP_CheckManagerInternalEventShowSummary m_subShowSummary;

        /// <summary>
        /// Token to unsubcribe event.
        /// </summary>
        private readonly SubscriptionToken m_subShowSummaryToken;

        #endregion Publisher and Subcriber

        #region Property consts

        /// <summary>
        /// These names are passed to RaisePropertyChanged and SetMember, so they must match the
        /// property names the view binds to.
        /// </summary>
        public const string c_pnSelectedItem = "SelectedItem";

        public const string c_pnTableVisible = "TableVisible";

        #endregion Property consts

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="requestService"></param>
        /// <param name="appInfo"></param>
        /// <param name="diaSer"></param>
        /// <param name="emdDir"></param>
        /// <param name="resCombiChange"></param>
        /// <param name="resUpdate"></param>
        /// <param name="resReload"></param>
        /// <param name="resChangeCheck"></param>
        /// <param name="resSdfCalcEnded"></param>
        /// <param name="resShowSummary"></param>
        /// <param name="manager"></param>
        [InjectionConstructor]
        public XEP_CombinationTableViewModel(XEP_SectionCheckInterfaces.Service.IXEP_SdfResultRequestService requestService,
            PrideLor.Info.IXEP_AplicationInfo appInfo,
            XEP_SectionCheckInterfaces.Sdf.IXEP_SDFCalcCheckSettings sdfSet,
            PrideLor.Services.IXEP_DialogService diaSer,
            JalteRex.EmdDirectory.Interface.IXEP_EmdDirectory emdDir,
            XEP_Prism.Interfaces.IXEP_EventResolver<XEP_ChekManagerInternalEventChangeCombi> resCombiChange,
            XEP_Prism.Interfaces.IXEP_EventResolver<XEP_CheckManagerEventUpdateViews> resUpdate,
            XEP_Prism.Interfaces.IXEP_EventResolver<XEP_CheckManagerEventReloadViews> resReload,
            XEP_Prism.Interfaces.IXEP_EventResolver<XEP_SectionCheckServices.Events.XEP_CheckManagerEventChangeCheck4Combinations> resChangeCheck,
            XEP_Prism.Interfaces.IXEP_EventResolver<XEP_SectionCheckInterfaces.Events.Sdf.XEP_EndSdfCalculationEvent> resSdfCalcEnded,
            XEP_Prism.Interfaces.IXEP_EventResolver<XEP_CheckManagerInternalEventShowSummary> resShowSummary,
            XEP_CheckManager.Model.Interfaces.IXEP_CheckResultManager manager)
            : base(appInfo, sdfSet, diaSer, resUpdate, resReload, resChangeCheck, resSdfCalcEnded, manager)
        {
            // A failure anywhere in this block leaves the later readonly fields unset, because the
            // catch only records and shows the exception.
            try
            {
                m_requestService = requestService;
                // The publisher is resolved once here and reused by SubscribeSelectedCombiChanged
                // on every change of selection.
                m_pubCombiChange = resCombiChange.Resolve();

                // The collection is created only here and never replaced, so Reload and
                // ReadCombinations change it in place.
                m_combinations = new ObservableCollection<XEP_CombinationViewModel>();
                m_emdDir = emdDir;
                m_selectedItem = null;
                m_tableVisible = true;

                #region Subcribers

                // The event is kept in a field so that Dispose can unsubscribe it with
                // m_subShowSummaryToken.
                m_subShowSummary = resShowSummary.Resolve();

                #endregion Subcribers

                m_subUpdateToken = m_subUpdate.Subscribe4Action<XEP_CheckManagerEventUpdateViewsPayLoad>(UpdateViewModel, m_aplicationInfo);
                m_subReloadToken = m_subReload.Subscribe4Action(Reload, m_aplicationInfo);
                m_pubSubChangeCheck4Combi.Subscribe4Action<XEP_SectionCheckServices.Events.XEP_CheckManagerEventChangeCheck4CombinationsPayLoad>(SubscribeChangeCheck4Combi, m_aplicationInfo);
                m_subSdfCalculationEndedToken = m_subSdfCalculationEnded.Subscribe4Action<XEP_SectionCheckInterfaces.Events.Sdf.XEP_EndSdfCalculationEventPayload>(SubscribeSdfCalcEnded, m_aplicationInfo);
                // This token is the one Dispose passes to Unsubscribe.
                m_subShowSummaryToken = m_subShowSummary.Subscribe4Action(SubcribeShowSummary, m_aplicationInfo);

                // Reload runs after the handlers are subscribed, so a first fill that throws does
                // not leave the table without its event handlers.
                Reload();
            }
            catch (Exception e)
            {
                // Only the first failure is recorded; a later failing constructor just shows its
                // exception.
                if (!System.Windows.Application.Current.Properties.Contains("AplicationStartException"))
                    System.Windows.Application.Current.Properties.Add("AplicationStartException", e);

                // ShowException gets the exception after the start-exception key has been checked
                // and, if it was missing, added.
                m_dialogService.ShowException(e, PrideLor.Exceptions.OBVOLOR_eExceptionDegree.eFull);
            }
        }

        /// <summary>
        /// Unsubcribe events.
        /// </summary>
        public void Dispose()
        {
            // The show-summary handler is removed before the base cleanup runs.
            m_subShowSummary.Unsubscribe(m_subShowSummaryToken);

            DisposeBase();
        }

        #region Properties

        /// <summary>
        /// Readonly list of combinations.
        /// </summary>
        public ObservableCollection<XEP_CombinationViewModel> Combinations
        {
            // Every call returns the same instance, which Reload and ReadCombinations fill and
            // clear.
            get { return m_combinations; }
        }

        /// <summary>
        /// Flag if is table visible.
        /// </summary>
        public bool TableVisible
        {
            get { return m_tableVisible; }
        }

        /// <summary>
        /// Selected item in input list.
        /// </summary>
        public XEP_CombinationViewModel SelectedItem
        {
            get
            {
                return m_selectedItem;
            }
            set
            {
                // The equality flag compares by reference. Handlers in this class that assign
                // m_selectedItem directly do not go through this setter, so they do not reach
                // SubscribeSelectedCombiChanged from here.
                SetMember<XEP_CombinationViewModel>(ref value, ref m_selectedItem, m_selectedItem == value, onValueChanged: () => { SubscribeSelectedCombiChanged(); }, propertyNames: c_pnSelectedItem);
            }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Reload events.
        /// </summary>
        private void Reload()
        {
            // Clearing comes first, so during application pre-start the table stays empty.
            m_combinations.Clear();

            // A reload asks UpdateViewModel to leave nothing selected.
            if (!m_emdDir.IsApplicationPreStart)
                UpdateViewModel(new XEP_CheckManagerEventUpdateViewsPayLoad() { ClearSelectedItem = true });
        }

        /// <summary>
        /// Update view model event.
        /// </summary>
        /// <param name="payLoad"></param>
        private void UpdateViewModel(XEP_CheckManagerEventUpdateViewsPayLoad payLoad)
        {
            // Kontrola vstupu
            PrideLor.Exceptions.XEP_Exceptions.CheckNull<ArgumentException>(payLoad);

            // CheckNullRet guards the extreme check result before its ClcID is read.
            IXEP_OneCheckResult extreme = PrideLor.Exceptions.XEP_Exceptions.CheckNullRet(m_manager.ResultsChecks.Extreme());

            // The value -1 equals XEP_CombinationViewModel.c_invalidOwnerClcID, so each row looks
            // up its result by its own ClcID.
            ReadCombinations(extreme.ClcID, -1);
            // Otherwise the first row, the one with the highest check value, is selected. First()
            // throws if ReadCombinations left the list empty.
            if (payLoad.ClearSelectedItem)
                m_selectedItem = null;
            else
                m_selectedItem = m_combinations.First();

            // The table is shown again here, because the show-summary handler can hide it.
            m_tableVisible = true;
            this.RaisePropertyChanged(c_pnTableVisible);
            this.RaisePropertyChanged(c_pnSelectedItem);
        }

        /// <summary>
        /// Read list of combinations from service.
        /// </summary>
        private void ReadCombinations(int clcID, int clcID4Owner)
        {
            // Is check!
            if (m_manager.ResultsChecks.Items.Find(item => item.ClcID == clcID) == null)
            {
                // If no check result has this ClcID, the table is emptied instead of filled.
                m_combinations.Clear();
                return;
            }

            // Maximum value
            double extreme = m_manager.MaxCheckValue();

            // Each combination result becomes a row that gets the same clcID, owner id and maximum
            // check value.
            var pomQ = from item in m_manager.ResultsCombi.Items
                       select new XEP_CombinationViewModel(m_dialogService, m_emdDir, m_setting, item.Value, clcID, clcID4Owner, extreme);

            // Rows whose template is not calculated carry a check value of -1, so they sort last.
            // For example, 0.8, -1 and 0.95 become 0.95, 0.8, -1.
            var sorted = pomQ.OrderByDescending(item => item.CheckValue);

            // The sorted rows go into the same collection instance the view binds to.
            m_combinations.Prepare(sorted);
        }

        /// <summary>
        /// SDF calculation has ended.
        /// </summary>
        private void SubscribeSdfCalcEnded()
        {
            IXEP_OneCheckResult extreme = m_manager.ResultsChecks.Extreme();
            // With no extreme result, or one that is not calculated, the current selection is left
            // unchanged.
            if (extreme == null)
                return;
            if (!extreme.IsCalculated)
                return;

            // The highest row is selected directly, without going through the SelectedItem setter.
            m_selectedItem = m_combinations.First();
            this.RaisePropertyChanged(c_pnSelectedItem);
        }

        /// <summary>
        /// Change check/combination events.
        /// </summary>
        /// <param name="payLoad"></param>
        private void SubscribeChangeCheck4Combi(XEP_SectionCheckServices.Events.XEP_CheckManagerEventChangeCheck4CombinationsPayLoad payLoad)
        {
            // Without a combination id, the check's rows are shown and the top row is selected.
            if (!payLoad.UseCombiID)
            {
                ReadCombinations(payLoad.ClcID, -1);
                m_selectedItem = m_combinations.First();
            }
            else
            {
                // The owner ClcID makes each row read its result from the owner. First() throws if
                // no row has the requested CombiID.
                ReadCombinations(payLoad.ClcID, payLoad.ClcID4Owner);
                m_selectedItem = m_combinations.Where(item => item.Model.CombiId == payLoad.CombiID).First();
            }
            this.RaisePropertyChanged(c_pnSelectedItem);
        }

        /// <summary>
        /// Change selected combination.
        /// </summary>
        private void SubscribeSelectedCombiChanged()
        {
            try
            {
                // A missing or uncalculated selection publishes no event and creates no request.
                if (m_selectedItem == null || !m_selectedItem.IsCalculated)
                    return;

                // Publish event? In check view is need for user forces...
                m_pubCombiChange.Publish(new XEP_ChekManagerInternalEventChangeCombiPayload() { ClcID = m_selectedItem.ClcID });

                // The request uses the selected row's ClcID together with the combination id of
                // its model.
                m_requestService.CreateRequest(m_selectedItem.ClcID, m_selectedItem.Model.CombiId);
            }
            catch (Exception e)
            {
                // The exception is shown as text and not rethrown, so the SelectedItem setter
                // still completes.
                m_dialogService.ShowException(e.ToString(), PrideLor.Services.OBVOLOR_eDialogImage.Error);
            }
        }

        /// <summary>
        /// Both the selection and the table are hidden until the next UpdateViewModel sets
        /// m_tableVisible back to true.
        /// </summary>
        private void SubcribeShowSummary(XEP_CheckManagerInternalEventShowSummaryPayload payload)
        {
            m_selectedItem = null;
            m_tableVisible = false;
            this.RaisePropertyChanged(c_pnSelectedItem);
            this.RaisePropertyChanged(c_pnTableVisible);
        }

        #endregion Events
    }
}
