/*
 * Holds two export-side services of the SAF exchange tool that share the application's event
 * handlers. The loader passes framework readiness on to the store. On reload it acts only if a
 * SaveFileEventPayload handler is registered. The file saver raises that same event to ask for a
 * save path. It seeds the prompt from the shared record of recent SAF folders and adds the chosen
 * path back to that record.
 */
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Models.App;
using GarveNor.CodeContracts;

namespace DraneNia.SafExchange.Core.Implementation.Application.Export
{
    /// <summary>
    /// Reload of the export screen: the model info is cleared when a save handler is there to write a new file.
    /// </summary>
    internal sealed class SafExchangeExportApplicationLoader : ISafExchangeExportApplicationLoader
    {
        private readonly IApplicationStoreService storeService;
        private readonly IApplicationEventHandlers eventHandlers;

        public SafExchangeExportApplicationLoader(IApplicationStoreService storeService, IApplicationEventHandlers eventHandlers)
        {
            this.storeService = Guard.IsNotNull(storeService, nameof(storeService));
            this.eventHandlers = Guard.IsNotNull(eventHandlers, nameof(eventHandlers));
        }

        public void WriteFrameWorkReady() => storeService.FrameWorkReady();

        /// <summary>
        /// Runs the reload synchronously and then returns an already completed task, so an
        /// exception from ApplicationReload reaches the caller directly rather than through the
        /// Task.
        /// </summary>
        public Task ApplicationReloadAsync()
        {
            ApplicationReload();
            return Task.CompletedTask;
        }

        public void ApplicationReload()
        {
            // Returns before clearing, so when no handler is registered the store keeps its model
            // info.
            if (!eventHandlers.IsEventRegistered(typeof(SaveFileEventPayload))) return;
            storeService.ClearModelInfo();
        }
    }

    /// <summary>
    /// Asks through the save-file event, in the folder of the last SAF files.
    /// </summary>
    internal sealed class SafExchangeExportFileSaver : ISafExchangeExportFileSaver
    {
        private readonly IApplicationEventHandlers eventHandlers;
        private readonly ISafExchangeApplicationSharedDataService sharedDataService;
        private readonly ISafExchangeConstants constants;

        public SafExchangeExportFileSaver(IApplicationEventHandlers eventHandlers, ISafExchangeApplicationSharedDataService sharedDataService, ISafExchangeConstants constants)
        {
            this.eventHandlers = Guard.IsNotNull(eventHandlers, nameof(eventHandlers));
            this.sharedDataService = Guard.IsNotNull(sharedDataService, nameof(sharedDataService));
            this.constants = Guard.IsNotNull(constants, nameof(constants));
        }

        public string SaveSafFile(string fileName)
        {
            // ".xlsx" is appended to the given name, so "model" becomes "model.xlsx". The user's
            // Documents folder is passed as the result to use when the shared data holds no
            // initial directory.
            var results = eventHandlers.CallApplicationEventResult(new SaveFileEventPayload
            {
                FileName = fileName + ".xlsx",
                Filter = constants.SafFileGeneralUser(),
                FilterIndex = 0,
                InitialDirectory = sharedDataService.GetInitialDirectorySafFiles(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments)),
                UserPlaces = sharedDataService.GetUserDirectorySelectionSafFiles(),
            });
            // Several handlers may answer. The first result that is valid and has a non-blank path
            // is recorded among the recent SAF files and returned, and later results are ignored.
            foreach (var result in results)
            {
                if (result is SaveFileEventResult saved && saved.IsValid && !string.IsNullOrWhiteSpace(saved.FileFullPath))
                {
                    sharedDataService.AddUserFileSelectionSafFiles(saved.FileFullPath);
                    return saved.FileFullPath;
                }
            }

            // Empty when no result qualifies, for example when no handler answered or every answer
            // was invalid, which the interface documents as the cancel case.
            return string.Empty;
        }
    }
}
