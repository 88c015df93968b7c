/*
 * Loads a structural model into the shared application store from either a user-chosen SAF Excel
 * file or an ADM JSON file, then maps its cross sections. OpenModelFileAsync raises busy events
 * around the work and branches on the IsAdmModel user setting. The SAF branch loops: it clears
 * model info, asks for a file through an open-file event, reads it into storeService.Exchange
 * unless it is locked or missing, and maps cross sections, repeating until the exchange is valid
 * or the user cancels. The ADM branch makes one attempt with a path the store supplies. All
 * results live on storeService. Reading must come before mapping, because mapping returns early
 * when the exchange is not valid. The user is reached only through events raised on eventHandlers.
 */
using GarveNor.CodeContracts;
using MvvmCross.IoC;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.ModelExchangerExtension.Contracts;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using DraneNia.SafExchange.Core.Implementation.Events;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace DraneNia.SafExchange.Core.Implementation.Application
{
    /// <inheritdoc/>
    internal sealed class SafExchangeApplicationLoader : ISafExchangeApplicationLoader
    {
        private readonly ISafExchangeFileReaderWriter fileReaderWriter;

        private readonly IApplicationStoreService storeService;

        private readonly IApplicationEventHandlers eventHandlers;

        private readonly ICrossSectionMapper mapperCss;

        private readonly ISafExchangeApplicationSharedDataService applicationSharedDataService;

        private readonly IExcelToCoreFileService excelToCoreFileService;

        private readonly IJsonToCoreFileService jsonToCoreFileService;

        private readonly ISafExchangeConstants constants;

        private readonly IAnalysisModelErrorWarningInspector inspector;

        /// <summary>
        /// Initializes a new instance of the <see cref="SafExchangeApplicationLoader"/> class.
        /// </summary>
        /// <param name="storeService">Argument for the storeService.</param>
        /// <param name="eventHandlers">Argument eventHandlers.</param>
        /// <param name="applicationSharedDataService">Argument for the applicationSharedDataService.</param>
        /// <param name="fileReaderWriter">Argument for the fileReaderWriter.</param>
        /// <param name="mapperCss">Argument for the mapperCss.</param>
        /// <param name="excelToCoreFileService">Argument for the excelToCoreFileService.</param>
        /// <param name="jsonToCoreFileService">Argument for the jsonToCoreFileService.</param>
        /// <param name="constants">Argument for the constants.</param>
        /// <param name="inspector">Argument for the inspector.</param>
        public SafExchangeApplicationLoader(IApplicationStoreService storeService, IApplicationEventHandlers eventHandlers, ISafExchangeApplicationSharedDataService applicationSharedDataService, ISafExchangeFileReaderWriter fileReaderWriter, IIocAdapter<ICrossSectionMapper> mapperCss, IIocAdapter<IExcelToCoreFileService> excelToCoreFileService, IIocAdapter<IJsonToCoreFileService> jsonToCoreFileService, ISafExchangeConstants constants, IIocAdapter<IAnalysisModelErrorWarningInspector> inspector)
        {
            // The four IIocAdapter arguments are resolved to service proxies here, and the other
            // services are stored as given; a null argument fails in Guard before anything is
            // stored.
            this.inspector = Guard.IsNotNull(inspector, nameof(inspector)).GetServiceProxy();
            this.constants = Guard.IsNotNull(constants, nameof(constants));
            this.fileReaderWriter = Guard.IsNotNull(fileReaderWriter, nameof(fileReaderWriter));
            this.applicationSharedDataService = Guard.IsNotNull(applicationSharedDataService, nameof(applicationSharedDataService));
            this.storeService = Guard.IsNotNull(storeService, nameof(storeService));
            this.eventHandlers = Guard.IsNotNull(eventHandlers, nameof(eventHandlers));
            this.mapperCss = Guard.IsNotNull(mapperCss, nameof(mapperCss)).GetServiceProxy();
            this.excelToCoreFileService = Guard.IsNotNull(excelToCoreFileService, nameof(excelToCoreFileService)).GetServiceProxy();
            this.jsonToCoreFileService = Guard.IsNotNull(jsonToCoreFileService, nameof(jsonToCoreFileService)).GetServiceProxy();
        }

        /// <inheritdoc/>
        public void WriteFrameWorkReady()
        {
            this.storeService.FrameWorkReady();
        }

        /// <inheritdoc/>
        public async Task ApplicationReloadAsync()
        {
            // Reload goes ahead only when a handler for OpenFileEventPayload is registered,
            // because the SAF branch gets its file path through that event.
            if (!this.eventHandlers.IsEventRegistered(typeof(OpenFileEventPayload)))
            {
                return;
            }

            await this.OpenModelFileAsync();
        }

        /// <inheritdoc/>
        public async Task OpenModelFileAsync()
        {
            this.eventHandlers.CallApplicationEvent(new ApplicationProgressEventPayload
            {
                IsBusy = true,
            });

            // The finally block raises IsBusy=false even when a read throws or the ADM branch
            // returns early.
            try
            {
                // With IsAdmModel set, the model comes from a fixed JSON path with no dialog and
                // no retry; otherwise the SAF dialog loop runs.
                if (this.storeService.Context.UserSetting.IsAdmModel)
                {
                    await this.ReadAdmJsonAsync();
                    return;
                }

                await this.OpenNewSafFileAsync();
            }
            finally
            {
                this.eventHandlers.CallApplicationEvent(new ApplicationProgressEventPayload
                {
                    IsBusy = false,
                });
            }
        }

        /// <inheritdoc/>
        public async Task OpenNewSafFileAsync()
        {
            this.eventHandlers.CallApplicationEvent(new ApplicationProgressEventPayload
            {
                IsBusy = true,
            });

            // When this is called from OpenModelFileAsync, the busy events nest as true, true,
            // false, false, because both methods raise their own pair.
            await this.ForceUserToOpenValidSafFileAsync();

            this.eventHandlers.CallApplicationEvent(new ApplicationProgressEventPayload
            {
                IsBusy = false,
            });
        }

        /// <summary>
        /// The loop repeats until IsExchangeFileValid is true or the user answers cancel to the
        /// retry prompt.
        /// </summary>
        private async Task ForceUserToOpenValidSafFileAsync()
        {
            do
            {
                // Model info is reset at the start of each attempt, before the file dialog is
                // shown.
                this.storeService.ClearModelInfo();

                // OpenSafFile assigns OutputModelFilePath only when the dialog returns a non-blank
                // path, so a cancelled dialog leaves the path unchanged.
                this.OpenSafFile();

                // A locked file is not read, and CheckFileLock has already alerted the user. A
                // missing file is not read either.
                if (!this.CheckFileLock(this.storeService.OutputModelFilePath) && File.Exists(this.storeService.OutputModelFilePath))
                {
                    await this.ReadExchangeSafAsync();
                    await this.MapCrossSectionForExchangeAsync();
                }

                if (!this.IsExchangeFileValid())
                {
                    var result = this.eventHandlers.CallApplicationEventResult(new ApplicationUserConfirmEventPayload
                    {
                        Content = "INVALID SAF file " + System.Environment.NewLine + " Try again ?",
                    }).FirstOrDefault() as ApplicationUserConfirmEventResult;

                    // Only an explicit IsCancel answer leaves the loop. A null result, for example
                    // when no confirm handler returns a result, or any other answer opens the file
                    // dialog again.
                    if (result != null && result.IsCancel == true)
                    {
                        this.eventHandlers.CallApplicationEvent(new SafApplicationViewStatePayload
                        {
                            ApplicationViewState = ApplicationViewState.MainView,
                            IsCancelClick = true,
                        });

                        // The break leaves the loop with an invalid exchange, after the view-state
                        // event has sent the UI back to the main view.
                        break;
                    }
                }
            }
            while (!this.IsExchangeFileValid());
        }

        /// <summary>
        /// The ADM JSON path makes one attempt at GetAdmJsonFullPath. On failure it returns to the
        /// main view with IsCancelClick set instead of prompting again.
        /// </summary>
        private async Task ReadAdmJsonAsync()
        {
            this.storeService.ClearModelInfo();

            this.storeService.OutputModelFilePath = this.storeService.GetAdmJsonFullPath();

            // There is no File.Exists check here because ReadExchangeJsonAsync returns early for a
            // missing file.
            if (!this.CheckFileLock(this.storeService.OutputModelFilePath))
            {
                await this.ReadExchangeJsonAsync();
                await this.MapCrossSectionForExchangeAsync();
            }

            if (!this.IsExchangeFileValid())
            {
                this.eventHandlers.CallApplicationEvent(new SafApplicationViewStatePayload
                {
                    ApplicationViewState = ApplicationViewState.MainView,
                    IsCancelClick = true,
                });
            }
        }

        /// <inheritdoc/>
        public void OpenSafFile()
        {
            // The file dialog is requested as an event. Only the first result is used, and a
            // result of another type becomes null through the as-cast.
            var result = this.eventHandlers.CallApplicationEventResult(new OpenFileEventPayload
            {
                FileName = "SAF.xlsx",
                Filter = this.constants.SafFileGeneralUser(),
                FilterIndex = 0,
                InitialDirectory = this.applicationSharedDataService.GetInitialDirectorySafFiles(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments)),
                IsMultiSelect = false,
                UserPlaces = this.applicationSharedDataService.GetUserDirectorySelectionSafFiles(),
            }).FirstOrDefault() as OpenFileEventResult;

            // A missing or blank result leaves both the current path and the recent-file history
            // unchanged.
            if (result != null && !string.IsNullOrWhiteSpace(result.FileFullPath))
            {
                this.storeService.OutputModelFilePath = result.FileFullPath;
                this.applicationSharedDataService.AddUserFileSelectionSafFiles(result.FileFullPath);
            }
        }

        /// <summary>
        /// Returns true only for a non-blank path that fileReaderWriter reports as locked, and in
        /// that case alerts the user first. A blank path returns false, so callers fall through to
        /// their own existence checks.
        /// </summary>
        private bool CheckFileLock(string fileFullPath)
        {
            if (!string.IsNullOrWhiteSpace(fileFullPath) && this.fileReaderWriter.IsFileLocked(fileFullPath))
            {
                this.eventHandlers.CallApplicationEvent(new ApplicationUserAlertEventPayload
                {
                    Header = "SAF file is locked!",
                    Content = ApplicationUserAlertEventPayload.PrepareContentFileLock(fileFullPath),
                });

                return true;
            }

            return false;
        }

        private bool IsExchangeFileValid()
        {
            // The exchange counts as valid only when the store reports it OK and the output file
            // still exists on disk.
            return this.storeService.IsExchangeOk() && File.Exists(this.storeService.OutputModelFilePath);
        }

        /// <summary>
        /// Runs the SAF read and the cross-section mapping through Task.Factory.StartNew, and only
        /// when the output file exists.
        /// </summary>
        private async Task MapSafCrossSectionAsync()
        {
            await Task.Factory.StartNew(async () =>
            {
                if (File.Exists(this.storeService.OutputModelFilePath))
                {
                    await this.ReadExchangeSafAsync();
                    await this.MapCrossSectionForExchangeAsync();
                }
            });
        }

        private async Task ReadExchangeSafAsync()
        {
            await Task.Factory.StartNew(() =>
            {
                if (!File.Exists(this.storeService.OutputModelFilePath))
                {
                    return;
                }

                // The read result is stored before it is validated, so an invalid Exchange stays
                // in the store for InvalidHandler to format.
                this.storeService.Exchange = this.excelToCoreFileService.ReadExcel(this.storeService.OutputModelFilePath);

                // Exactly one of the two outcomes runs: an invalid exchange goes to the error
                // dialog, a valid one goes to the load notification.
                if (!this.IsExchangeFileValid())
                {
                    this.InvalidHandler();

                    return;
                }

                this.NotifyUserCorrectLoad();
            });
        }

        /// <summary>
        /// Shows the read errors in a confirm dialog. On OK it starts the SAF file path and then
        /// the error file path that WriteErrorFile returns. Cancel or a null result does nothing.
        /// </summary>
        private void InvalidHandler()
        {
            var result = this.eventHandlers.CallApplicationEventResult(new ApplicationUserConfirmEventPayload
            {
                Content = this.GetReadErrorDialog(this.storeService.Exchange),
            }).FirstOrDefault() as ApplicationUserConfirmEventResult;

            if (result != null && result.IsOk == true)
            {
                Process.Start(this.storeService.OutputModelFilePath);
                Process.Start(this.fileReaderWriter.WriteErrorFile(this.GetReadError(this.storeService.Exchange)));
            }
        }

        private async Task ReadExchangeJsonAsync()
        {
            await Task.Factory.StartNew(() =>
            {
                if (!File.Exists(this.storeService.OutputModelFilePath))
                {
                    return;
                }

                // Same flow as ReadExchangeSafAsync, but the exchange comes from the JSON service.
                this.storeService.Exchange = this.jsonToCoreFileService.ReadJson(this.storeService.OutputModelFilePath);

                if (!this.IsExchangeFileValid())
                {
                    this.InvalidHandler();

                    return;
                }

                this.NotifyUserCorrectLoad();
            });
        }

        private void NotifyUserCorrectLoad()
        {
            // The ERR_VERSION check runs on a load that has already passed validation. A non-blank
            // message replaces the success notice with a version alert, so only one of the two is
            // raised.
            var message = this.inspector.ReadForErrorCode(this.storeService.Exchange.ImportResult.ValidationResults, "ERR_VERSION");

            if (!string.IsNullOrWhiteSpace(message))
            {
                this.eventHandlers.CallApplicationEvent(new ApplicationUserAlertEventPayload
                {
                    Header = "VERSION INVALID",
                    Content = message,
                });

                return;
            }

            this.eventHandlers.CallApplicationEvent(new ApplicationDesktopInfoEventPayload
            {
                Header = "Loaded correctly",
                Content = "See info for detail !",
            });
        }

        /// <inheritdoc/>
        public async Task MapCrossSectionForExchangeAsync()
        {
            await Task.Factory.StartNew(() =>
            {
                // Mapping is skipped when the file is gone or the exchange is invalid, which
                // leaves CrossSectionMapping as it was.
                if (!File.Exists(this.storeService.OutputModelFilePath) || !this.IsExchangeFileValid())
                {
                    return;
                }

                // Order matters here: a fresh mapping is built from the profile library, then the
                // stored rules are improved from it, and then CheckMappingRules applies the rules
                // back onto the mapping.
                this.storeService.CrossSectionMapping = this.mapperCss.MapAdm(this.storeService.ProfileLibrary, this.storeService.Exchange);

                this.mapperCss.ImproveRulesWithMapping(this.storeService.MappingRulesStorage, this.storeService.CrossSectionMapping);

                this.CheckMappingRules();
            });
        }

        /// <inheritdoc/>
        public void CheckMappingRules()
        {
            // Can also be called on its own after the rules change. It re-applies
            // MappingRulesStorage to the current mapping and raises CrossSectionMappingPayload so
            // listeners can refresh.
            this.mapperCss.ImproveMappingWithRules(this.storeService.MappingRulesStorage, this.storeService.CrossSectionMapping);
            this.eventHandlers.CallApplicationEvent(new CrossSectionMappingPayload());
        }

        private string GetReadErrorDialog(ExchangeCoreResult exchange)
        {
            // The dialog is fixed OK/Cancel instructions followed by the text from GetReadError;
            // InvalidHandler writes that same text to the error file.
            var message = "Error while attempting to import SAF file!" + System.Environment.NewLine;
            message += "Click on 'OK' if you wish to attempt to rectify the issue(s) and we'll open the SAF file in Excel for you, along with a text file containing the error." + System.Environment.NewLine;
            message += "Click on 'Cancel' if you wish to abort importing the SAF file" + System.Environment.NewLine;
            message += System.Environment.NewLine;
            message += this.GetReadError(exchange);

            return message;
        }

        private string GetReadError(ExchangeCoreResult exchange)
        {
            // When Exception is null, read starts as null and adding NewLine makes it just a
            // newline, since string concatenation treats null as empty.
            var read = exchange.Exception?.Message;

            read += System.Environment.NewLine;

            // The inner exception message is added only when it is non-blank. For example, outer
            // "A" with inner "B" gives "A", newline, "B", newline, then the inspector text.
            if (!string.IsNullOrWhiteSpace(exchange?.Exception?.InnerException?.Message))
            {
                read += exchange.Exception?.InnerException?.Message;
                read += System.Environment.NewLine;
            }

            read += this.inspector.ReadAll(exchange.ImportResult, int.MaxValue);

            return read;
        }
    }
}
