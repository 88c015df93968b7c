/*
 * Lists the free stirrups of the active layout and lets the user add, delete and select them.
 * UpdateViewModelCollection walks the layout's FreeStirrupsManager, a dictionary of groups each
 * holding a dictionary of stirrups, wraps every stirrup in a view model, sorts them by ID and sets
 * which buttons are shown; it also runs on every reload-all-views event. Selecting a stirrup
 * publishes the stirrup selection event that the branch list subscribes to, plus table selection
 * events. Create builds one branch per cross-section shape from an inset outline, delete removes
 * the stirrup, and both then publish a full model change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using PrideLor.Utility;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVan.UI.Events.Internal;
using ZalraVan.UI.Events.Managers;
using ZalraVan.UI.ViewModels.Shared;
using ZalraVanProperties.Model.Abstract.FreeStirrups;
using ZalraVanProperties.Model.Concrete.Recognizer.Helpers;
using ZalraVanProperties.Model.Extensions;
using JalteRex.EmdDirectory.Interface;
using XEP_GeometryUtils;
using XEP_GeometryUtils.Infrastructure;
using XEP_GeometryUtils.Interfaces;
using XEP_Prism.Extension;
using XEP_Prism.Interfaces;
using XEP_Prism.ViewModelHelp;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVan.UI.ViewModels.ReinforcementProperties.FreeStirrups
{
	public class OBVOLOR_FreeStirrupsViewModel : XEP_CollectionViewModel<OBVOLOR_FreeStirrupViewModel, IXEP_FreeStirrupProperties>
	{
		private readonly ZalraVanPropertiesModelChangeInternalEvent m_pubModelChanged;

		private readonly XEP_ConSecPropFreeStirrupSelectionChangeInternalEvent m_pubStirrupChanged;

		private readonly IXEP_EmdDirectory m_emdDir;

		private readonly IXEP_ViewModelNeeds m_needs;

		private readonly IXEP_EventResolver<ZalraVanPropertiesModelChangeInternalEvent> m_resModelChange;

		private readonly IXEP_SelectionChangeInternalEventManager m_selectionChangeEventManager;

		/// <summary>
		/// Shows the create button only when the layout has no free stirrups; recomputed on every
		/// collection update.
		/// </summary>
		private bool m_isCreateNewStirrupVisible;

		/// <summary>
		/// Shows the delete button only for a layout whose shear data is of the free-layout type.
		/// </summary>
		private bool m_isDeleteStirrupVisible;

		private readonly IXEP_Resolver<IXEP_StirrupBranch> m_resBranch;

		private readonly IXEP_ShapeGenerator m_shapeGenerator;

		public OBVOLOR_FreeStirrupsViewModel(IXEP_ViewModelNeeds needs, IXEP_ShapeGenerator shapeGenerator,
			IXEP_EmdDirectory emdDir, IXEP_Resolver<IXEP_StirrupBranch> resBranch,
			IXEP_Resolver<OBVOLOR_FreeStirrupViewModel> resViewModel,
			IXEP_SelectionChangeInternalEventManager selectionChangeEventManager,
			IXEP_EventResolver<XEP_ConSecPropFreeStirrupSelectionChangeInternalEvent> resStirrupChanged,
			IXEP_EventResolver<ZalraVanPropertiesModelChangeInternalEvent> resEvent) :
			base("ZalraVan.UI_shearReinfFreeStirrupsViewRegionName", OBVOLOR_ExceptionConstant.AplicationStartException, resViewModel, needs.AplicationInfo,
				needs.DialogService)
		{
			try
			{
				AddOperationNames4Modification(XEP_ModelNamesExtensions.CalculateSdf);
				m_shapeGenerator        = shapeGenerator;
				m_emdDir                = emdDir;
				m_resBranch             = resBranch;
				m_pubStirrupChanged     = resStirrupChanged.Resolve();
				m_selectionChangeEventManager = selectionChangeEventManager;
				m_needs                       = needs;
				m_resModelChange              = resEvent;
				m_pubModelChanged             = m_resModelChange.Resolve();

				m_isCreateNewStirrupVisible = false;
				m_isDeleteStirrupVisible = false;
				ReloadCollection();

				m_needs.EventReloadAllViews.Subscribe4Action(UpdateViewModelCollection, m_aplicationInfo);
				m_selectionChangeEventManager.ClearSelectionInTables.Subscribe4Action(SubClearSelection, m_aplicationInfo);
			}
			catch (Exception e)
			{
				Application.Current.Properties[OBVOLOR_ExceptionConstant.AplicationStartException] = e;
				m_dialogService.ShowException(e);
			}
		}

		/// <summary>
		/// These strings must equal the property names below, or change notifications won't reach
		/// the bindings.
		/// </summary>
		private const string c_pnIsCreateNewStirrupVisible = "IsCreateNewStirrupVisible";

		private const string c_pnIsDeleteStirrupVisible = "IsDeleteStirrupVisible";

		public bool IsCreateNewStirrupVisible => m_isCreateNewStirrupVisible;

		public bool IsDeleteStirrupVisible => m_isDeleteStirrupVisible;

		protected override void DeleteItemExecute(OBVOLOR_FreeStirrupViewModel stirrup)
		{
			// Removes the stirrup from the active layout, passing 0 as first argument as
			// AddStirrup does, then publishes a full model change; the list itself is not touched
			// here.
			m_needs.Manager.LayoutManager.ActiveLayout.FreeStirrupsManager.RemoveStirrup(0, stirrup.Model);

			m_pubModelChanged.PublishDoAll();
		}

		protected override void CreateItemExecute()
		{
			// Material defaults to the member-type setup value and is replaced by the material of
			// the first stirrup in the layout's shear data when that has any.
			var material = GetStirrupsMaterialNameFromMemberData();
			if (m_needs.Manager.LayoutManager.ActiveLayout.ShearData4Layout != null && m_needs.Manager.LayoutManager.ActiveLayout.ShearData4Layout.Stirrups.Items.Count() != 0)
			{
				material = m_needs.Manager.LayoutManager.ActiveLayout.ShearData4Layout.Stirrups.Items.First().Value.Material;
			}

			IList<IXEP_StirrupBranch> branches = new List<IXEP_StirrupBranch>();
			// One branch per shape in the cross-section, each named and numbered by the shape's
			// ID.
			foreach (var item in m_needs.Manager.ShapeManager.Items.Values)
			{
				var stirrupBranch = m_resBranch.Resolve();
				stirrupBranch.PrepareNameID(item.ID);
				IXEP_Polygon2D profile = PrepareStirrupShape(item);
				// A non-empty outline whose last point differs from its first is closed by
				// appending the first point and rebuilding the polygon from the points.
				if (profile.Lines.Count != 0 && profile.Points.First() != profile.Points.Last())
				{
					profile.Points.Add(profile.Points.First());
					profile.CreateFrom(profile.Points);
				}
				stirrupBranch.Polygon = profile; //IXEP_Polygon2D
				branches.Add(stirrupBranch);
			}

			m_needs.Manager.LayoutManager.ActiveLayout.FreeStirrupsManager.AddStirrup(0, material, 1.5707963267948966d, branches);

			m_pubModelChanged.PublishDoAll();
		}

		protected override void ZoomItemExecute(OBVOLOR_FreeStirrupViewModel item)
		{
			if (item == null)
			{
				return;
			}

			m_selectionChangeEventManager.PublishClearSelectionInTables(m_viewName);
			// -1 goes where the branch list passes a real branch ID; the selected item's model is
			// sent, not the zoomed row's, and it may be null.
			m_selectionChangeEventManager.PublishStirrupSelection(m_viewName, -1, m_selectedItem?.Model);
		}

		private void SubClearSelection(XEP_ConSecPropClearSelectionInTablesInternalEventPayload payload)
		{
			if (!payload.NotClearedViews.Contains(m_viewName))
			{
				m_selectedItem = null;
				RaisePropertyChanged(nameof(SelectedItem));
				RaisePropertyChanged(nameof(IsItemSelected));
			}
		}

		protected override void SubscribeSelectedItemChanged()
		{
			// Published even when the selection is null, so the branch list, whose handler
			// rebuilds from the payload model, is emptied on deselection.
			m_pubStirrupChanged.Publish(new XEP_ConSecPropFreeStirrupSelectionChangeInternalEventPayload
			{
				Model = m_selectedItem?.Model
			});

			if (m_selectedItem != null)
			{
				// Unlike zoom, the selection goes out here before the clear request.
				m_selectionChangeEventManager.PublishStirrupSelection(m_viewName, -1, m_selectedItem.Model);
				m_selectionChangeEventManager.PublishClearSelectionInTables(m_viewName);
			}
		}

		public override void UpdateViewModelCollection()
		{
			m_items.Clear();
			m_isCreateNewStirrupVisible = false;
			m_isDeleteStirrupVisible    = false;

			// Without an active layout the list stays empty and both buttons are hidden.
			if (m_needs.Manager.LayoutManager.ActiveLayout == null)
			{
				m_selectedItem = null;
				RaisePropertyChangedBase();
				return;
			}

			IList<OBVOLOR_FreeStirrupViewModel> free_stirrupVM = new List<OBVOLOR_FreeStirrupViewModel>();
			// The casts view FreeStirrupsManager as a dictionary of groups and each group as a
			// dictionary of stirrups; stirrups of all groups are merged into one list.
			foreach (var item in ((IXEP_DictionaryManager<IXEP_FreeStirrupsProperties>) m_needs.Manager.LayoutManager.ActiveLayout.FreeStirrupsManager).Items)
			{
				foreach (var freeStirrupProperty in ((IXEP_DictionaryManager<IXEP_FreeStirrupProperties>) item.Value).Items)
				{
					OBVOLOR_FreeStirrupViewModel fsVM = m_resViewModel.Resolve();
					fsVM.PrepareData(freeStirrupProperty.Value, DataChangeCallBack);
					// Only a free layout allows editing; otherwise spacing and diameter come from
					// the first stirrup of the layout's shear data, when there is one.
					fsVM.CanUserModifyProperties = m_needs.Manager.LayoutManager.ActiveLayout.IsFreeLayoutActive;

					if (!fsVM.CanUserModifyProperties)
					{
						if (m_needs.Manager.LayoutManager.ActiveLayout.ShearData4Layout.Stirrups.Items.Any())
						{
							var stirrup = m_needs.Manager.LayoutManager.ActiveLayout.ShearData4Layout.Stirrups.Items.First().Value;
							fsVM.Spacing  = stirrup.Spacing;
							fsVM.Diameter = stirrup.StirrupsDiameter;
						}
					}

					free_stirrupVM.Add(fsVM);
				}
			}

			// Sorted by stirrup ID across all groups, so ID 3 in one group and IDs 1 and 2 in
			// another list as 1, 2, 3.
			free_stirrupVM = free_stirrupVM.OrderBy(item => item.Model.ID).ToList();
			foreach (var itemVM in free_stirrupVM)
			{
				m_items.Add(itemVM);
			}

			m_selectedItem = null;
			var selectedItem = m_items.FirstOrDefault();
			if (selectedItem != null)
			{
				// The new-item template takes material, detailing, angle and a Clone of the
				// branches of the first listed stirrup.
				m_actualNewItem.ReadData(selectedItem.Material, selectedItem.IsDetailing, selectedItem.Angle, selectedItem.Model.Branches.Clone());
			}

			m_isCreateNewStirrupVisible = m_items.Count == 0;
			if (m_needs.Manager.LayoutManager.ActiveLayout.ShearData4Layout != null)
			{
				m_isDeleteStirrupVisible = m_needs.Manager.LayoutManager.ActiveLayout.ShearData4Layout.LayoutType == ZalraVanProperties.Model.Infrastructure.XEP_eLayoutType.eFreeLayout;
			}

			RaisePropertyChanged(c_pnIsCreateNewStirrupVisible);
			RaisePropertyChanged(c_pnIsDeleteStirrupVisible);
			RaisePropertyChangedBase();
		}

		private void DataChangeCallBack(IXEP_FreeStirrupProperties model)
		{
			if (model == null)
			{
				return;
			}

			// Edits are stored without redraw, then the selection is published again with -1 for
			// the branch and the edited stirrup.
			m_pubModelChanged.Publish(new ZalraVanPropertiesModelChangeInternalEventPayload
			{
				WriteEmd = true,
				Redraw   = false
			});

			m_selectionChangeEventManager.PublishClearSelectionInTables(m_viewName);
			m_selectionChangeEventManager.PublishStirrupSelection(m_viewName, -1, model);
		}

		private IXEP_Polygon2D PrepareStirrupShape(IXEP_Shape shape4Job)
		{
			// All stirrup outlines are inset from the section by 0.02.
			double offSet  = 2d / 100d;

			// For a circular section the first shape in the manager is used, not the given one,
			// and a circle of radius Diameter/2 − 0.02 is built with its PartsCount; diameter 0.5
			// gives radius 0.23.
			if (m_needs.Manager.ShapeManager.CrossSectionType == XEP_eCrossSectionType.eCircle)
			{
				IXEP_ShapeCircle circle = m_needs.Manager.ShapeManager.Items.First().Value as IXEP_ShapeCircle;
				var circlePolygon = XEP_GeometryFactory.CreatePolygon2D();
				circlePolygon.CreateFrom(m_shapeGenerator.CreateCircle(new Point(0, 0), circle.Diameter / 2 - offSet, circle.PartsCount));
				return circlePolygon;
			}

			// Any other section must be an inner shape, or the cast throws; its inner working
			// polygon is offset by −0.02 and closed.
			var    shape   = ((IXEP_ShapeInner) shape4Job).InnerWorkingPolygon;
			var    polygon = XEP_GeometryFactory.CreatePolygon2D();
			polygon.CreateFrom(shape.Points.OffSet(-offSet, 10000d)
				.CloseShape());

			return polygon;
		}

		private string GetStirrupsMaterialNameFromMemberData()
		{
			// Rectangle piles take the column's stirrup material; every other member type uses its
			// own.
			XEP_eMemberType        memberType = XEP_eMemberType.eColumn;
			if (m_needs.Manager.LayoutManager.ActiveLayout.Key.MemberType != XEP_eMemberType.eRectanglePiles)
			{
				memberType = m_needs.Manager.LayoutManager.ActiveLayout.Key.MemberType;
			}

			var stirrupName = XEP_RecognizeHelper.GetMemberTypeEmdString(memberType);

			// The member type's EMD string looks up a material reference in the setup member data,
			// which the material file turns into a name.
			var stirrupMaterialMemberDataRef = m_emdDir.MemberDataFromSetupFile.GetStirrupsMaterialRef(stirrupName);
			var material                     = m_emdDir.MaterialEmdFile.GetMaterialName4MaterialIDOrName(stirrupMaterialMemberDataRef);

			return material;
		}
	}
}
