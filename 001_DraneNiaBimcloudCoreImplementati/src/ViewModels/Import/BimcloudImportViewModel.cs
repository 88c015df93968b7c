/*
 * Lets the user pick a revision of the selected Bimcloud file and download it, either into the
 * model output path when running under a parent process or to a user-chosen location otherwise.
 * Store-change events refresh the bindings, and a change of the selected item also reloads the
 * revision list. An import payload event runs the same download flow as DownloadFileCommand. State
 * is shared through the application store: reads go through the query, writes through the
 * modifier, and the downloaded stream is put into the store before it is checked and saved.
 * Whether revisions can be picked and whether download is shown depend on whether a parent process
 * runs and whether it exports.
 */
namespace DraneNia.Bimcloud.Core.Implementation.ViewModels.Import
{
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Threading.Tasks;
	using MvvmCross.Commands;
	using DraneNia.Bimcloud.Business.Models.Manager;
	using DraneNia.Bimcloud.Core.Contracts.BimcloudWeb;
	using DraneNia.Bimcloud.Core.Contracts.Models;
	using DraneNia.Bimcloud.Core.Contracts.Store;
	using DraneNia.Bimcloud.Core.Implementation.Application;
	using DraneNia.Bimcloud.Core.Implementation.Events;
	using DraneNia.Bimcloud.Core.Implementation.Files;
	using DraneNia.Kernel.Common.Contracts.Application;
	using DraneNia.Kernel.Common.Implementation.CallBacks;
	using DraneNia.Kernel.Common.Models.App;
	using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
	using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;

	public sealed class BimcloudImportViewModel : MvvmCrossViewModelSubscriptions, IMvvmCrossEmbeddedViewModel<BimcloudImportViewModel>
	{
		private readonly IBimcloudApplicationContextService contextService;
		private readonly IBimcloudFileReaderWriter fileReaderWriter;
		private readonly IBimcloudApplicationQuery query;
		private readonly IBimcloudApplicationStoreModifier modifier;
		private readonly IBimcloudWebCommunicator communicator;

		public BimcloudImportViewModel(IApplicationEventHandlers eventHandlers, IBimcloudApplicationQuery query,
			IBimcloudWebCommunicator communicator, IBimcloudFileReaderWriter fileReaderWriter,
			IBimcloudApplicationStoreModifier modifier, IBimcloudApplicationContextService contextService)
			: base(eventHandlers)
		{
			this.query = query;
			this.communicator = communicator;
			this.fileReaderWriter = fileReaderWriter;
			this.modifier = modifier;
			this.contextService = contextService;

			this.AddSubscriptions(this.eventHandlers.AddApplicationAsyncEventChangeHandler(async (arg) =>
				await this.StoreChangedAsync(arg).ConfigureAwait(false),
				typeof(ApplicationStoreChangedEventPayload)));

			// An import payload runs the same download flow as the DownloadFileCommand, with no
			// button click needed.
			this.AddSubscriptions(this.eventHandlers.AddApplicationAsyncEventChangeHandler(async (arg) =>
				await this.ImportAsync(arg).ConfigureAwait(false),
				typeof(BimcloudImportFromBimcloudPayload)));
		}

        public bool AreRevisionsEnabled
        {
            get
            {
                // Revisions are disabled only for a parent-process run in export mode; every other
                // mode keeps them enabled.
                if (this.query.IsParentProcessRun && this.query.IsExport) return false;
                return true;
            }
        }

        public bool IsDownloadVisible
		{
			get
			{
                if (this.query.IsParentProcessRun && this.query.IsExport) return false;

                return this.query.IsFileSelected;
			}
		}

        public bool CanUserSelect
        {
            // Only a parent-process run that is not an export lets the user pick a revision; both
            // the SelectedItem setter and the history reload check this.
            get { return query.IsParentProcessRun && !query.IsExport; }
        }

        private async Task StoreChangedAsync(ApplicationPayload payload)
		{
			var pl = payload.GetPayload<ApplicationStoreChangedEventPayload>();

            // Only a change of the selected item reloads revision history; any other store change
            // just refreshes the bindings.
            if (pl.ProName == "SelectedBimcloudItem")
            {
                await GetBlobHistoryCommandAsync();
            }


			await this.RaiseAllPropertiesChanged();
		}
        private async Task GetBlobHistoryCommandAsync()
        {
            try
            {
                IsBusy = true;
                BusyContent = "Downloading revisions ...";

                bimcloudBlobHistory = await communicator.GetBlobHistoryCommandAsync();

                // The communicator's list is reversed so that its last entry comes first and
                // becomes the default selection, e.g. [r1, r2, r3] becomes [r3, r2, r1] and r3 is
                // selected.
                bimcloudBlobHistory.Revisions = bimcloudBlobHistory.Revisions.Reverse().ToList();

                selectedRevision = bimcloudBlobHistory.Revisions.FirstOrDefault();

                // When selection is not allowed, the default is cleared, so a later download
                // passes an empty revision string.
                if (!CanUserSelect)
                {
                    selectedRevision = null;
                }
            }
            finally
            {
                // The busy state is reset even if the fetch throws; the exception still reaches
                // StoreChangedAsync, which then skips its property refresh.
                IsBusy = false;
                BusyContent = string.Empty;
            }
        }

