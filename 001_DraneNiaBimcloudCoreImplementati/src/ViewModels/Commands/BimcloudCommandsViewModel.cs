/*
 * Exposes import, export and close commands for a command bar and works out their visibility and
 * enabled state from the application query plus a local busy flag. Import and export only raise
 * application events for other subscribers to handle. Close clears the model info in the store and
 * raises a view-state event. The constructor subscribes to progress events, which update the busy
 * flag, and to store-changed events; both handlers re-raise every property notification so bound
 * buttons read their state again.
 */
using MvvmCross.Commands;
using DraneNia.Bimcloud.Core.Contracts.Store;
using DraneNia.Bimcloud.Core.Contracts.Models;
using DraneNia.Bimcloud.Core.Implementation.Application;
using DraneNia.Bimcloud.Core.Implementation.Events;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Implementation.CallBacks;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using System.Threading.Tasks;

namespace DraneNia.Bimcloud.Core.Implementation.ViewModels.Commands
{
	public sealed class BimcloudCommandsViewModel : MvvmCrossViewModelSubscriptions, IMvvmCrossEmbeddedViewModel<BimcloudCommandsViewModel>
	{
		private readonly IBimcloudApplicationContextService contextService;
		private readonly IBimcloudApplicationQuery query;
		private readonly IBimcloudApplicationStoreModifier modifier;
		/// <summary>
		/// Updated only by progress events; while it is true every IsXxxEnabled property returns
		/// false, even for a visible command.
		/// </summary>
		private bool isAppBusy;

		public BimcloudCommandsViewModel(IApplicationEventHandlers eventHandlers,
			IBimcloudApplicationQuery query,
			IBimcloudApplicationContextService contextService,
			IBimcloudApplicationStoreModifier modifier) : base(eventHandlers)
		{
			this.query = query;
			this.contextService = contextService;
			this.modifier = modifier;

			BusyContent = "Busy";
			AddSubscriptions(this.eventHandlers.AddApplicationEventChangeHandler(AppBusy, typeof(ApplicationProgressEventPayload)));
			AddSubscriptions(this.eventHandlers.AddApplicationAsyncEventChangeHandler(StoreChangedAsync, typeof(ApplicationStoreChangedEventPayload)));
		}

		/// <summary>
		/// Each read builds a new command whose CanExecute is always true, so enablement comes only
		/// from the separate IsXxxEnabled properties.
		/// </summary>
		public IMvxCommand ImportCommand
		{
			get { return new MvxCommand(ImportCommand_Execute, () => true); }
		}

		private void ImportCommand_Execute()
		{
			eventHandlers.CallApplicationEventAsync(new BimcloudImportFromBimcloudPayload());
		}

		public IMvxCommand ExportCommand
		{
			get { return new MvxCommand(ExportCommand_Execute, () => true); }
		}

		private void ExportCommand_Execute()
		{
			eventHandlers.CallApplicationEventAsync(new BimcloudExportToBimcloudPayload());
		}

		public IMvxCommand CloseCommand
		{
			get { return new MvxCommand(CloseCommand_Execute, () => true); }
		}

		private void CloseCommand_Execute()
		{
			// The store's model info is cleared before the view-state event is raised, so handlers
			// of that event already see the cleared store.
			modifier.ClearModelInfo();
			eventHandlers.CallApplicationEvent(new BimcloudApplicationViewStatePayload
			{
				ApplicationViewState = Kernel.Common.Models.App.ApplicationViewState.TortetraModelExport,
				IsCancelClick = true
			});
		}

		public bool IsCloseCommandVisible
		{
			get { return query.IsParentProcessRun; }
		}

		public bool IsCloseCommandEnabled
		{
			get
			{ return IsCloseCommandVisible && !isAppBusy; }
		}

		public bool IsExportCommandVisible
		{
			get { return query.IsParentProcessRun && query.IsExport; }
		}

		public bool IsExportCommandEnabled
		{
			// ValidateUploadFileName returns null for a valid name and an error text otherwise, so
			// any error text disables export.
			get { return IsExportCommandVisible && query.ValidateUploadFileName() == null && !isAppBusy; }
		}

		public bool IsImportCommandVisible
		{
			get
			{
				// Example: inside the host with IsExport true, import is hidden even with a file
				// selected; otherwise it is shown only when a file is selected.
				if (query.IsParentProcessRun && query.IsExport)
				{
					// is exporting -> no import allowed
					return false;
				}
				return query.IsFileSelected;
			}
		}

		public bool IsImportCommandEnabled
		{
			get { return IsImportCommandVisible && !isAppBusy; }
		}

		private void AppBusy(ApplicationPayload payload)
		{
			var oInputValues = payload.GetPayload<ApplicationProgressEventPayload>();
			this.isAppBusy = oInputValues.IsBusy;
			this.RaiseAllPropertiesChanged();
		}

		/// <summary>
		/// The payload is ignored; any store change refreshes all bindings.
		/// </summary>
		private async Task StoreChangedAsync(ApplicationPayload payload)
		{
			await RaiseAllPropertiesChanged();
		}
	}
}
