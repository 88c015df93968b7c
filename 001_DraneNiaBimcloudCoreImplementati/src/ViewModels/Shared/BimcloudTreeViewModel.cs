/*
 * Backs the Bimcloud folder tree: it exposes the store's selected item and details derived from
 * it, writes selection changes back through the modifier, and passes folder-content requests
 * straight to the web communicator. Every store-changed event re-raises all properties, so the
 * bindings follow selection changes made anywhere in the store.
 */
namespace DraneNia.Bimcloud.Core.Implementation.ViewModels.Shared
{
	using System.Threading.Tasks;
	using DraneNia.Bimcloud.Core.Contracts.BimcloudWeb;
	using DraneNia.Bimcloud.Core.Contracts.Models;
	using DraneNia.Bimcloud.Core.Contracts.Store;
	using DraneNia.Bimcloud.Business.Models.Manager;
	using DraneNia.Kernel.Common.Contracts.Application;
	using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
	using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
	using DraneNia.Kernel.Common.Models.App;

	public sealed class BimcloudTreeViewModel: MvvmCrossViewModelSubscriptions, IMvvmCrossEmbeddedViewModel<BimcloudTreeViewModel>
	{
		private readonly IBimcloudWebCommunicator communicator;
		private readonly IBimcloudApplicationQuery query;
		private readonly IBimcloudApplicationStoreModifier modifier;

		public BimcloudTreeViewModel(IApplicationEventHandlers eventHandlers, IBimcloudWebCommunicator communicator,
			IBimcloudApplicationQuery query, IBimcloudApplicationStoreModifier modifier) : base(eventHandlers)
		{
			this.communicator = communicator;
			this.query = query;
			this.modifier = modifier;
			this.AddSubscriptions(this.eventHandlers.AddApplicationAsyncEventChangeHandler(async (arg) =>
				await this.StoreChangedAsync(arg).ConfigureAwait(false),
				typeof(ApplicationStoreChangedEventPayload)));
		}

		private async Task StoreChangedAsync(ApplicationPayload payload)
		{
			await RaiseAllPropertiesChanged();
		}

		/// <summary>
		/// Passes straight through to the communicator without touching the store, so loading a
		/// folder's content does not change the selection.
		/// </summary>
		public async Task<BimcloudFolderContent> GetFolderContentAsync(string folderId)
		{
			var res = await this.communicator.GetFolderContentAsync(folderId).ConfigureAwait(false);
			return res;
		}

		public BimcloudTreeItemViewModel SelectedBimcloudItem
		{
			get
			{
				return this.query.SelectedBimcloudItem;
			}
			set
			{
				// The selection lives in the store, not in a local field; the getter reads it back
				// through the query, so the value shown is whatever the store holds.
				this.modifier.SelectedBimcloudItem = value;
				RaiseAllPropertiesChanged();
			}
		}
		
        public string NameSelected
        {
            get
            {
                // NameSelected and FileSizeSelected both read through the selected item directly,
                // so an item must be selected whenever they are bound.
                return SelectedBimcloudItem.Name;

            }
        }

        public bool IsFolderSelected
        {
            get { return this.query.IsFolderSelected; }

        }

        public bool IsFileSelected
        {
            get { return this.query.IsFileSelected; }
        }

        public string FileSizeSelected
        {
            get { return SelectedBimcloudItem.FileData.FileSize; }
        }

        public bool IsUploadVisible
        {
            get
            {
                // Upload is hidden for a parent-process run that is not an export, the same case
                // in which the import view lets the user pick a revision; otherwise it shows when
                // a file or folder is selected.
                if (this.query.IsParentProcessRun && this.query.IsExport == false) return false;

                return this.IsFileSelected || this.IsFolderSelected;
            }
        }
    }
}