        /// <summary>
        /// Starts with an empty-named history so the Items binding has an object to read before the
        /// first fetch.
        /// </summary>
        private BimcloudBlobHistory bimcloudBlobHistory = new BimcloudBlobHistory("");

        public IList<BimcloudBlobRevision> Items
        {
            get { return bimcloudBlobHistory.Revisions; }
        }

        private BimcloudBlobRevision selectedRevision;
        public BimcloudBlobRevision SelectedItem
        {
            get { return this.selectedRevision; }
            set
            {
                if (!CanUserSelect) return;

                // Clearing the selection is refused while revisions exist, so null is accepted
                // only when the list is empty.
                if (value == null && bimcloudBlobHistory.Revisions.Any()) return;

                this.selectedRevision = value;
                this.RaiseAllPropertiesChanged();
            }
        }


        private async Task ImportAsync(ApplicationPayload arg)
        {
            await DownloadFileHelpCommand_ExecuteAsync();
        }

        public IMvxAsyncCommand DownloadFileCommand
		{
			get
			{
				return this.CreateCommandWithIsBusyReThrowAsync(
					async () =>
					{
						await this.DownloadFileHelpCommand_ExecuteAsync().ConfigureAwait(false);
					},
					() => true);
			}
		}

		/// <summary>
		/// The start and finish progress events are raised whether or not the download succeeds.
		/// The view-state switch or error alert afterwards runs only for parent-process runs, and
		/// only if the download did not throw.
		/// </summary>
		private async Task DownloadFileHelpCommand_ExecuteAsync()
		{
			try
			{
				this.eventHandlers.CallApplicationEvent(new ApplicationProgressEventPayload { Action = "Downloading from Bimcloud", IsBusy = false });
				if (this.query.IsParentProcessRun)
				{
					await this.DownloadFileCommand_ExecuteAsync().ConfigureAwait(false);
				}
				else
				{
					await this.DownloadFileToUserCommand_ExecuteAsync().ConfigureAwait(false);
				}

			}
			finally
			{
				this.eventHandlers.CallApplicationEvent(new ApplicationProgressEventPayload { Action = "Downloading finished", IsBusy = false });
				await this.RaiseAllPropertiesChanged();
			}
			if (this.query.IsParentProcessRun)
			{
				if (this.query.IsDownloadedFileStreamOk)
				{
					eventHandlers.CallApplicationEvent(new BimcloudApplicationViewStatePayload { ApplicationViewState = ApplicationViewState.Default, IsCancelClick = false });
				}
				else
				{
					// The alert text comes from the message on the stored download result.
					this.eventHandlers.CallApplicationEvent(new ApplicationUserAlertEventPayload { Header = "Downloading ERROR", Content = this.query.DownloadedFileStream.Message + " !" });
				}
			}
		}

		private async Task DownloadFileCommand_ExecuteAsync()
		{
			var item = this.query.SelectedBimcloudItem;

			if (!item.IsFile)
			{
				return;
			}

			// A null selected revision becomes an empty revision string. The result is written
			// through the modifier and then checked back through the query.
			this.modifier.DownloadedFileStream = await this.communicator.DownloadFileCommandAsync(this.selectedRevision?.Revision ?? "");

			if (!this.query.IsDownloadedFileStreamOk)
			{
				// On a failed download the model info is cleared before returning, and the caller
				// then shows the stream's message as an alert.
				this.modifier.ClearModelInfo();
				return;
			}

			// PrepareValidOutput is called before OutModelFullPath is read; that path is then
			// split into a directory and a file name for the save.
			this.modifier.PrepareValidOutput();

			var fullFilePath = new FileInfo(this.query.OutModelFullPath);
            this.fileReaderWriter.SaveStreamAsFile(fullFilePath.DirectoryName, this.query.DownloadedFileStream.Stream, fullFilePath.Name);
		}
		/// <summary>
		/// In the variant for runs without a parent process, a failed download returns with no
		/// alert, because the caller alerts only for parent-process runs. After a good download the
		/// user is asked for a target named after the item; an empty answer or a path without a
		/// file name cancels silently.
		/// </summary>
		private async Task DownloadFileToUserCommand_ExecuteAsync()
		{
            var item = query.SelectedBimcloudItem;

            if (!item.IsFile)
            {
                return;
            }

			this.modifier.DownloadedFileStream = await this.communicator.DownloadFileCommandAsync(this.selectedRevision?.Revision ?? "");

			if (!this.query.IsDownloadedFileStreamOk)
			{
				return;
			}

            var savePath = contextService.AskUserForSaveFilePath(item.Name);

            if (string.IsNullOrWhiteSpace(savePath))
            {
                return;
            }

            var saveFilePath = new FileInfo(savePath);

            if (string.IsNullOrWhiteSpace(saveFilePath.Name))
            {
                return;
            }

            this.fileReaderWriter.SaveStreamAsFile(saveFilePath.DirectoryName, this.query.DownloadedFileStream.Stream, saveFilePath.Name);
        }

	}
}
