/*
 * Embedded options panel for the export: it shows the zero-D, one-D, load-case and combination
 * groups owned by an internal helper. It maps checkbox toggles onto the ExportSetting held by the
 * core model service. A changed setting is written to JSON, and then the core model service is
 * asked to signal an export change. On core-model-changed events, the helper reloads from the new
 * model when the change succeeded, and all bindings are refreshed. Status texts are computed on
 * each read from the model state and the application settings.
 */
using System;
using System.Threading.Tasks;
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.BimExchange.Core.Implementation.CoreModel;
using DraneNia.BimExchange.Core.Models.Events;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Implementation.CallBacks;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
	public class BimExchangeExportOptionsViewModel : MvvmCrossViewModelBaseEmbedded, IMvvmCrossEmbeddedViewModel<BimExchangeExportOptionsViewModel>, IDisposable
	{
		private readonly ICoreModelService coreModelService;
		private readonly IBimExchangeApplicationContextService appContextService;
		private readonly BimExchangeExportOptionsInternalViewModel internalHelp;
		/// <summary>
		/// Kept so that Dispose can unregister the core-model-changed handler.
		/// </summary>
		private readonly ApplicationCallBackToken coreModelChangedEventToken;

		public BimExchangeExportOptionsViewModel(ICoreModelService coreModelService,
			IBimExchangeApplicationContextService appContextService, IMvvmCrossEmbeddedViewModel<BimExchangeExportOptionsInternalViewModel> internalHelp)
		{
			this.internalHelp = GarveNor.CodeContracts.Guard.IsNotNull(internalHelp as BimExchangeExportOptionsInternalViewModel, nameof(internalHelp));
			this.appContextService = appContextService;
			this.coreModelService = coreModelService;
			this.coreModelChangedEventToken = this.appContextService.EventHandlers.AddApplicationEventChangeHandler(CoreModelChangedHandler,
				typeof(CoreModelChangedEventPayLoad));

			// The helper gets a callback that prepares the load-case and combination selection
			// again, saves the settings and refreshes the bindings. The sub groups use it to
			// report their changes.
			this.internalHelp.PreparePartialViewModels(PrepareExportedLoadElementsSelectionFromViewModel);

			// The helper is filled now only if a valid model already exists; otherwise it waits
			// for a successful core-model-changed event.
			if (this.coreModelService.IsActualExportModelOk())
			{
				this.internalHelp.Reload(this.coreModelService.ActualExportModel?.Model);
			}
		}

		public BimExchangeExportSettingZeroDViewModel ZeroDResults => this.internalHelp.ZeroDResults;
		public BimExchangeExportSettingOneDViewModel OneDResults => this.internalHelp.OneDResults;
		public BimExchangeExportOptionsOneGroupViewModel<ModelExchanger.AnalysisDataModel.Loads.StructuralLoadCase, 
			LoadExportStatus> LoadCases => this.internalHelp.LoadCases;
		public BimExchangeExportOptionsOneGroupViewModel<ModelExchanger.AnalysisDataModel.Loads.StructuralLoadCombination, 
			LoadExportStatus> Combinations => this.internalHelp.Combinations;
		public BimPlusExportAdmModelInfo ExportModelBusyInfo => this.coreModelService.GetExportModelBusyInfo();
		
		/// <summary>
		/// Needs both calculated results in the settings and an OK actual export model; if either
		/// is missing, the results part is unavailable.
		/// </summary>
		public bool AreResultsAvailable => this.appContextService.Setting.AreResultsAvailable() && this.coreModelService.IsActualExportModelOk();
		public bool AreNotResultsAvailable => !AreResultsAvailable;
		public bool CanAnyResultBeExported => this.coreModelService.CanResultsBeExported();
		public string ResultSelectionInfo => SelectionInfoWorker();
		public string ResultErrorInfo => ErrorInfoWorker();

		public void Dispose()
		{
			this.Dispose(true);
		}

		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.appContextService?.EventHandlers?.DoUnregisterCallBack(this.coreModelChangedEventToken);
			}
		}

		/// <summary>
		/// The handler is unregistered first, and then each sub view model exposed through the
		/// helper is destroyed.
		/// </summary>
		public override void ViewDestroy(bool viewFinishing = true)
		{
			this.Dispose();
			this.ZeroDResults?.ViewDestroy(true);
			this.OneDResults?.ViewDestroy(true);
			this.LoadCases?.ViewDestroy(true);
			this.Combinations?.ViewDestroy(true);
		}

		/// <summary>
		/// Warns only when results are included, available and yet none can be exported; every
		/// other case returns an empty string.
		/// </summary>
		private string SelectionInfoWorker()
		{
			if (!this.CanIncludeResultsWhenUploading)
			{
				return string.Empty;
			}
			if (AreResultsAvailable && !CanAnyResultBeExported)
			{
				return "Result export, but no valid selection !";
			}
			return string.Empty;
		}

		/// <summary>
		/// The checks run in priority order: a pending model hides the other messages, then a
		/// failed model, then missing results. Example: a pending model with no calculation reports
		/// only "pending".
		/// </summary>
		private string ErrorInfoWorker()
		{
			if (this.coreModelService.IsActualExportModelPending())
			{
				return "Analytical data model is pending";
			}
			if (!this.coreModelService.IsActualExportModelOk())
			{
				return "Analytical data model export error see 'Model info TAB'";
			}
			if (!this.appContextService.Setting.AreResultsAvailable())
			{
				return "Results are not available(no calculation done)";
			}
			return string.Empty;
		}
		private void CoreModelChangedHandler(ApplicationPayload payLoad)
		{
			// A payload of another type gives null here, which skips the reload but still
			// refreshes the bindings.
			var message = payLoad?.GetPayload<CoreModelChangedEventPayLoad>();

			// Only a successful change reloads the helper; an error or pending status keeps the
			// lists from the last good model.
			if (message?.ActualModel?.Status == AdmChangeStatus.ModelChangedSuccess)
			{
				this.internalHelp.Reload(message?.ActualModel?.Model);
			}

			this.RaiseAllPropertiesChanged();
		}

		#region setting

		/// <summary>
		/// Read from the service on every access, so changes go straight into the service's setting
		/// object.
		/// </summary>
		private ExportSetting ExportSetting => this.coreModelService.ExportSetting;

		public bool CanIncludeLoadsWhenUploading
		{
			// Unlike the result toggles, this one saves without preparing the load-case and
			// combination groups again.
			get => ExportSetting.CanExportLoad;
			set
			{
				ExportSetting.CanExportLoad = value;
				SaveExportSettingToJson();
				this.RaiseAllPropertiesChanged();
			}
		}

		public bool CanIncludeResultsWhenUploading
		{
			get => ExportSetting.Results.CanExportResults;
			set
			{
				ExportSetting.Results.CanExportResults = value;
				// The load-case and combination groups are prepared again before saving, so the
				// saved setting includes their new state.
				PrepareExportedLoadElementsSelection();
				this.RaiseAllPropertiesChanged();
			}
		}

		public bool CanExportFirstLastSectionWhenUploading
		{
			get => ExportSetting.Results.OneD.CanExportFirstLastSection;

			set
			{
				ExportSetting.Results.OneD.CanExportFirstLastSection = value;
				PrepareExportedLoadElementsSelection();
				this.RaiseAllPropertiesChanged();
			}
		}

		#endregion

		private void PrepareExportedLoadElementsSelection()
		{
			this.internalHelp.PrepareLoadCase();
			this.internalHelp.PrepareCombination();
			SaveExportSettingToJson();
		}

		private void SaveExportSettingToJson()
		{
			// Written first and signalled second, so that listeners reacting to the change see the
			// setting that has already been saved.
			this.appContextService.Setting.WriteJsonTortetraExchangeExportSetting(ExportSetting);
			// export Model is not changed , but result and resultSelectionInfo must be changed
			this.coreModelService.InvokeCoreModelExportChanged();
		}

		/// <summary>
		/// Wraps the preparation as a Task so that it matches the callback shape the helper
		/// expects.
		/// </summary>
		private Task PrepareExportedLoadElementsSelectionFromViewModel()
		{
			this.PrepareExportedLoadElementsSelection();
			return this.RaiseAllPropertiesChanged();
		}
	}
}
