/*
 * Shows the rows of a check results table, keeping one XEP_CheckViewModel for each entry of
 * m_manager.ResultsChecks.Items, in the same order. The constructor subscribes to update, reload,
 * SDF-calculation-ended, combination-change and show-summary events and then calls Reload. Reload
 * clears the rows and, unless the application is still pre-starting, rebuilds them through
 * UpdateViewModel. Each row gets two callbacks: one writes its selection back to the template
 * settings and the section check file, and the other also publishes clear-results and
 * start-recalculation events. Selecting a calculated row publishes a change-check-for-combinations
 * event and requests the SDF result for that check and combination.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Unity;
using Unity.Resolution;
using XEP_CheckManager.Events;
using XEP_CheckManager.Model.Interfaces;
using XEP_CheckManager.ResTrans;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Info;
using PrideLor.Services;
using JalteRex.EmdDirectory.Interface;
using XEP_Prism.Extension;
using XEP_Prism.Infrastructure;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Events.AutoRefresh;
using XEP_SectionCheckInterfaces.Events.Sdf;
using XEP_SectionCheckInterfaces.Input;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Input;
using XEP_SectionCheckInterfaces.Service;
using XEP_SectionCheckServices.Events;

namespace XEP_CheckManager.ViewModels
{
	public class XEP_CheckTableViewModel : XEP_BaseTableViewModel, IDisposable
	{
		public const string c_cpEmdDir = "emdDir";
		public const string c_cpSdfSet = "sdfSet";
		public const string c_cpRequestService = "requestService";
		public const string c_cpManager = "manager";

		public XEP_CheckTableViewModel(
			IXEP_LastResultsService lastResultsService,
			IXEP_SdfResultRequestService requestService,
			IXEP_AplicationInfo appInfo,
			IXEP_SDFCalcCheckSettings sdfSet,
			IMelveLor input,
			IXEP_DialogService diaSer,
			IXEP_EmdDirectory emdDir,
			IXEP_CheckResultManager manager,
			IXEP_EventResolver<XEP_ChekManagerInternalEventChangeCombi> resCombiChange,
			IXEP_EventResolver<XEP_CheckManagerEventUpdateViews> resUpdate,
			IXEP_EventResolver<XEP_CheckManagerEventReloadViews> resReload,
			IXEP_EventResolver<XEP_CheckManagerEventChangeCheck4Combinations> resChangeCheck,
			IXEP_EventResolver<XEP_EndSdfCalculationEvent> resSdfCalcEnded,
			IXEP_EventResolver<XEP_CheckManagerInternalEventShowSummary> resShowSummary,
			IXEP_EventResolver<XEP_DoClearResults> clearResultsRes,
			IXEP_EventResolver<XEP_StartRecalculationEvent> startRecalculationRes,
			IXEP_Resolver<XEP_CheckViewModel> itemRes)
			: base(appInfo, sdfSet, diaSer, resUpdate, resReload, resChangeCheck, resSdfCalcEnded, manager)
		{
			// Construction errors are not rethrown: the exception is stored under
			// AplicationStartException in the application properties and shown in a dialog, so the
			// object can be left partly set up.
			try
			{
				m_lastResultsService = lastResultsService;
				m_emdDir = emdDir;
				m_itemRes = itemRes;
				m_requestService = requestService;

				m_isAllSelected = null;
				m_input = input;
				m_subCombiChange = resCombiChange.Resolve();
				m_checks = new ObservableCollection<XEP_CheckViewModel>();
				m_selectedItem = null;
				m_subShowSummary = resShowSummary.Resolve();
				m_pubClearResults = clearResultsRes.Resolve();
				m_pubStartRecalculation = startRecalculationRes.Resolve();

				m_subUpdateToken = m_subUpdate.Subscribe4Action(UpdateViewModel, m_aplicationInfo);
				m_subReloadToken = m_subReload.Subscribe4Action(Reload, m_aplicationInfo);
				m_subSdfCalculationEndedToken = m_subSdfCalculationEnded.Subscribe4Action<XEP_EndSdfCalculationEventPayload>(SubscribeSdfCalcEnded, m_aplicationInfo);
				m_subCombiChangeToken = m_subCombiChange.Subscribe4Action<XEP_ChekManagerInternalEventChangeCombiPayload>(SubcribeCombiChanged, m_aplicationInfo);
				m_subShowSummaryToken = m_subShowSummary.Subscribe4Action<XEP_CheckManagerInternalEventShowSummaryPayload>(SubcribeShowSummary, m_aplicationInfo);
				// Reload runs only after every subscription is in place, so the first table is
				// built with all handlers attached.
				Reload();
			}
			catch (Exception e)
			{
				Application.Current.Properties["AplicationStartException"] = e;
				m_dialogService.ShowException(e);
			}
		}
		/// <summary>
		/// Only the two subscriptions whose tokens this class holds are released here, before
		/// DisposeBase runs.
		/// </summary>
		public void Dispose()
		{
			m_subCombiChange.Unsubscribe(m_subCombiChangeToken);
			m_subShowSummary.Unsubscribe(m_subShowSummaryToken);
			DisposeBase();
		}

		public Func<int> SelectedRowsCallBack { get; set; }


		public const string c_pnChecks = "Checks";
		public const string c_pnSelectedItem = "SelectedItem";
		public const string c_pnExtremeCheckValue = "ExtremeCheckValue";
		public const string c_pnIsCalculated = "IsCalculated";
		public const string c_pnIsAllSelected = "IsAllSelected";
		readonly ObservableCollection<XEP_CheckViewModel> m_checks;
		XEP_CheckViewModel m_selectedItem;
		public ObservableCollection<XEP_CheckViewModel> Checks
		{
			get { return m_checks; }
		}
		
		/// <summary>
		/// Read from the manager on every get, so the value changes only when listeners are told
		/// through RaisePropertyChanged.
		/// </summary>
		public double ExtremeCheckValue
		{
			get { return m_manager.MaxCheckValue(); }
		}
		public bool IsCalculated
		{
			get
			{
				// With no extreme result the table counts as not calculated.
				var item = m_manager.ResultsChecks.Extreme();
				if (item != null)
				{
					return item.IsCalculated;
				}
				else
				{
					return false;
				}
			}
		}

		readonly IMelveLor m_input;
		bool? m_isAllSelected;
		readonly IXEP_SdfResultRequestService m_requestService;
		readonly IXEP_Resolver<XEP_CheckViewModel> m_itemRes;
		readonly IXEP_EmdDirectory m_emdDir;
		readonly IXEP_LastResultsService m_lastResultsService;
		public bool? IsAllSelected
		{
			get { return m_isAllSelected; }
			// Example: rows selected [true, false] give null; setting null then yields true and
			// selects every enabled row.
			set
			{
				if (value == null)
				{
					// A null from the tri-state checkbox flips the current value. If the current
					// value is already null, every enabled row is selected.
					m_isAllSelected = m_isAllSelected == null ? true : !m_isAllSelected.Value;
				}
				else
				{
					m_isAllSelected = (bool)value;
				}

				// Disabled rows keep their own selection, so IsAllSelected may not match them.
				foreach (var item in m_checks)
				{
					if (item.IsEnabled)
					{
						// SetSelected runs only the plain data callback, so clear and recalculate
						// events go out once, after the loop, and not once per row.
						item.SetSelected(m_isAllSelected.Value);
					}
				}
				PublishEvents();
			}
		}
		
		public XEP_CheckViewModel SelectedItem
		{
			get { return m_selectedItem; }
			set 
			{
				// Changes are detected by reference. SubscribeSelectedItemChanged is passed to
				// SetMember as excludeRaiseProperty, and that is how a new selection publishes the
				// change-check event and requests a result.
				SetMember(value, ref m_selectedItem, ReferenceEquals(m_selectedItem, value),
					excludeRaiseProperty: SubscribeSelectedItemChanged, PropertyNames: c_pnSelectedItem);
			}
		}

		readonly XEP_ChekManagerInternalEventChangeCombi m_subCombiChange;
		readonly SubscriptionToken m_subCombiChangeToken;
		readonly XEP_CheckManagerInternalEventShowSummary m_subShowSummary;
		readonly SubscriptionToken m_subShowSummaryToken;
		readonly XEP_DoClearResults m_pubClearResults;
		readonly XEP_StartRecalculationEvent m_pubStartRecalculation;
		void Reload()
		{
			m_checks.Clear();
			// During application pre-start the table stays empty.
			if (!m_emdDir.IsApplicationPreStart)
			{
				UpdateViewModel(new XEP_CheckManagerEventUpdateViewsPayLoad { ClearSelectedItem = true });
			}
		}
		void UpdateViewModel(XEP_CheckManagerEventUpdateViewsPayLoad payLoad)
		{
			XEP_Exceptions.CheckNull<ArgumentException>(payLoad);

			// Each template must have a matching check info; differing counts throw
			// InvalidOperationException with CHECK_TABLE_ERR_SIZE.
			XEP_Exceptions.CheckBool<InvalidOperationException>(
				Language.CHECK_TABLE_ERR_SIZE,
				m_setting.GetTemplatesCount() != m_setting.GetAllChecksInfoCount());


			// Existing rows are reused only when their count equals the result count. Otherwise
			// the table is rebuilt from scratch.
			if(m_checks.Count != m_manager.ResultsChecks.Items.Count)
			{
				m_checks.Clear();				
			}
			if (payLoad.ClearSelectedItem)
			{
				// The field is set directly, not through SelectedItem, so clearing does not
				// publish events or request results.
				m_selectedItem = null;
				RaisePropertyChanged(c_pnSelectedItem);
			}
			var extreme = m_manager.ResultsChecks.Extreme();
			// An empty result set has no extreme and throws here, before any row is built.
			XEP_Exceptions.CheckNull<ArgumentException>(extreme);

			if (m_checks.IsEmpty())
			{
				m_isAllSelected = null;
				foreach (var check in m_manager.ResultsChecks.Items)
				{
					var templ = m_setting.GetTemplate(check.ClcID);
					var viewModel = Create(check, templ, extreme.CheckValue);
					// The row is added after this call, so Count == 0 marks the first row.
					AllSelectedHelper(m_checks.Count == 0, viewModel);
					m_checks.Add(viewModel);
				}
				RaisePropertyChanged(c_pnChecks);
			}
			else
			{
				XEP_Exceptions.CheckBool<InvalidOperationException>(
					"",
					m_manager.ResultsChecks.Items.Count != m_checks.Count);

				// Rows are matched to results by index, so results must keep their order between
				// updates.
				for (int i = 0; i < m_manager.ResultsChecks.Items.Count; i++)
				{
					var check = m_manager.ResultsChecks.Items[i];
					var viewModel = m_checks[i];
					viewModel.Update(check, m_setting.GetTemplate(check.ClcID), extreme.CheckValue);
					// The first row reseeds IsAllSelected and any later row that differs sets it
					// to null.
					AllSelectedHelper(i == 0, viewModel);
				}
			}

			RaisePropertyChanged(c_pnExtremeCheckValue);
			RaisePropertyChanged(c_pnIsCalculated);
			RaisePropertyChanged(c_pnIsAllSelected);
		}
		void SubcribeShowSummary(XEP_CheckManagerInternalEventShowSummaryPayload payload)
		{
			// Clears the selection without going through SelectedItem, so no request is made.
			m_selectedItem = null;
			RaisePropertyChanged(c_pnSelectedItem);
		}
		void SubcribeCombiChanged(XEP_ChekManagerInternalEventChangeCombiPayload payload)
		{
			var itemExtreme = m_manager.ResultsChecks.Extreme();
			if (itemExtreme == null || !itemExtreme.IsCalculated)
			{
			}
			else
			{
				// Only runs once the extreme is calculated. First throws InvalidOperationException
				// if no row has the payload's ClcID, and the direct field write avoids a new
				// result request.
				m_selectedItem = m_checks.Where(item => item.Model.ClcID == payload.ClcID).First();
				RaisePropertyChanged(c_pnSelectedItem);
			}
		}
		void SubscribeSdfCalcEnded(XEP_EndSdfCalculationEventPayload payload)
		{
			// After a calculation the row of the extreme check is selected. If it has no check
			// value, the first enabled, selected, calculated row with a value is used instead,
			// when one exists.
			var extreme = m_manager.ResultsChecks.Extreme();
			if (extreme == null || !extreme.IsCalculated)
			{
			}
			else
			{
				m_selectedItem = m_checks.Where(item => item.CheckName == extreme.CheckName).First();
				if (m_selectedItem.IsNoCheckValueCheck)
				{
					var selectedItem = m_checks.Where(item => !item.IsNoCheckValueCheck && item.IsCalculated && item.IsEnabled && item.IsSelected).FirstOrDefault();
					if (!ReferenceEquals(selectedItem, null))
					{
						m_selectedItem = selectedItem;
					}
				}

				RaisePropertyChanged(c_pnSelectedItem);
				RaisePropertyChanged(c_pnExtremeCheckValue);
				RaisePropertyChanged(c_pnIsCalculated);
				// A cancelled calculation still updates the selection but does not request
				// results.
				if (!payload.CancledCalc)
					m_requestService.CreateRequest(m_selectedItem.Model.ClcID, m_selectedItem.Model.CombiID);
			}
		}

		void SubscribeSelectedItemChanged()
		{
			try
			{
				// Requests are made only for calculated rows that are either selected or
				// no-check-value checks.
				if (m_selectedItem == null
					|| !m_selectedItem.IsCalculated
					|| !(m_selectedItem.IsSelected || m_selectedItem.IsNoCheckValueCheck))
				{
					return;
				}
				var payload = new XEP_CheckManagerEventChangeCheck4CombinationsPayLoad()
				{
					ClcID = m_selectedItem.Model.ClcID,
				};
				int combiID = m_selectedItem.Model.CombiID;
				// A no-check-value check with a stored last result uses the combination and owner
				// ClcID from that result, both in the published payload and in the request.
				if (m_selectedItem.IsNoCheckValueCheck
					&& m_lastResultsService.IsLastResult())
				{
					payload.UseCombiID = true;
					payload.CombiID = m_lastResultsService.LastResults.ResID.Context.CombiID;
					payload.ClcID4Owner = m_lastResultsService.LastResults.ResID.Context.ClcID;
					combiID = payload.CombiID;
				}
				m_pubSubChangeCheck4Combi.Publish(payload);
				m_requestService.CreateRequest(m_selectedItem.Model.ClcID, combiID);
			}
			catch (Exception e)
			{
				// Errors are shown as text and not rethrown.
				m_dialogService.ShowException(e.ToString());
			}
		}

		/// <summary>
		/// Sets m_isAllSelected from the first row, then sets it to null at the first later row
		/// that differs. Example: [true, true, false] gives true, true, null, and null stays until
		/// the next first row.
		/// </summary>
		void AllSelectedHelper(bool is1st, XEP_CheckViewModel viewModel)
		{
			if (is1st)
			{
				m_isAllSelected = viewModel.IsSelected;
			}
			else
			{
				if (m_isAllSelected.HasValue && m_isAllSelected != viewModel.IsSelected)
				{
					m_isAllSelected = null;
				}
			}
		}

		XEP_CheckViewModel Create(IXEP_OneCheckResult check, IXEP_SdfTemplateSetting template, double extremeCheckValue)
		{
			XEP_CheckViewModel.XEP_DataChangeCallBackDelegate dataChangeCallBack = 
				new XEP_CheckViewModel.XEP_DataChangeCallBackDelegate(DataChangeCallBack);
			XEP_CheckViewModel.XEP_DataChangeCallBackWithEventsDelegate dataChangeCallBackWithEvents =
				new XEP_CheckViewModel.XEP_DataChangeCallBackWithEventsDelegate(
					(XEP_CheckViewModel viewModel, IXEP_SdfTemplateSetting modelTemplate) =>
					{
						DataChangeCallBack(viewModel, modelTemplate);
						PublishEvents();
					});
			// The override names match XEP_CheckViewModel's constructor parameters; diaSer is left
			// to the resolver.
			return m_itemRes.Resolve(
				new ParameterOverride("model", check),
				new ParameterOverride("modelTemplate", template),
				new ParameterOverride("dataChangeCallBack", dataChangeCallBack),
				new ParameterOverride("dataChangeCallBackWithEvents", dataChangeCallBackWithEvents),
				new ParameterOverride("extremeCheckValue", extremeCheckValue));
		}
		void DataChangeCallBack(XEP_CheckViewModel viewModel, IXEP_SdfTemplateSetting modelTemplate)
		{
			// Example: a selected, enabled no-check-value template gets Calculated = false.
			modelTemplate.Calculated = viewModel.IsSelected && modelTemplate.Enabled && !(modelTemplate.NoCheckValueCheck);
			m_setting.PrepareSelectedAndNoCheckValueChecks();

			// The template's file name without extension is the key in the section check file, and
			// that file is saved on every call.
			string templName = Tortetra.Win32.IO.Path.GetFileNameWithoutExtension(modelTemplate.TemplateName);
			m_emdDir.SectionCheckFile.SetSelectedByName(templName, viewModel.IsSelected);
			m_emdDir.SectionCheckFile.SaveFile(m_input.EmdInputSetting.BeamPath);
		}
		void PublishEvents()
		{
			// Results are always cleared, but recalculation starts only if at least one row is
			// selected.
			m_pubClearResults.Publish(new XEP_DoClearResultsPayload());
			if (Checks.Any(item => item.IsSelected))
			{
				m_pubStartRecalculation.Publish(new XEP_StartRecalculationEventPayLoad() { Recalculate = true, IsModelChanged = true });
			}
		}
	}
}
