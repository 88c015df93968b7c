/*
 * Turns calculation events from the event aggregator into state that the viewer view can show.
 * Each event handler resets the header and layout state through Clear and then runs a callback
 * that the view registered by name. The view's callback builds the document by calling
 * SubscribeResfreshedEvent or SubscribeClearEvent with the viewer's current size. m_prevPayload
 * keeps the last refreshed results so the document can be rebuilt later, and m_lastPayload keeps
 * its first ordered result, which feeds the header labels and layout switching. Choosing another
 * layout stores that layout for the calculation and asks the request service for results again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using PrideLor.Checkers;
using PrideLor.Extensions;
using PrideLor.Info;
using JalteRex.EmdData.Interface;
using JalteRex.EmdDirectory.Interface;
using XEP_LanguageResources;
using XEP_Prism.Infrastructure;
using XEP_Prism.Interfaces;
using SyteNia.Infrastructure;
using SyteNia.Interfaces;
using XEP_SectionCheckCommonLibrary.Conventors;
using XEP_SectionCheckInterfaces.Events;
using XEP_SectionCheckInterfaces.Events.Sdf;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Input;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SectionCheckInterfaces.Service;
using XEP_SectionCheckInterfaces.Service.Calculation;

namespace SyteNia.ViewModels
{
    public class OBVOLOR_ViewerWpfViewModel : XEP_ObservableObject, IDisposable
    {
        private readonly IXEP_SdfResultRequestService m_requestService;
        private readonly IXEP_DocuElememntsPreparatorService m_docuElementsPreparator;
        private readonly IXEP_AplicationInfo m_aplicationInfo;
        private readonly IXEP_SDFCalcCheckSettings m_setting;
        /// <summary>
        /// First ordered result of the kept results. It is set while a results document is built
        /// and becomes null again in Clear, and the SelectedLayout action does nothing while it is
        /// null.
        /// </summary>
        private IXEP_SDFResult m_lastPayload = null;
        private readonly System.Windows.Data.IValueConverter m_combiTypeCon;
        private readonly IXEP_FlowDocumentCreator m_flowDocuCreator;
        private string m_layoutDataCombi;
        private string m_layoutDataCheck;
        private string m_layoutDataCheckValue;
        private double m_layoutDataCheckValueDouble;
        private Visibility m_layoutVisibility;
        private Visibility m_checkValueVisibility;
        private string m_selectedLayout;
        private ObservableCollection<string> m_layouts;
        private bool m_isDocumentBusy;
        private readonly IXEP_EmdDirectory m_emdDir;
        private readonly XEP_StartSdfCalculationtEvent m_subDoCalculation;
        private readonly Microsoft.Practices.Prism.Events.SubscriptionToken m_subDoCalculationToken;
        private readonly XEP_EndSdfCalculationEvent m_subSdfCalculationEnded;
        private readonly Microsoft.Practices.Prism.Events.SubscriptionToken m_subSdfCalculationEndedToken;
        private readonly XEP_ReloadedEmdDataEvent m_subReloadedEmd;
        private readonly Microsoft.Practices.Prism.Events.SubscriptionToken m_subReloadedEmdToken;
        private readonly XEP_EndResultRefreshedEvent m_subResultsRefreshed;
        private readonly Microsoft.Practices.Prism.Events.SubscriptionToken m_subResultsRefreshedToken;
        private readonly XEP_DoClearResults m_subClearResults;
        private readonly Microsoft.Practices.Prism.Events.SubscriptionToken m_subClearResultsToken;
        /// <summary>
        /// Results from the last refresh event, kept so that Handle_UserControlLoaded and the view
        /// callbacks can rebuild the results document.
        /// </summary>
        private IXEP_SDFCalcResults m_prevPayload= null;
        /// <summary>
        /// View actions keyed by the c_*CallBackName constants. A name with no entry reads back as
        /// null and is skipped.
        /// </summary>
        private readonly Dictionary<string, Action> m_callBacks = new Dictionary<string, Action>();
        public const string c_clearResultsCallBackName = "ClearResultsCallBack";
        public const string c_realoadedEmdCallBackName = "RealoadedEmdCallBack";
        public const string c_resultsRefreshedCallBackName = "ResultsRefreshedCallBack";
        public const string c_calculationStartCallBackName = "CalculationStartCallBack";
        /// <summary>
        /// Property name used both in the SelectedLayout setter and in the manual change
        /// notifications for SelectedLayout, so all of them notify the same binding.
        /// </summary>
        private const string c_selectedLayoutPN = "SelectedLayout";
        public OBVOLOR_ViewerWpfViewModel(
            IXEP_SdfResultRequestService requestService,
            IXEP_AplicationInfo appInfo,
            IXEP_SDFCalcCheckSettings sdfSet,
            XEP_CombiTypeConventor combiTypeCon,
            IXEP_DocuElememntsPreparatorService preparator,
            IXEP_EmdDirectory emdDir,
            IXEP_EventResolver< XEP_StartSdfCalculationtEvent> resolverSdfCalc,
            IXEP_EventResolver<XEP_EndSdfCalculationEvent> resolverCalcEnd,
            IXEP_EventResolver<XEP_ReloadedEmdDataEvent> resolverReloadEmd,
            IXEP_EventResolver<XEP_EndResultRefreshedEvent> resolverRefreshed,
            IXEP_EventResolver <XEP_DoClearResults> resolverClear)
        {
            this.m_emdDir = emdDir;
            this.m_requestService = requestService;
            this.m_combiTypeCon = combiTypeCon;
            this.m_aplicationInfo = appInfo;
            this.m_setting = sdfSet;
            this.m_docuElementsPreparator = preparator;
            // The creator comes from the factory, not from the container, so every view model owns
            // its own creator.
            this.m_flowDocuCreator = SyteNiaFactory.CreateFlowDocumentCreator();

            this.m_subDoCalculation = resolverSdfCalc.Resolve();
            this.m_subSdfCalculationEnded = resolverCalcEnd.Resolve();
            this.m_subReloadedEmd = resolverReloadEmd.Resolve();
            this.m_subResultsRefreshed = resolverRefreshed.Resolve();
            this.m_subClearResults = resolverClear.Resolve();

            m_layoutVisibility = Visibility.Collapsed;
            m_checkValueVisibility= Visibility.Collapsed;

            m_layoutDataCombi = string.Empty;
            m_layoutDataCheck = string.Empty;
            m_layoutDataCheckValue = string.Empty;
            m_layoutDataCheckValueDouble = 0.0;

            m_layouts = new ObservableCollection<string>();
            m_isDocumentBusy = false;

            // Each subscription token is stored so that Dispose can remove exactly that
            // subscription from its event.
            m_subDoCalculationToken = XEP_Prism.Extension.XEP_CompositePresentationEventExtensions.Subscribe4Action(m_subDoCalculation, SubscribeCalculationStart, appInfo);
            m_subSdfCalculationEndedToken = XEP_Prism.Extension.XEP_CompositePresentationEventExtensions.Subscribe4Action(m_subSdfCalculationEnded, () => SubscribeCalculationEnd() , appInfo);
            m_subResultsRefreshedToken = XEP_Prism.Extension.XEP_CompositePresentationEventExtensions.Subscribe4Action(m_subResultsRefreshed, SubscribeRefresh, appInfo);
            m_subReloadedEmdToken = XEP_Prism.Extension.XEP_CompositePresentationEventExtensions.Subscribe4Action(m_subReloadedEmd, () => SubscribeEmdReload(), appInfo);
            m_subClearResultsToken = XEP_Prism.Extension.XEP_CompositePresentationEventExtensions.Subscribe4Action(m_subClearResults, () => SubscribeClearResults(), appInfo);
        }

        public void Dispose()
        {
            m_subDoCalculation.Unsubscribe(m_subDoCalculationToken);
            m_subSdfCalculationEnded.Unsubscribe(m_subSdfCalculationEndedToken);
            m_subReloadedEmd.Unsubscribe(m_subReloadedEmdToken);
            m_subResultsRefreshed.Unsubscribe(m_subResultsRefreshedToken);
            m_subClearResults.Unsubscribe(m_subClearResultsToken);
        }

        /// <summary>
        /// The getter returns null for an unknown name rather than throwing. The setter adds or
        /// replaces an entry, so assigning null turns that callback off.
        /// </summary>
        public Action this[string callBackName]
        {
            get
            {
                if (m_callBacks.ContainsKey(callBackName))
                    return m_callBacks[callBackName];
                else
                    return null;
            }
            set
            {
                m_callBacks[callBackName] = value;
            }
        }

        /// <summary>
        /// Does nothing when no action is registered under the name, so events are harmless before
        /// the view has wired its callbacks.
        /// </summary>
        private void CallCallBack(string callBackName)
        {
            if (this [callBackName] != null )
            {
                this [callBackName]();
            }
        }

        public string LayoutDataCombi
        {
            get => m_layoutDataCombi;
            set => SetMember(ref value, ref m_layoutDataCombi, m_layoutDataCombi == value, nameof(LayoutDataCombi));
        }
        public string LayoutDataCheck
        {
            get => m_layoutDataCheck;
            set => SetMember(ref value, ref m_layoutDataCheck, m_layoutDataCheck == value, nameof(LayoutDataCheck));
        }
        public string LayoutDataCheckValue
        {
            get => m_layoutDataCheckValue;
            set => SetMember(ref value, ref m_layoutDataCheckValue, m_layoutDataCheckValue == value, nameof(LayoutDataCheckValue));
        }
        public double LayoutDataCheckValueDouble
        {
            get => m_layoutDataCheckValueDouble;
            set => SetMember(ref value, ref m_layoutDataCheckValueDouble, m_layoutDataCheckValueDouble == value, nameof(LayoutDataCheckValueDouble));
        }

        public Visibility LayoutVisibility
        {
            get => m_layoutVisibility;
            set => SetMember(ref value, ref m_layoutVisibility, m_layoutVisibility == value, nameof(LayoutVisibility));
        }
        public Visibility CheckValueVisibility
        {
            get => m_checkValueVisibility;
            set => SetMember(ref value, ref m_checkValueVisibility, m_checkValueVisibility == value, nameof(CheckValueVisibility));
        }


        public string SelectedLayout
        {
            get => m_selectedLayout;
            // When a payload is present, the change action maps the chosen layout name to a layout
            // id for the payload's calculation, stores that id as the calculation's active layout,
            // and requests results again for the same calculation and combination.
            set => SetMember(ref value, ref m_selectedLayout, 
                m_selectedLayout == value,
                null, 
                () => 
                { 
                    if (m_lastPayload == null)
                        return; 
                    int clcID = m_setting.GetLayoutId4Name(m_lastPayload.ResID.Context.ClcID, m_selectedLayout);
                    m_setting.SetLayoutId4ClcId(m_lastPayload.ResID.Context.ClcID, clcID);

                    m_requestService.CreateRequest(m_lastPayload.ResID.Context.ClcID, m_lastPayload.ResID.Context.CombiID);
                }, c_selectedLayoutPN);
        }
        public ObservableCollection<string> Layouts
        {
            get => m_layouts;
            set => SetMember(ref value, ref m_layouts, m_layouts == value, nameof(Layouts));
        }

        public bool IsDocumentBusy 
        { 
            get => m_isDocumentBusy; 
            set=> SetMember( ref value, ref m_isDocumentBusy, m_isDocumentBusy == value, nameof(IsDocumentBusy)); 
        }

        /// <summary>
        /// True when at least one template is calculated and not flagged NoCheckValueCheck; with no
        /// templates it is false.
        /// </summary>
        public bool IsDocumentReady()
        {
            return this.m_setting.GetTemplates(item => item.Value.Calculated && !item.Value.NoCheckValueCheck).Count() > 0;
        }


        /// <summary>
        /// Rebuilds the results document when refreshed results are kept, and otherwise shows the
        /// placeholder picture and text.
        /// </summary>
        public FlowDocument Handle_UserControlLoaded(
            double actWidth,
            double actHeight)
        {
            if (this.m_prevPayload != null)
            {
                return SubscribeResfreshedEvent(actWidth, actHeight);
            }
            else
            {
                return SubscribeClearEvent(actWidth, actHeight);
            }
        }

        /// <summary>
        /// Builds the results document at the given viewer size. Without kept results it returns a
        /// blank document, and any exception while preparing the document also yields a blank
        /// document, so the viewer never receives null.
        /// </summary>
        public FlowDocument SubscribeResfreshedEvent(
            double actWidth,
            double actHeight)
        {
            try
            {
                if (this.m_prevPayload == null)
                    return m_flowDocuCreator.CreateInitial();
                // Fills the header labels and the layout list before the sections are prepared, so
                // both describe the same payload.
                SubscribeResfreshedEvent(this.m_prevPayload);

                var navSec = m_docuElementsPreparator.Prepare4View(m_prevPayload);
                var pageWidth = this.m_docuElementsPreparator.MaxPictureWidth;
                FixPageWidth(ref pageWidth, actWidth);
                // The page is created 20 units in from every edge, using the widened width from
                // FixPageWidth.
                var docu = m_flowDocuCreator.Create(pageWidth, actHeight, new Thickness(20.0));
                foreach (var section in navSec)
                {
                    docu.Blocks.Add(section);
                }

                return docu;
            }
            catch (Exception)
            {
                return m_flowDocuCreator.CreateInitial();
            }
        }

        /// <summary>
        /// Builds a placeholder document. It asks the user to recalculate when a ready template
        /// exists, and otherwise shows the two-part no-data message under a magnifier picture.
        /// </summary>
        public FlowDocument SubscribeClearEvent(
            double actWidth,
            double actHeight)
        {
            IList<Section> navSec = null;
            if (this.IsDocumentReady())
            {
                navSec = this.m_docuElementsPreparator.PreparePictureText("RefreshHandDrawnGray128", new[] { XEP_LanguageResources.ResTrans.Language.PLEASE_RECALCULATE });
            }
            else
            {
                navSec = this.m_docuElementsPreparator.PreparePictureText("MagnifyingGlass64",
                    new[] { XEP_LanguageResources.ResTrans.Language.NO_DATA_SHOW_PART01, XEP_LanguageResources.ResTrans.Language.NO_DATA_SHOW_PART02 });
            }

            var pageWidth = this.m_docuElementsPreparator.MaxPictureWidth;
            FixPageWidth(ref pageWidth, actWidth);

            var docu = m_flowDocuCreator.Create(pageWidth, actHeight, new Thickness(20.0));

            foreach (var section in navSec)
            {
                docu.Blocks.Add(section);
            }

            return docu;
        }

        
        /// <summary>
        /// Widens the page. A page narrower than the viewer becomes three times the viewer width,
        /// and anything still under 1500 is raised to 1500. For example: 800 in a 1000 viewer gives
        /// 3000; 800 in a 600 viewer gives 1500; 2000 in a 1000 viewer stays 2000.
        /// </summary>
        private void FixPageWidth(ref double pageWidth, double actWidth)
        {
            if (pageWidth < actWidth )
            {
                pageWidth = actWidth * 3;
            }
            if (pageWidth < 1500 )
            {
                pageWidth = 1500;
            }
        }

        /// <summary>
        /// Resets all result-bound state. The selected layout is cleared through its field, so no
        /// SelectedLayout notification or layout request is raised. Both payloads are dropped, so a
        /// later refresh fills the layout list from scratch.
        /// </summary>
        private void Clear()
        {
            this.m_prevPayload = null;
            this.m_lastPayload = null;
            this.LayoutVisibility = Visibility.Collapsed;
            this.CheckValueVisibility = Visibility.Collapsed;
            this.m_layouts.Clear();
            this.m_selectedLayout = null;

            this.LayoutDataCombi = String.Empty;
            this.LayoutDataCheck = String.Empty;
            this.LayoutDataCheckValue = String.Empty;
            this.LayoutDataCheckValueDouble = 0.0;
        }

        /// <summary>
        /// Leaves the busy state, because a reload ends any running work shown here, and then
        /// clears the state before the view shows its placeholder.
        /// </summary>
        private void SubscribeEmdReload()
        {
            this.IsDocumentBusy = false;
            Clear();
            this.CallCallBack(c_realoadedEmdCallBackName);
        }

        /// <summary>
        /// Unlike the reload handler, this leaves IsDocumentBusy unchanged.
        /// </summary>
        private void SubscribeClearResults()
        {
            Clear();
            this.CallCallBack(c_clearResultsCallBackName);
        }

        /// <summary>
        /// The busy flag is set and the state cleared even when the payload is null; only the view
        /// callback is skipped in that case.
        /// </summary>
        private void SubscribeCalculationStart(IXEP_SDFCalculationContext payLoad)
        {
            this.IsDocumentBusy = true;
            Clear();

            if (payLoad == null)
                return;
            CallCallBack(c_calculationStartCallBackName);
        }
       
        /// <summary>
        /// Only ends the busy state; the document is rebuilt later, when the refresh event arrives.
        /// </summary>
        private void SubscribeCalculationEnd()
        {
            this.IsDocumentBusy = false;
        }

        /// <summary>
        /// Clear runs first because it sets m_prevPayload to null; storing the payload afterwards
        /// lets the callback's rebuild see the new results.
        /// </summary>
        private void SubscribeRefresh(IXEP_SDFCalcResults payLoad)
        {
            Clear();

            this.m_prevPayload = payLoad;
            this.CallCallBack(c_resultsRefreshedCallBackName);
        }

        /// <summary>
        /// Fills the header labels and the layout list from the first ordered result. If the list
        /// is already filled, as when the same results are rebuilt on load, it only re-announces
        /// SelectedLayout and keeps the existing header.
        /// </summary>
        private void SubscribeResfreshedEvent(IXEP_SDFCalcResults payload)
        {
            if (payload == null || payload.ResultsMap == null ||  payload.ResultsMap.Count == 0)
                return;
            if (this.m_layouts.Count > 0)
            {
                this.RaisePropertyChanged(c_selectedLayoutPN);
                return;
            } 
            // First throws if the ordered sequence is empty; the caller's catch then returns a
            // blank document.
            this.m_lastPayload = payload.GetOrderedResults().First();
            if (this.m_lastPayload == null)
                return;
            var loads = this.m_emdDir.LoadFile.GetLoad();
            // The load whose ID equals the result's combination ID supplies the name for the
            // label.
            var em = loads.Where(item => item.ID == this.m_lastPayload.ResID.Context.CombiID).FirstOrDefault();

            if (em == null)
            {
                // With no matching load, only the label prefix is shown.
                LayoutDataCombi = ResTrans.Language.COMBINATION_NAME + ": ";
            }
            else
            {
                // The displayed number is the zero-based combination ID plus one. For example,
                // load name L1 with combination ID 0 gives "Combination : L1/1 [type]", where the
                // type is converted to text.
                LayoutDataCombi = $"{ResTrans.Language.COMBINATION_NAME}" + $" : {em.LoadName}" + $"/{(m_lastPayload.ResID.Context.CombiID + 1).ToString()}" + $" [{m_combiTypeCon.ConvertEasy<string>(m_lastPayload.ResID.Context.CombiType)}]"; ;
            }
            LayoutDataCheck = ResTrans.Language.CHECK + this.m_setting.GetTemplate(m_lastPayload.ResID.Context.ClcID).UserCheckName;
            // The checked value is also formatted with two decimals in the current culture, so
            // 0.8567 appears as 0.86.
            LayoutDataCheckValueDouble = OBVOLOR_CheckValueChecker.CheckCheckValue(m_lastPayload.CheckValue);
            LayoutDataCheckValue = LayoutDataCheckValueDouble.ToString("F2");
            LayoutVisibility = Visibility.Visible;
            // The check value is hidden when the template sets NoCheckValueCheck; otherwise it
            // follows LayoutVisibility, which is Visible at this point.
            CheckValueVisibility = this.m_setting.GetTemplate(this.m_lastPayload.ResID.Context.ClcID).NoCheckValueCheck ? Visibility.Collapsed : this.LayoutVisibility;
            int clcId = this.m_lastPayload.ResID.Context.ClcID;
            var names = this.m_setting.GetLayoutNames4ClcId(clcId);
            foreach( var name in names)
            {
                m_layouts.Add(name);
            }
            // The field is set directly and the notification raised by name, so filling the list
            // does not run the setter's layout request.
            this.m_selectedLayout = this.m_setting.GetLayoutName4ActiveLayout(clcId);
            this.RaisePropertyChanged(c_selectedLayoutPN);
        }
    }
}
