/*
 * Lists the points of the stirrup branch chosen in another view and edits that branch's polygon.
 * The branch arrives through the branch-selection event and is kept in m_selectedBranch.
 * UpdateViewModelCollection builds one row per polygon point, numbered by index, and every
 * structural change rebuilds the rows because point indices shift. Adding, removing or moving a
 * point changes the branch object directly and then publishes a model change; structural changes
 * ask for a redraw, position edits do not. Row selection and position edits are reported as a
 * point selection, and selecting a row also publishes a clear request naming this view and the two
 * stirrup views.
 */
using System;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using PrideLor.Exceptions;
using PrideLor.SharedInterface;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVan.UI.Events.Internal;
using ZalraVan.UI.Events.Managers;
using ZalraVan.UI.ViewModels.Shared;
using ZalraVanProperties.Model.Extensions;
using XEP_GeometryUtils.Infrastructure;
using XEP_Prism.Extension;
using XEP_Prism.Interfaces;
using XEP_Prism.ViewModelHelp;

namespace ZalraVan.UI.ViewModels.ReinforcementProperties.FreeStirrups
{
    public class XEP_BranchViewModel : XEP_CollectionViewModel<XEP_BranchItemViewModel, XEP_NotNeededModel>
    {
        #region Fields

        private IXEP_StirrupBranch m_selectedBranch;
        private readonly IXEP_SelectionChangeInternalEventManager m_selectionChangeEventManager;
        private readonly ZalraVanPropertiesModelChangeInternalEvent m_pubModelChanged;
        private readonly XEP_ConSecPropFreeStirrupBranchSelectionChangeInternalEvent m_subBranchChanged;

        #endregion Fields

        #region Constructors

        public XEP_BranchViewModel(IXEP_ViewModelNeeds needs,
            IXEP_Resolver<XEP_BranchItemViewModel> resViewModel,
            IXEP_EventResolver<ZalraVanPropertiesModelChangeInternalEvent> resModelChanged,
            IXEP_EventResolver<XEP_ConSecPropFreeStirrupBranchSelectionChangeInternalEvent> resBranchChanged,
            IXEP_SelectionChangeInternalEventManager selectionChangeEventManager)
                : base("ZalraVan.UI_shearReinfFreeStirrupsBranchViewRegionName", "AplicationStartException", resViewModel, needs.AplicationInfo, needs.DialogService)
        {
            try
            {
                AddOperationNames4Modification("CalculateSdf");
                m_subBranchChanged = resBranchChanged.Resolve();
                m_selectionChangeEventManager = selectionChangeEventManager;
                m_pubModelChanged = resModelChanged.Resolve();

                // No branch is selected at construction time, so this first update yields an empty
                // table. Rows appear once the branch-selection event delivers a branch.
                UpdateViewModelCollection();
                m_subBranchChanged.Subscribe4Action(Update4StirrupBranchSelectionChanged, m_aplicationInfo);
                m_selectionChangeEventManager.ClearSelectionInTables.Subscribe4Action(SubClearSelection, m_aplicationInfo);
            }
            catch (Exception ex)
            {
                System.Windows.Application.Current.Properties["AplicationStartException"] = ex;
                m_dialogService.ShowException(ex, OBVOLOR_eExceptionDegree.eFull);
                return;
            }
        }

        #endregion Constructors

        #region Methods

        protected override bool CanDeleteItemExecute(XEP_BranchItemViewModel branchItem)
        {
            // Deletion needs a selected branch with more than three points, so the polygon never
            // drops below three. For example, with 4 points one may go, and with 3 none can.
            return base.CanDeleteItemExecute(branchItem) && m_selectedBranch != null &&
                m_selectedBranch.Polygon.Points.Count > 3;
        }

        protected override void DeleteItemExecute(XEP_BranchItemViewModel branchItem)
        {
            if (m_selectedBranch is null || branchItem is null)
                return;

            // A row's ID is its point index, so after a removal the later points move down one
            // place. For example, deleting index 1 of 5 makes the old index 2 the new index 1; the
            // rebuild renumbers the rows and names to match.
            m_selectedBranch.RemovePoint(branchItem.ID);
            UpdateViewModelCollection();
            m_pubModelChanged.Publish(new ZalraVanPropertiesModelChangeInternalEventPayload
            {
                WriteEmd = true,
                Redraw = true
            });
        }

