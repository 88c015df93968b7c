/*
 * Drives the SAF export and BIMcloud upload screen. It has two modes. Inside the host process, the
 * upload command starts the host's SAF export, and the export-finished event converts the output
 * file and then uploads it. Outside the host, the user picks a file and it is uploaded at once.
 * All shared state is read through the query and written through the modifier, and store-changed
 * events refresh the bindings. Upload-name validation from the query drives IDataErrorInfo, the
 * upload button and the export event handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using DraneNia.Bimcloud.Business.Models.Manager;
using DraneNia.Bimcloud.Core.Contracts.BimcloudWeb;
using DraneNia.Bimcloud.Core.Contracts.Store;
using DraneNia.Bimcloud.Core.Contracts.Models;
using DraneNia.Bimcloud.Core.Implementation.Application;
using DraneNia.Bimcloud.Core.Implementation.Events;
using DraneNia.Bimcloud.Core.Implementation.Files;
using DraneNia.Kernel.ApplicationShared.Implementation.Events;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Implementation.CallBacks;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Saf;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using ApplicationUserAlertEventPayload = DraneNia.Kernel.Common.Models.App.ApplicationUserAlertEventPayload;

namespace DraneNia.Bimcloud.Core.Implementation.ViewModels.Export
{
	public sealed class BimcloudExportViewModel : MvvmCrossViewModelSubscriptions, IMvvmCrossEmbeddedViewModel<BimcloudExportViewModel>, IDataErrorInfo
	{
		private readonly IBimcloudWebCommunicator communicator;
		private readonly IBimcloudFileReaderWriter fileReaderWriter;
		private readonly IBimcloudApplicationQuery query;
		private readonly IBimcloudApplicationStoreModifier modifier;
		private readonly IBimcloudApplicationContextService contextService;
		/// <summary>
		/// Set true by the export-finished handler and never reset in this class, so after the
		/// first host export a click can upload the existing file.
		/// </summary>
		private bool isExportFinished;
		private string admTortetraExportState;

		private readonly ISafVersionService safVersionService;
		private bool isDevelopmentMode;
		/// <summary>
		/// Starts at Validating, which counts as OK for the messages; replaced by the status of
		/// each output-file conversion.
		/// </summary>
		private AdmChangeStatus excelState = AdmChangeStatus.Validating;
		private IList<SafVersionViewModel> safVersions = new List<SafVersionViewModel>();

		public BimcloudExportViewModel(IApplicationEventHandlers eventHandlers,
			IBimcloudApplicationQuery query,
			IBimcloudApplicationStoreModifier modifier,
			IBimcloudApplicationContextService contextService,
			IBimcloudFileReaderWriter fileReaderWriter,
			IBimcloudWebCommunicator communicator,
			IIocAdapter<ISafVersionService> safVersionServiceAdapter)
			: base(eventHandlers)
		{
			this.query = query;
			this.modifier = modifier;
			this.contextService = contextService;
			this.fileReaderWriter = fileReaderWriter;
			this.communicator = communicator;
			this.admTortetraExportState = query.IsParentProcessRun ? "Export not done" : "Open file for upload";

			AddSubscriptions(this.eventHandlers.AddApplicationEventChangeHandler(TortetraModelExportFinished, typeof(TortetraModelExportFinishedPayload)));
			AddSubscriptions(this.eventHandlers.AddApplicationAsyncEventChangeHandler(StoreChangedAsync, typeof(ApplicationStoreChangedEventPayload)));
			AddSubscriptions(this.eventHandlers.AddApplicationAsyncEventChangeHandler(ExportAsync, typeof(BimcloudExportToBimcloudPayload)));

			// The service must be resolved before PrepareData, because PrepareData reads the
			// supported versions from it.
			safVersionService = safVersionServiceAdapter.GetServiceProxy();
			PrepareData();
		}

		private void PrepareData()
		{
			SafVersions = safVersionService.GetSupportedVersions().Select(item => new SafVersionViewModel(item)).ToList();

			// Writes the last supported version to the store through the setter. Last throws if
			// the service returns no versions.
			SafVersionSelected = SafVersions.Last();
		}

		/// <summary>
		/// Called with the destination path and id after a successful folder upload so the tree can
		/// reload that folder; may be left unset.
		/// </summary>
		public Action<string, string> UpdateFolderCallBack { private get; set; }

		public async Task<BimcloudFolderContent> GetRootContentAsync()
		{
			var result = await this.communicator.GetRootContentAsync().ConfigureAwait(false);
			return result;
		}

		public bool IsUploadFileVisible
		{
			get { return !query.IsParentProcessRun; }
		}

		public bool IsUploadFileNameEnabled
		{
			get { return query.IsFolderSelected; }
		}

		public string UploadFileName
		{
			get { return query.UploadFileName; }
			set
			{
				modifier.UploadFileName = value;
				RaiseAllPropertiesChanged();
			}
		}

		public string AdmTortetraExportState
		{
			get { return this.admTortetraExportState; }

			private set
			{
				this.admTortetraExportState = value;
				RaiseAllPropertiesChanged();
			}
		}

		public bool IsExportOkMsgVisible
		{
			get { return !IsExportErrorMsgVisible; }
		}

		public bool IsExportErrorMsgVisible
		{
			get
			{
				// Validating and Ok both count as OK, so the OK message also shows before any
				// export result exists.
				return this.excelState == AdmChangeStatus.Invalid || this.excelState == AdmChangeStatus.Failure;
			}
		}

		public bool IsInfoEnabled
		{
			get { return this.isExportFinished && query.IsParentProcessRun;}
		}

		public bool IsUploadCommandEnabled
		{
			get
			{
				return Error == null;
			}
		}

		public bool IsDevelopmentMode
		{
			get { return isDevelopmentMode; }
			set
			{
				isDevelopmentMode = value;
				RaisePropertyChanged("IsDevelopmentMode");
				// The field is replaced directly instead of through SafVersions, so the three
				// notifications are raised one by one.
				safVersions = !isDevelopmentMode ? CreateSafVersionViewModels(safVersionService.GetSupportedVersions()) : CreateSafVersionViewModels(safVersionService.GetAllVersions());
				RaisePropertyChanged("SafVersions");
				// Resets the stored version to an entry of the new list, so the Single lookup in
				// SafVersionSelected keeps finding exactly one match.
				modifier.SafVersion = SafVersions.Last().BusinessModel;
				RaisePropertyChanged("SafVersionSelected");
			}
		}

		private IList<SafVersionViewModel> CreateSafVersionViewModels(IReadOnlyList<Version> versions)
		{
			return versions.Select(item => new SafVersionViewModel(item)).ToList();
		}

		public IMvxCommand InfoCommand
		{
			get { return new MvxCommand(InfoCommand_Execute, () => IsInfoEnabled); }
		}

		public IMvxCommand InfoClipboardCommand
		{
			get { return new MvxCommand(InfoClipboard_Execute, () => IsInfoEnabled); }
		}

		public IMvxAsyncCommand UploadCommand
		{
			get { return CreateCommandWithIsBusyReThrowAsync(UploadCommand_ExecuteAsync, () => IsUploadCommandEnabled); }
		}

		private async Task UploadCommand_ExecuteAsync()
		{
			// Inside the host the first click starts the host export, and the upload follows from
			// the export-finished event. A later click uploads the existing file, or exports again
			// if the last export failed. Outside the host the user picks a file and it is uploaded
			// straight away.
			if (query.IsParentProcessRun)
			{
				// Example: a first click inside the host has isExportFinished false, so it starts
				// the export. After a finished export with Ok conversion, a click uploads straight
				// away.
				if (!isExportFinished || !query.IsExchangeOk || excelState != AdmChangeStatus.Ok)
				{
					ExportCommand_Execute();
				}
				else
				{
					await ExportToBimCloudAsync().ConfigureAwait(false);
				}
			}
			else
			{
				ReadFileCommand_Execute();
				await ExportToBimCloudAsync().ConfigureAwait(false);
			}
		}

		private async Task ExportToBimCloudAsync()
		{
			eventHandlers.CallApplicationEvent(new ApplicationProgressEventPayload() { Action = "Uploading to BIMcloud... ", IsBusy = true });
			// A selected BIMcloud file is overwritten; otherwise a new file is created in the
			// selected folder.
			if (query.IsFileSelected)
			{
				await UploadToFile_ExecuteAsync().ConfigureAwait(false);
			}
			else
			{
				await UploadToFolderFileCommand_ExecuteAsync().ConfigureAwait(false);
			}
			eventHandlers.CallApplicationEvent(new ApplicationProgressEventPayload() { Action = "Uploading to BIMcloud FINISHED", IsBusy = false });

			await RaiseAllPropertiesChanged();
		}
		
		private void ReadFileCommand_Execute()
		{
			// The file is stored first and then read back through the query to derive the upload
			// name and the state text.
			modifier.SafFileInfo = contextService.GetUserFileForExport();
			modifier.UploadFileName = Path.GetFileNameWithoutExtension(query.SafFileInfo.Name);
			AdmTortetraExportState = "SAF file: " + query.SafFileInfo.Name;
		}

		private void ExportCommand_Execute()
		{
			// A new GUID-named .xlsx path in the working directory is stored as the SAF file
			// before the host export is requested.
			modifier.SafFileInfo = new FileInfo(Path.Combine(query.WorkingDirectory, Guid.NewGuid() + ".xlsx"));
			eventHandlers.CallApplicationEvent(new ApplicationProgressEventPayload(){Action = "SAF is being exported ...", IsBusy = true});
			contextService.UserCallSafExport();
			RaiseAllPropertiesChanged();
		}

		private async Task ExportAsync(ApplicationPayload arg)
		{
			// A non-null Error means the upload name is invalid, so the export event is ignored.
			if (this.Error != null)
			{
				return;
			}

			// Runs the same path as a click on the upload button, including its busy handling.
			await this.UploadCommand.ExecuteAsync();
		}

		private void TortetraModelExportFinished(ApplicationPayload payload)
		{
			try
			{
				// Set before the checks, so a failed export still counts as finished. The next
				// upload command exports again unless the export succeeded.
				this.isExportFinished = true;

				// Busy is shown while the output file is read; the finally block clears it on
				// every path, including the early returns.
				eventHandlers.CallApplicationEvent(new ApplicationProgressEventPayload() { Action = "Export finished reading output file...", IsBusy = true });

				if (!query.IsExchangeOk)
				{
					eventHandlers.CallApplicationEvent(new ApplicationProgressEventPayload() { Action = "Export from Tortetra failed !", IsBusy = false });
					this.AdmTortetraExportState = "Export from Tortetra failed see errors !";
					return;
				}

				// The host output is read from a fixed file name in the working directory. It
				// becomes the stored SAF file only if conversion returns Ok.
				var tortetraSafFile = new FileInfo(Path.Combine(query.WorkingDirectory,"Tortetra_exported_SAF.xlsx"));
				var result = this.fileReaderWriter.CreateSafFromOutputModelFile(tortetraSafFile);
				excelState = result.Status;
				// Any status other than Ok stops here. Invalid and Failure also switch the view
				// to the error message.
				if (excelState != AdmChangeStatus.Ok)
				{
					// If the result carries no exception, the null-conditional chain yields null
					// and the text ends after the colon.
					this.AdmTortetraExportState = "Export to SAF failed: " + result?.Exception?.Message;
					return;
				}

				modifier.SafFileInfo = tortetraSafFile;
				this.AdmTortetraExportState = "Export from Tortetra is OK !";
				// Wait blocks this synchronous handler until the upload completes, so the finally
				// block runs only after the upload.
				ExportToBimCloudAsync().Wait();
			}
			finally
			{
				eventHandlers.CallApplicationEvent(new ApplicationProgressEventPayload { Action = nameof(ExportToBimCloudAsync), IsBusy = false });
				RaiseAllPropertiesChanged();
			}
		}

		private void InfoClipboard_Execute()
		{
			this.eventHandlers.CallApplicationEvent(new ApplicationClipboardEventPayload
			{
				Content = "Tortetra model export information" + Environment.NewLine + GetContent()
			});
		}

		private void InfoCommand_Execute()
		{
			this.eventHandlers.CallApplicationEvent(new ApplicationUserAlertEventPayload
			{
				Header = "Tortetra model export information",
				Content = GetContent()
			});
		}

		private string GetContent()
		{
			// Concatenates four labelled sections and skips blank ones, so with no info at all the
			// content is an empty string.
			return PrepareInfo(this.query.TortetraModelExportInfo.Message, "State") +
			       PrepareInfo(this.query.TortetraModelExportInfo.ModelInfo, "Model info") +
			       PrepareInfo(this.query.TortetraModelExportInfo.ExchangeInformation, "Export info") +
			       PrepareInfo(this.query.TortetraModelExportInfo.Excluded, "Excluded items");
		}

		private string PrepareInfo(string stateInfo, string label)
		{
			if (string.IsNullOrWhiteSpace(stateInfo))
			{
				return string.Empty;
			}
			// Example: PrepareInfo("ok", "State") returns "State:", a newline, " ok " and another
			// newline.
			return label + ": " + Environment.NewLine + " " + stateInfo + " " + Environment.NewLine;
		}
		
		private async Task UploadToFile_ExecuteAsync()
		{
			var result = await communicator.UploadFileCommandAsync(query.SafFileInfo);
			FinishUpload(result);
		}

		private async Task UploadToFolderFileCommand_ExecuteAsync()
		{
			// The folder upload names the new file UploadFileName plus ".xlsx"; for example
			// "Model" becomes "Model.xlsx".
			var result = await communicator.UploadToFolderCommandAsync(query.SafFileInfo, query.UploadFileName + ".xlsx");
			if (result.IsValid)
			{
				// refresh treeview folder
				UpdateFolderCallBack?.Invoke(result.Destination.Path, result.Id);
			}
			FinishUpload(result);
		}

		private void FinishUpload(BimcloudFileUploadResult result)
		{
			if (result.IsValid)
			{
				// refresh properties
				new TaskFactory().StartNew(() =>
				{
					// Refresh the property view
					var selected = query.SelectedBimcloudItem;
					modifier.SelectedBimcloudItem = new BimcloudTreeItemViewModel();
					System.Threading.Thread.Sleep(250);
					modifier.SelectedBimcloudItem = selected;
				});
			}
		}

		private async Task StoreChangedAsync(ApplicationPayload payload)
		{
			var changes = payload.GetPayload<ApplicationStoreChangedEventPayload>();
			// This handler writes UploadFileName itself when a file is selected. Returning on that
			// property stops the handler from acting on the change it caused.
			if (changes.ProName == nameof(IBimcloudApplicationQuery.UploadFileName))
			{
				return;
			}
			if (query.IsFileSelected)
			{
				// Uses the selected file's name without its extension, for example "Plan.xlsx"
				// becomes "Plan".
				UploadFileName = Path.GetFileNameWithoutExtension(query.SelectedBimcloudItem.Name);
			}
			await RaiseAllPropertiesChanged();
		}

		public string ErrorMsg => Error ?? "";

		/// <summary>
		/// Null means the upload name is valid; IsUploadCommandEnabled and ExportAsync both depend
		/// on this.
		/// </summary>
		public string Error => query.ValidateUploadFileName();

		public string this[string columnName]
		{
			get
			{
				// Only UploadFileName is validated; every other column reports no error.
				if (columnName == nameof(UploadFileName))
				{
					return query.ValidateUploadFileName();
				}
				return null;
			}
		}

		public IList<SafVersionViewModel> SafVersions
		{
			get { return safVersions; }
			private set
			{
				safVersions = value;
				RaiseAllPropertiesChanged();
			}
		}

		public SafVersionViewModel SafVersionSelected
		{
			get
			{
				// Single throws if the stored version is missing from the current list or appears
				// twice, so the stored version must always come from this list.
				return safVersions.Single(item => item.BusinessModel == query.SafVersion);
			}
			set
			{
				modifier.SafVersion = value.BusinessModel;
				RaiseAllPropertiesChanged();
			}
		}
	}

	/// <summary>
	/// Wraps a Version for display; UserVersion is its ToString text, so Version(1, 2) shows as
	/// "1.2".
	/// </summary>
	public class SafVersionViewModel
	 {
		 public string UserVersion { get; }

		 public Version BusinessModel { get; }

		 public SafVersionViewModel(Version businessModel)
		 {
			 BusinessModel = Guard.IsNotNull(businessModel, nameof(businessModel));
			 UserVersion = BusinessModel.ToString();
		 }
	 }
}
