/*
 * Tracks the export of analysis results after the model export: once the view is initialized it
 * starts writing results if the core model service allows it. It listens for result-progress and
 * core-model-changed application events. Progress payloads become a two-bar chart through a
 * callback the view sets. Depending on the model state, it then either offers to hide the
 * application or moves on to the BimPlus export view. The operationFinished flag is set only by
 * the core-model handler and gates back navigation, the bar values and the close button. Dispose,
 * reached from both Unregister and ViewDestroy, drops both event registrations and the embedded
 * export model view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Export;
using MvvmCross.Commands;
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.BimExchange.Core.Implementation.Authentication;
using DraneNia.BimExchange.Core.Implementation.CoreModel;
using DraneNia.BimExchange.Core.Models.Events;
using DraneNia.BimExchange.Core.Models.ViewModel;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels
{
	// do not rename - the class name is used as view id
	public class BimExchangeResultExportViewModel : MvvmCrossViewModelBaseParamNavigateBack<BimExchangeResultExportViewModelContext>
	{
		/// <summary>
		/// Stays false until a core-model-changed event finds the actual export model no longer
		/// pending. Until then, back navigation is blocked and bar values come from the progress
		/// payload.
		/// </summary>
		private bool operationFinished = false;
		private readonly IBimExchangeApplicationContextService appContextService;
		private readonly ICoreModelService coreModelService;
		private readonly IBimExchangeAuthenticationService authenticationService;
		private readonly ApplicationCallBackToken resultProgressEventToken;
		private readonly ApplicationCallBackToken coreModelChangedToken;

		public BimExchangeResultExportViewModel(IMvvmCrossEmbeddedViewModel<BimPlusSelectionInfoViewModel> selectionInfoViewModel, 
			ICoreModelService coreModelService,
			IBimExchangeApplicationContextService appContextService, 
			IMvvmCrossEmbeddedViewModel<BimExchangeExportModelViewModel> exportModelViewModel,
			IBimExchangeAuthenticationService authenticationService)
		{
			// The cast to the concrete type turns any other implementation into null before the
			// guard sees it.
			this.BimPlusSelectionInfo = GarveNor.CodeContracts.Guard.IsNotNull(selectionInfoViewModel 
				as BimPlusSelectionInfoViewModel, nameof(selectionInfoViewModel));
			this.appContextService = GarveNor.CodeContracts.Guard.IsNotNull(appContextService, nameof(appContextService));
			this.authenticationService = GarveNor.CodeContracts.Guard.IsNotNull(authenticationService, nameof(authenticationService));

			// Both tokens are kept only so that Dispose can unregister these handlers. Without
			// that, the application would keep calling into a destroyed view model.
			this.resultProgressEventToken = this.appContextService.EventHandlers
				.AddApplicationEventChangeHandler(ResultProgressEventChangeHandler, typeof(ResultProgressEventPayload));
			
			// The lambda ignores the event payload; the handler reads the state from
			// coreModelService instead.
			this.coreModelChangedToken = this.appContextService.EventHandlers
				.AddApplicationEventChangeHandler(actualModel => CoreModelChangedHandlerAsync(), typeof(CoreModelChangedEventPayLoad));
			this.coreModelService = GarveNor.CodeContracts.Guard.IsNotNull(coreModelService, nameof(coreModelService));

			// Back navigation becomes possible only after a core-model-changed event has set
			// operationFinished.
			this.CanNavigateBackExecute = () => operationFinished;
		

			// There is no guard here, so a mismatched implementation leaves this null; Dispose
			// copes with that through the null-conditional call.
			this.ExportModelViewModel = (exportModelViewModel as BimExchangeExportModelViewModel);
		}

		public BimPlusSelectionInfoViewModel BimPlusSelectionInfo { get; private set; }
		public BimExchangeExportModelViewModel ExportModelViewModel { get; }

		public override async Task Initialize()
		{
			await base.Initialize();
			// Bindings are refreshed before the export starts, so the view shows its current state
			// first.
			await RaiseAllPropertiesChanged();
			// send result to BimPlus after it is displayed at the view
			if (ExportResultsCommand.CanExecute())
			{
				ExportResultsCommand.Execute();
			}
		}

		public override void Unregister()
		{
			this.Dispose();
		}

		public void Dispose()
		{
			this.Dispose(true);
		}

		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.appContextService?.EventHandlers?.DoUnregisterCallBack(this.resultProgressEventToken);
				this.appContextService?.EventHandlers?.DoUnregisterCallBack(this.coreModelChangedToken);
				this.ExportModelViewModel?.Dispose();
			}
		}

		public override void ViewDestroy(bool viewFinishing = true)
		{
			this.Dispose();
		}

		public bool IsExportNotDone => !IsExportDoneShowPreparingBimExport;
		public bool IsExportDoneShowPreparingBimExport { get; private set; } = false;

		/// <summary>
		/// A new command is built on every read. It hides the application and is enabled only when
		/// not busy and the close button is visible.
		/// </summary>
		public IMvxCommand DoneCommand =>
			new MvxCommand(
				this.appContextService.HideApplication, 
				()=>!isBusy && IsAppCloseVisible);

		/// <summary>
		/// True only when the export is no longer pending and the actual export model is not OK, so
		/// closing is offered instead of moving on.
		/// </summary>
		public bool IsAppCloseVisible => this.operationFinished && !this.coreModelService.IsActualExportModelOk();
		
		/// <summary>
		/// This is an async void event handler, so exceptions after the first await are not
		/// returned to any caller.
		/// </summary>
		private async void CoreModelChangedHandlerAsync()
		{
			this.operationFinished = !this.coreModelService.IsActualExportModelPending();
			await this.RaiseAllPropertiesChanged();

			if (this.coreModelService.IsActualExportModelOk())
			{
				 // Event handlers are released before navigating, so this instance gets no further
				 // events once the next view is shown.
				 Unregister();

				await this.authenticationService.Navigation
					.Navigate<BimPlusExportViewModel, 
						BimPlusExportViewModelContext>(parameter?.ExportContext);
			}
		}

		private void ResultProgressEventChangeHandler(object payload)
		{
				// A payload of another type reaches the view callback as null, and PrepareData
				// then treats both percentages as 0.
				DataChangedWpfAction?.Invoke(payload as ResultProgressEventPayload);
				this.RaiseAllPropertiesChanged();
		}

		public Action<ResultProgressEventPayload> DataChangedWpfAction { get; set; }

		/// <summary>
		/// Example: a payload with CalculatedPercentage 42.6 gives the bars Calculated 42.6 and
		/// NotCalculated from the payload, the label "43%" and done false. At 99.995 the difference
		/// from 100 is under 0.01, so done becomes true.
		/// </summary>
		public IList<BimExchangeResultExportBarSerie> PrepareData(ResultProgressEventPayload payload)
		{
			var series = new List<BimExchangeResultExportBarSerie>();

			var calculatedPercentage = GetCalculatedPercentage(payload);

			series.Add(new BimExchangeResultExportBarSerie(){Name = "Calculated", Value = calculatedPercentage});
			series.Add(new BimExchangeResultExportBarSerie(){Name = "NotCalculated", Value = GetNotCalculatedPercentage(payload)});
			// Math.Round uses round-half-to-even by default, so 42.5 shows as "42%" and 43.5 as
			// "44%".
			this.FinishPercentage = $"{(Math.Round(series.First().Value,0))}%";

			this.IsExportDoneShowPreparingBimExport = Math.Abs(calculatedPercentage - 100) < 0.01;
			
			this.RaiseAllPropertiesChanged();
			return series;
		}

		private double GetCalculatedPercentage(ResultProgressEventPayload payload)
		{
			// Once the operation has finished, the payload is ignored, so the label reads "100%"
			// and the done flag turns true.
			if (operationFinished)
			{
				return 100;
			}

			return payload?.Progress?.CalculatedPercentage ?? 0;
		}

		private double GetNotCalculatedPercentage(ResultProgressEventPayload payload)
		{
			if (operationFinished)
			{
				return 100;
			}

			return payload?.Progress?.NotCalculatedPercentage ?? 0;
		}


		/// <summary>
		/// Gives the chart the function that reads each bar's height.
		/// </summary>
		public Func<BimExchangeResultExportBarSerie, double> GetValueSelector()
		{
			return data => data.Value;
		}

		/// <summary>
		/// Shown until the first progress payload reaches PrepareData.
		/// </summary>
		private string finishPercentage = "0.0%";

		public string FinishPercentage
		{
			get => finishPercentage;
			set
			{
				finishPercentage = value;
				RaiseAllPropertiesChanged();
			}
		}
		#region Command
		/// <summary>
		/// Built again on every read; Initialize runs it only when CanResultsBeExported allows it.
		/// </summary>
		private IMvxCommand ExportResultsCommand =>
			new MvxCommand(
				ExportResultsCommand_Execute, ExportResultsCommand_CanExecute);

		private void ExportResultsCommand_Execute()
		{
			// The model result export is disconnected before the application context writes the
			// results.
			this.coreModelService.DisconnectModelResultExport();
			this.appContextService.WriteExportResults();
		}

		private bool ExportResultsCommand_CanExecute()
		{
			return  this.coreModelService.CanResultsBeExported();
		}

		#endregion
	}
}