        protected override void CreateItemExecute()
        {
            if (m_selectedBranch is null)
                return;

            // The new point is a copy of the last point appended at the end, so it starts on top
            // of that point until it is moved.
            m_selectedBranch.AddPoint(XEP_GeometryOperations.Copy(m_selectedBranch.Polygon.Points.Last()));
            UpdateViewModelCollection();
            m_pubModelChanged.Publish(new ZalraVanPropertiesModelChangeInternalEventPayload
            {
                WriteEmd = true,
                Redraw = true
            });
        }

        private void SubClearSelection(XEP_ConSecPropClearSelectionInTablesInternalEventPayload payload)
        {
            // The same exemption rule applies as in the free-bar table: a view listed in
            // NotClearedViews keeps its selected row.
            if (payload.NotClearedViews.Contains(m_viewName))
                return;

            m_selectedItem = null;
            RaisePropertyChanged(nameof(SelectedItem));
        }

        private void PositionChange(XEP_BranchItemViewModel viewModel)
        {
            if (m_selectedBranch is null || viewModel is null)
                return;

            // A row's PositionY and PositionZ map to the polygon point's X and Y, matching how
            // UpdateViewModelCollection fills the rows.
            m_selectedBranch.ChangePoint(viewModel.ID, viewModel.PositionY, viewModel.PositionZ);
            m_pubModelChanged.Publish(new ZalraVanPropertiesModelChangeInternalEventPayload
            {
                WriteEmd = true,
                Redraw = false
            });
            // The point selection carries a fixed 0.02 in the place where the free-bar table
            // passes a bar diameter.
            m_selectionChangeEventManager.PublishPointSelection(m_viewName, viewModel.ID,
                viewModel.NameID, viewModel.PositionY, viewModel.PositionZ, 0.02);
        }

        protected override void SubscribeSelectedItemChanged()
        {
            if (m_selectedItem != null)
            {
                // Here the point is published before the clear request, the reverse of the
                // free-bar table's order. The clear names this view plus the stirrup shape and
                // stirrups views.
                m_selectionChangeEventManager.PublishPointSelection(m_viewName, m_selectedItem.ID, m_selectedItem.NameID,
                   m_selectedItem.PositionY, m_selectedItem.PositionZ, 0.02);
                m_selectionChangeEventManager.PublishClearSelectionInTables(m_viewName,
                    "ZalraVan.UI_shearReinfFreeStirrupShapeViewRegionName",
                    "ZalraVan.UI_shearReinfFreeStirrupsViewRegionName");
            }
        }

        public override void UpdateViewModelCollection()
        {
            // Rows are new instances each time. PositionChange is given as each row's callback, so
            // edits come back to the branch.
            m_items.Clear();

            if (m_selectedBranch != null)
            {
                for (int i = 0; i < m_selectedBranch.Polygon.Points.Count; i++)
                {
                    var point = m_selectedBranch.Polygon.Points[i];
                    var item = m_resViewModel.Resolve();
                    item.PrepareData(i, XEP_ModelNamesExtensions.PreparePointNameID(i), point.X, point.Y, PositionChange);
                    m_items.Add(item);
                }
            }

            m_selectedItem = null;
            RaisePropertyChangedBase();
        }

        /// <summary>
        /// A null branch in the payload leaves the table empty, and create, delete and position
        /// edits then do nothing until another branch arrives.
        /// </summary>
        private void Update4StirrupBranchSelectionChanged(XEP_ConSecPropFreeStirrupBranchSelectionChangeInternalEventPayload payload)
        {
            m_items.Clear();
            m_selectedBranch = payload.Model;
            if (m_selectedBranch != null)
            {
                UpdateViewModelCollection();
            }

            m_selectedItem = null;
            RaisePropertyChangedBase();
        }

        #endregion Methods
    }
}
