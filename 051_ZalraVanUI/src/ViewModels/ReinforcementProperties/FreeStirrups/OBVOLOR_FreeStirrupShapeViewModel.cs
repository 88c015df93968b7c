/*
 * Shows the branches of one free stirrup as an editable list and keeps that list in step with the
 * stirrup chosen elsewhere. Each stirrup selection event rebuilds the list from that stirrup's
 * Branches, giving every branch view model the stirrup's diameter and a callback for edits.
 * Adding, deleting and editing a branch change the selected stirrup's model directly, rebuild the
 * list through the same handler and publish a model-change event. Selecting or zooming a branch
 * publishes the branch and stirrup selection together with a request for other tables to clear
 * theirs.
 */
using System;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using PrideLor.Utility;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVan.UI.Events.Internal;
using ZalraVan.UI.Events.Managers;
using ZalraVan.UI.ViewModels.Shared;
using ZalraVanProperties.Model.Abstract.FreeStirrups;
using ZalraVanProperties.Model.Extensions;
using XEP_Prism.Extension;
using XEP_Prism.Interfaces;
using XEP_Prism.ViewModelHelp;

namespace ZalraVan.UI.ViewModels.ReinforcementProperties.FreeStirrups
{
	public class OBVOLOR_FreeStirrupShapeViewModel : XEP_CollectionViewModel<XEP_BranchInStirrupViewModel, IXEP_StirrupBranch>
	{
		/// <summary>
		/// Stirrup whose branches are listed; it is null until a selection event arrives and again
		/// after UpdateViewModelCollection, and while null, create, delete and zoom do nothing.
		/// </summary>
		private IXEP_FreeStirrupProperties m_selectedStirrup;

		private readonly IXEP_SelectionChangeInternalEventManager m_selectionChangeEventManager;

		private readonly ZalraVanPropertiesModelChangeInternalEvent m_pubModelChanged;

		private readonly XEP_ConSecPropFreeStirrupBranchSelectionChangeInternalEvent m_pubBranchChanged;
		private readonly XEP_ConSecPropFreeStirrupSelectionChangeInternalEvent       m_subStirrupChanged;

		public OBVOLOR_FreeStirrupShapeViewModel(IXEP_ViewModelNeeds needs, IXEP_Resolver<XEP_BranchInStirrupViewModel> resViewModel,
			IXEP_EventResolver<ZalraVanPropertiesModelChangeInternalEvent> resModelChanged, IXEP_EventResolver<XEP_ConSecPropFreeStirrupSelectionChangeInternalEvent> resStirrupChanged,
			IXEP_EventResolver<XEP_ConSecPropFreeStirrupBranchSelectionChangeInternalEvent> resBranchChanged, IXEP_SelectionChangeInternalEventManager selectionChangeEventManager) :
			base("ZalraVan.UI_shearReinfFreeStirrupShapeViewRegionName", OBVOLOR_ExceptionConstant.AplicationStartException, resViewModel, needs.AplicationInfo, needs.DialogService)
		{
			// A failure while resolving events or loading is stored in the application properties
			// under the startup-exception key and shown, so the object is still built.
			try
			{
				AddOperationNames4Modification(XEP_ModelNamesExtensions.CalculateSdf);
				m_pubBranchChanged = resBranchChanged.Resolve();
				m_selectionChangeEventManager = selectionChangeEventManager;

				m_subStirrupChanged = resStirrupChanged.Resolve();

				m_pubModelChanged = resModelChanged.Resolve();

				ReloadCollection();
				// From here on, every stirrup selection event replaces the listed branches.
				m_subStirrupChanged.Subscribe4Action(Update4StirrupSelectionChanged, m_aplicationInfo);
				m_selectionChangeEventManager.ClearSelectionInTables.Subscribe4Action(SubClearSelection, m_aplicationInfo);
			}
			catch (Exception e)
			{
				Application.Current.Properties[OBVOLOR_ExceptionConstant.AplicationStartException] = e;
				m_dialogService.ShowException(e);
			}
		}

		/// <summary>
		/// Delete needs a selected stirrup and at least two branches, so the last branch of a
		/// stirrup can't be removed from this list.
		/// </summary>
		protected override bool CanDeleteItemExecute(XEP_BranchInStirrupViewModel branchViewModel) { return base.CanDeleteItemExecute(branchViewModel) && m_items.Count > 1 && m_selectedStirrup != null; }

