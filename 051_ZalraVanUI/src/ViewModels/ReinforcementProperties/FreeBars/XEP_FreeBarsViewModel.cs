/*
 * Lists the free bars of every position group of the active layout in one table and turns table
 * commands into calls on the layout's FreeBarsManager. UpdateViewModelCollection rebuilds the rows
 * when the reload-all event arrives, and it also picks the material that m_actualNewItem offers
 * for the next new bar. Create and delete change the manager and then call PublishDoAll on the
 * model-change event. An edit in a row comes back through DataChangeCallBack, which publishes a
 * change that writes without redrawing and announces the edited bar again as the selected point.
 * Selection is coordinated with other tables through the selection-change manager: selecting a row
 * publishes a clear request, and a clear from elsewhere drops this table's selection unless its
 * view name is exempt.
 */
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using PrideLor.Exceptions;
using PrideLor.SharedInterface;
using ZalraVan.UI.Events.Internal;
using ZalraVan.UI.Events.Managers;
using ZalraVan.UI.ViewModels.Shared;
using ZalraVanProperties.Model.Abstract.FreeBars;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Concrete.Recognizer.Helpers;
using JalteRex.EmdDirectory.Interface;
using XEP_Prism.Extension;
using XEP_Prism.Interfaces;
using XEP_Prism.ViewModelHelp;

namespace ZalraVan.UI.ViewModels.ReinforcementProperties.FreeBars
{
    public class XEP_FreeBarsViewModel : XEP_CollectionViewModel<XEP_FreeBarViewModel, IXEP_FreeBarProperties>
    {
        #region Fields

        private readonly ZalraVanPropertiesModelChangeInternalEvent m_pubModelChanged;
        private readonly IXEP_EmdDirectory m_emdDir;
        private readonly IXEP_ViewModelNeeds m_needs;
        private readonly IXEP_SelectionChangeInternalEventManager m_selectionChangeEventManager;

        #endregion Fields

        #region Constructors

        public XEP_FreeBarsViewModel(IXEP_EmdDirectory emdDir, IXEP_ViewModelNeeds needs,
            IXEP_Resolver<XEP_FreeBarViewModel> resViewModel, IXEP_SelectionChangeInternalEventManager selectionChangeEventManager,
            IXEP_EventResolver<ZalraVanPropertiesModelChangeInternalEvent> resEvent)
            : base("ZalraVan.UI_longitudinalReinforcementBarsFromLayersViewRegionName", "AplicationStartException", resViewModel, needs.AplicationInfo, needs.DialogService)
        {
            try
            {
                AddOperationNames4Modification("CalculateSdf");
                // The dependencies are stored before ReloadCollection because the overrides below
                // that build the rows read m_needs, m_emdDir and m_resViewModel.
                m_emdDir = emdDir;
                m_selectionChangeEventManager = selectionChangeEventManager;
                m_needs = needs;
                m_pubModelChanged = resEvent.Resolve();

                ReloadCollection();

                // The subscriptions are made after the first load. Both use m_aplicationInfo,
                // which the base class received through needs.AplicationInfo.
                m_needs.EventReloadAllViews.Subscribe4Action(UpdateViewModelCollection, m_aplicationInfo);
                m_selectionChangeEventManager.ClearSelectionInTables.Subscribe4Action(SubClearSelection, m_aplicationInfo);
            }
            catch (Exception ex)
            {
                // The constructor records the exception under this key before reporting it; a
                // second failing view model replaces it.
                System.Windows.Application.Current.Properties["AplicationStartException"] = ex;
                m_dialogService.ShowException(ex, OBVOLOR_eExceptionDegree.eFull);
                return;
            }
        }

        #endregion Constructors

        #region Methods

        protected override void DeleteItemExecute(XEP_FreeBarViewModel bar)
        {
            if (bar is null)
                return;

            // Bars are removed from the position group that holds them; the table lists bars from
            // all groups.
            foreach (var position in m_needs.Manager.LayoutManager.ActiveLayout.FreeBarsManager.Items)
            {
                // Matching is by reference on the model object, so only the exact instance this
                // row wraps is removed, and the loop stops at the first group that holds it.
                if (position.Value.Items.Any(item => ReferenceEquals(item.Value, bar.Model)))
                {
                    m_needs.Manager.LayoutManager.ActiveLayout.FreeBarsManager.RemoveBar(position.Key, bar.Model);
                    break;
                }
            }

            // This is published even when no group held the bar, in which case nothing was
            // removed.
            m_pubModelChanged.PublishDoAll();
        }

        protected override void CreateItemExecute()
        {
            // The new bar takes its material and detailing flag from m_actualNewItem, whose
            // material UpdateViewModelCollection sets. Its positions and diameter are not passed.
            m_needs.Manager.LayoutManager.ActiveLayout.FreeBarsManager.AddBar(0, m_actualNewItem.Material,
                m_actualNewItem.IsDetailing);

            m_pubModelChanged.PublishDoAll();
        }

