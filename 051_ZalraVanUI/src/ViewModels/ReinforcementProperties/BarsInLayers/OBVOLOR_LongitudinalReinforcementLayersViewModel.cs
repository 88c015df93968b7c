using System;
using System.Collections.Generic;
using System.Linq;
using PrideLor.Extensions;
using PrideLor.Exceptions;
using PrideLor.Utility;
using ZalraVan.UI.Events.Internal;
using XEP_Prism.Extension;
using ZalraVan.UI.Events.Managers;
using ZalraVan.UI.ViewModels.Shared;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.Layouts;
using PrideLor.SharedInterface;
using XEP_DrawFramework.Shared.Infrastructure;

namespace ZalraVan.UI.ViewModels.ReinforcementProperties.BarsInLayers
{
    /// <summary>
    /// viewModel tabulky vrstev podelne vyztuze
    /// </summary>
    public class OBVOLOR_LongitudinalReinforcementLayersViewModel : XEP_Prism.ViewModelHelp.XEP_CollectionViewModel<OBVOLOR_LongitudinalReinfLayerViewModel, IXEP_LayerData>
        {
        #region constructors
            /// <summary>
            /// Konstruktor viewmodelu vrstvy podelne vyztuze.
            /// </summary>
            /// <param name="needs">rozhraní potřebnách v ui</param>
            /// <param name="resViewModel">ridici resolver viewModelu</param>
            /// <param name="selectionChangeEventManager">manager for filter table by selection</param>
            /// <param name="resEvent">resolver eventu</param>
            public OBVOLOR_LongitudinalReinforcementLayersViewModel(IXEP_ViewModelNeeds needs,
                                                                XEP_Prism.Interfaces.IXEP_Resolver<OBVOLOR_LongitudinalReinfLayerViewModel> resViewModel,
                                                                IXEP_SelectionChangeInternalEventManager selectionChangeEventManager,
                                                                XEP_Prism.Interfaces.IXEP_EventResolver<ZalraVanPropertiesModelChangeInternalEvent> resEvent)
                : base("ZalraVan.UI_longitudinalReinforcementLayersViewRegionName", "AplicationStartException", resViewModel, needs.AplicationInfo, needs.DialogService)
            {

                try
                {
                    m_selectionChangeEventManager = selectionChangeEventManager;
                    m_needs = needs;

                    m_pubModelChanged = resEvent.Resolve();

                m_isOffsetVisible = false;

                // The collection is loaded before subscribing, so the first fill comes from the
                // constructor and not from an event.
                ReloadCollection();
                m_needs.EventReloadAllViews.Subscribe4Action(UpdateViewModelCollection, m_aplicationInfo);
                m_selectionChangeEventManager.ClearSelectionInTables.Subscribe4Action<XEP_ConSecPropClearSelectionInTablesInternalEventPayload>(SubClearSelection, m_aplicationInfo);
            }
                catch (Exception ex)
                {
                    System.Windows.Application.Current.Properties["AplicationStartException"] = ex;
                    m_dialogService.ShowException(ex, OBVOLOR_eExceptionDegree.eFull);
                }
            }
        #endregion

        #region public properties
            /// <summary>
            /// exister-li sloupec s ofsetem u podelne vyztuze?
            /// </summary>
            public bool IsOffsetVisible
                {
                get { return m_isOffsetVisible; }
                }
        #endregion

        #region provate methods
        /// <summary>
        /// feedback o zmene vyberu
        /// </summary>
        /// <param name="payload"></param>
        private void SubClearSelection(XEP_ConSecPropClearSelectionInTablesInternalEventPayload payload)
            {
            // The view that published the clear keeps its selection; every other table drops its
            // selection.
            if (!payload.NotClearedViews.Contains(m_viewName))
                {
                m_selectedItem = null;
                RaisePropertyChanged(nameof(SelectedItem));
                }
            }
        protected override void SubscribeSelectedItemChanged()
            {
            if (m_selectedItem != null)
                {
                // Other tables are cleared first, then the selected layer ID is broadcast, so only
                // this table keeps a selection.
                m_selectionChangeEventManager.PublishClearSelectionInTables(m_viewName);
                //vyvolat notifikovani dalsi tabulky o vybrane vrstve
                m_selectionChangeEventManager.PublishBarLayerSelection(m_viewName, m_selectedItem.Model.ID);
                }
            }