		protected override void DeleteItemExecute(XEP_BranchInStirrupViewModel branchViewModel)
		{
			if (branchViewModel == null || m_selectedStirrup == null)
			{
				return;
			}

			// Branches is copied, filtered by ID and assigned back, so every branch sharing the
			// deleted branch's ID is removed and the stirrup receives the new list through its
			// setter.
			var stirrups = m_selectedStirrup.Branches.ToList();
			stirrups.RemoveAll(item => item.ID == branchViewModel.Model.ID);
			m_selectedStirrup.Branches = stirrups;

			// The list is rebuilt through the selection handler, so all row view models are new
			// and nothing is selected afterwards.
			Update4StirrupSelectionChanged(new XEP_ConSecPropFreeStirrupSelectionChangeInternalEventPayload {Model = m_selectedStirrup});

			m_pubModelChanged.Publish(new ZalraVanPropertiesModelChangeInternalEventPayload {WriteEmd = true, Redraw = true});
		}

		protected override void CreateItemExecute()
		{
			if (m_selectedStirrup == null || m_selectedStirrup.Branches.Count == 0 || m_actualNewItem == null)
			{
				return;
			}

			// The new branch copies the last branch and takes an ID one past that branch's ID, so
			// branches with IDs 1, 2, 5 give 6; only its detailing flag comes from the new-item
			// template.
			var newBranch = m_selectedStirrup.Branches.Last().Clone() as IXEP_StirrupBranch;
			newBranch.PrepareNameID(m_selectedStirrup.Branches.Last().ID + 1);
			newBranch.IsDetailing = m_actualNewItem.IsDetailing;
			m_selectedStirrup.Branches.Add(newBranch);

			Update4StirrupSelectionChanged(new XEP_ConSecPropFreeStirrupSelectionChangeInternalEventPayload {Model = m_selectedStirrup});

			m_pubModelChanged.Publish(new ZalraVanPropertiesModelChangeInternalEventPayload {WriteEmd = true, Redraw = true});
		}

		protected override void ZoomItemExecute(XEP_BranchInStirrupViewModel item)
		{
			if (m_selectedStirrup == null || item == null)
			{
				return;
			}

			// Other tables are asked to clear their selection, naming this view and the stirrup
			// list, before the branch is published as selected.
			m_selectionChangeEventManager.PublishClearSelectionInTables(m_viewName, "ZalraVan.UI_shearReinfFreeStirrupsViewRegionName");
			m_selectionChangeEventManager.PublishStirrupSelection(m_viewName, item.Model.ID, m_selectedStirrup);
		}

		private void SubClearSelection(XEP_ConSecPropClearSelectionInTablesInternalEventPayload payload)
		{
			// A clear request that lists this view among the views to keep is ignored; otherwise
			// the row selection is dropped without publishing anything.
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
				// Selecting a row publishes the branch model, then the stirrup selection with the
				// branch ID, then the table clear; a null selection publishes nothing.
				m_pubBranchChanged.Publish(new XEP_ConSecPropFreeStirrupBranchSelectionChangeInternalEventPayload {Model = m_selectedItem.Model});
				m_selectionChangeEventManager.PublishStirrupSelection(m_viewName, m_selectedItem.Model.ID, m_selectedStirrup);
				m_selectionChangeEventManager.PublishClearSelectionInTables(m_viewName, "ZalraVan.UI_shearReinfFreeStirrupsViewRegionName");
			}
		}

		public override void UpdateViewModelCollection()
		{
			// Resets to an empty list with no stirrup; branches show again only when the next
			// stirrup selection event arrives.
			m_items.Clear();
			m_selectedItem = null;
			m_selectedStirrup = null;
			RaisePropertyChangedBase();
		}

		private void Update4StirrupSelectionChanged(XEP_ConSecPropFreeStirrupSelectionChangeInternalEventPayload payload)
		{
			m_items.Clear();
			m_selectedStirrup = payload.Model;
			// A null model leaves the list empty.
			if (m_selectedStirrup != null)
			{
				foreach (var item in m_selectedStirrup.Branches)
				{
					var vm = m_resViewModel.Resolve();
					// Diameter is set before PrepareData, as each branch takes the stirrup-wide
					// diameter from StirrupData.
					vm.Diameter = m_selectedStirrup.StirrupData.StirrupsDiameter;
					vm.PrepareData(item, DataChangeCallBack);
					m_items.Add(vm);
				}
			}

			m_selectedItem = null;
			RaisePropertyChangedBase();
		}

		private void DataChangeCallBack(IXEP_StirrupBranch model)
		{
			if (model == null)
			{
				return;
			}

			// Edits are written without redraw, position recalculation or reloading all views, so
			// the list and its row view models stay in place.
			m_pubModelChanged.Publish(new ZalraVanPropertiesModelChangeInternalEventPayload
			{
				WriteEmd            = true,
				Redraw              = false,
				RecalculatePositions = false,
				ReloadAllViews      = false
			});

			m_selectionChangeEventManager.PublishClearSelectionInTables(m_viewName, "ZalraVan.UI_shearReinfFreeStirrupsViewRegionName");
			m_selectionChangeEventManager.PublishStirrupSelection(m_viewName, model.ID, m_selectedStirrup);
		}
	}
}