        private void SubClearSelection(XEP_ConSecPropClearSelectionInTablesInternalEventPayload payload)
        {
            // A view named in NotClearedViews keeps its selection. Otherwise the field is cleared
            // directly and only SelectedItem is announced again to the binding.
            if (payload.NotClearedViews.Contains(m_viewName))
                return;

            m_selectedItem = null;
            RaisePropertyChanged(nameof(SelectedItem));
        }

        protected override void SubscribeSelectedItemChanged()
        {
            if (m_selectedItem != null)
            {
                // The other tables are cleared before the point selection is published, and this
                // view's name is passed along with the clear request.
                m_selectionChangeEventManager.PublishClearSelectionInTables(m_viewName);
                m_selectionChangeEventManager.PublishPointSelection(m_viewName,
                    m_selectedItem.Model.ID, m_selectedItem.NameID,
                    m_selectedItem.PositionY, m_selectedItem.PositionZ, m_selectedItem.BarDiameter);
            }
        }

        public override void UpdateViewModelCollection()
        {
            // Rows are rebuilt from scratch, so any earlier selection is dropped below rather than
            // mapped to the new instances.
            m_items.Clear();

            // Without an active layout the table stays empty, and m_actualNewItem keeps the
            // material it had before.
            if (m_needs.Manager.LayoutManager.ActiveLayout is null)
            {
                m_selectedItem = null;
                RaisePropertyChangedBase();
                return;
            }

            var l_items = new List<XEP_FreeBarViewModel>();

            foreach (var position in m_needs.Manager.LayoutManager.ActiveLayout.FreeBarsManager.Items)
            {
                foreach (var item in position.Value.Items)
                {
                    // Each bar gets a fresh row view model. PrepareData attaches the model and
                    // DataChangeCallBack, so edits made in the row come back here.
                    var l_bar = m_resViewModel.Resolve();
                    l_bar.PrepareData(item.Value, DataChangeCallBack);
                    l_items.Add(l_bar);
                }
            }

            // Rows from all groups are merged and sorted by model ID. For example, group 0 with
            // IDs 4 and 1 and group 1 with ID 3 gives the order 1, 3, 4. OrderBy keeps equal IDs
            // in the order they were gathered.
            l_items = l_items.OrderBy(item => item.Model.ID).ToList();
            foreach (var item in l_items)
                m_items.Add(item);

            m_selectedItem = null;
            // The default material for a new bar is the first listed bar's material. With no bars,
            // it is the first longitudinal layer's material if a layer exists, and otherwise the
            // one taken from member data.
            XEP_FreeBarViewModel l_first = m_items.FirstOrDefault();
            if (l_first != null)
                m_actualNewItem.ReadData(l_first.Material);
            else
            {
                // The member-data lookup runs even when a layer exists, and its result is then
                // replaced by the layer's material.
                string l_name = GetFreeBarMaterialNameFromMemberData();
                if (m_needs.Manager.LayoutManager.ActiveLayout.LongData4Layout != null &&
                    m_needs.Manager.LayoutManager.ActiveLayout.LongData4Layout.Layers.Items.Count() > 0)
                    l_name = m_needs.Manager.LayoutManager.ActiveLayout.LongData4Layout.Layers.Items.First().Value.Material;

                m_actualNewItem.ReadData(l_name);
            }

            RaisePropertyChangedBase();
        }

        private string GetFreeBarMaterialNameFromMemberData()
        {
            // The active layout's member type becomes an Emd member-type string, the setup file
            // maps that string to a longitudinal material reference, and the material file turns
            // the reference into a name.
            var l_memberType = XEP_RecognizeHelper.GetMemberTypeEmdString(m_needs.Manager.LayoutManager.ActiveLayout.Key.MemberType);
            var l_reference = m_emdDir.MemberDataFromSetupFile.GetLongitudinalMaterialRef(l_memberType);
            return m_emdDir.MaterialEmdFile.GetMaterialName4MaterialIDOrName(l_reference);
        }

        private void DataChangeCallBack(IXEP_FreeBarProperties model)
        {
            if (model is null)
                return;

            // An edit writes the data without a redraw. Clearing the other tables and publishing
            // the point again keeps the edited bar shown as selected, with its new position and
            // diameter.
            m_pubModelChanged.Publish(new ZalraVanPropertiesModelChangeInternalEventPayload
            {
                WriteEmd = true,
                Redraw = false
            });

            m_selectionChangeEventManager.PublishClearSelectionInTables(m_viewName);

            m_selectionChangeEventManager.PublishPointSelection(m_viewName,
            model.ID, model.Name, model.PositionY, model.PositionZ, model.BarDiameter);
        }

        #endregion Methods
    }
}