        /// <summary>
        /// updatuje collection s modelem
        /// </summary>
        public override void UpdateViewModelCollection()
        {
            //mazani
                m_items.Clear();

            IXEP_ReinforcementLayout calcModel = m_needs.Manager.LayoutManager.ActiveLayout;
            // With no active layout or longitudinal data, the table stays empty and the selection
            // is reset.
            if (calcModel == null || calcModel.LongData4Layout == null)
                {
                m_selectedItem = null;
                //budu chtit refresh select itemtemplate, takze validace 
                RaisePropertyChangedBase();
                return;
                }

            int rowsInnerLayer = 0;
            int rowsOuterLayer = 0;

            List<OBVOLOR_LongitudinalReinfLayerViewModel> temp = new List<OBVOLOR_LongitudinalReinfLayerViewModel>();
            //radky
            foreach (var item in calcModel.LongData4Layout.Layers.Items.Values)
                {
                //new model vm
                OBVOLOR_LongitudinalReinfLayerViewModel model = m_resViewModel.Resolve();
                //data
                model.PrepareData(item, DataChangeCallBack);

                temp.Add(model);
                //je to vnitrni
                if (item.Position == XEP_eLayerPosition.eInner)
                    {
                    // Inner layers are counted in rowsOuterLayer and outer in rowsInnerLayer; only
                    // "more than one" is tested, so the swap does not change the result.
                    rowsOuterLayer++;
                    }
                //je to vnejsi
                if (item.Position == XEP_eLayerPosition.eOuter)
                    {
                    rowsInnerLayer++;
                    }
                }
            // nejdrive vnitrni
            //vnitkni řazene od nejmensi excentricity
            temp.Where(item => item.Position != XEP_eLayerPosition.eOuter)
                .OrderBy(item => item.Model.Position).ThenBy(item => item.Model.LayerDistance)
                .MyForEach(item => m_items.Add(item));

            //vnejsi od nejvetsi excentricity dolu
            temp.Where(item => item.Position == XEP_eLayerPosition.eOuter)
                .OrderByDescending(item => item.Model.LayerDistance)
                .MyForEach(item => m_items.Add(item));

            //jen kdyz v jedne vrstve je vic neg jedna radek, tak celej sloupec je muze manipulovat s offsetem
            m_isOffsetVisible = false;
            // The offset column is shown only when one position has at least two rows, for example
            // two Inner layers.
            if (rowsOuterLayer > 1 || rowsInnerLayer > 1) { m_isOffsetVisible = true; }
            RaisePropertyChanged(c_pnIsOffsetVisible);

            RaisePropertyChangedBase();
        }

        /// <summary>
        /// callback
        /// </summary>
        /// <param name="model">novy data</param>
        private void DataChangeCallBack(IXEP_LayerData model)
        {
            // A null model publishes nothing and changes no selection.
            if (model == null) { return; }
            //vse co meni data, ale tore by melo predat info vm pozici a ne primo vymovat selekci predavat info callbacem 
            // tedy nikoliv selection, tak model, selection si vleze samo
            m_pubModelChanged.Publish(new ZalraVanPropertiesModelChangeInternalEventPayload() { WriteEmd = true, Redraw = false, RecalculatePositions = true, ReloadAllViews = false });
            //notifikuj se ostatni
            m_selectionChangeEventManager.PublishClearSelectionInTables(m_viewName);
            // The edited layer is reselected by ID, because the recalculation may reorder rows.
            m_selectionChangeEventManager.PublishBarLayerSelection(m_viewName, model.ID);
        }
        #endregion

        #region privat data
        /// <summary>
        /// event change
        /// </summary>
        private readonly ZalraVanPropertiesModelChangeInternalEvent m_pubModelChanged;

        private readonly IXEP_ViewModelNeeds m_needs;
        private readonly IXEP_SelectionChangeInternalEventManager m_selectionChangeEventManager;
        private bool m_isOffsetVisible;

        private const string c_pnIsOffsetVisible = "IsOffsetVisible";
        #endregion
        }
}
