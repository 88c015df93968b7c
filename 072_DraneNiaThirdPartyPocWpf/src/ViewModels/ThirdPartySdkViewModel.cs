/*
 * Drives a third-party SDK integrator from WPF commands and mirrors its state in bindable
 * properties. The constructor wraps SetApiLogText in an API logger and creates the integrator with
 * it, so SDK log text lands in ApiLogLabel. WindowLoaded must run first. It stores the window's
 * import/export callbacks and, only when the config file exists, initializes the integrator, sets
 * apiConfiguration and subscribes to its events. Each command logs its name and clears
 * BackUpFolder. Only when configured does it mark the model busy and send a request.
 * OnNewApiResponse ends the busy state, records the response and, for SAF read commands, hands the
 * resulting file path to the import callback.
 */
#pragma warning disable RCS1018 // Add accessibility modifiers.
#pragma warning disable RCS1140 // Add exception handling.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraneNia.ThirdParty.SDK.Delegates;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Models.Infrastructure;
using DraneNia.ThirdParty.SDK.Services.Factory;
using DraneNia.ThirdParty.SDK.Services.Infrastructure;
using DraneNia.ThirdParty.SDK.Services.Integration;
using Telerik.Windows.Controls;

namespace DraneNia.ThirdParty.Poc.Wpf.ViewModels
{
    /// <summary>
    /// ThirdPartySdk view model.
    /// </summary>
    public class ThirdPartySdkViewModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// Set by the first Dispose call so that later calls do nothing.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Created once in the constructor and owned by this view model; it is released only from
        /// Dispose(true).
        /// </summary>
        private readonly IThirdPartySdkIntegrator integrator;
        /// <summary>
        /// Stays null until WindowLoaded finds the config file, and every command returns early
        /// while it is null, so before that commands only update the labels.
        /// </summary>
        private ApiCommunicatorSettings apiConfiguration;
        private readonly IApiLogger loggerApi;

        /// <summary>
        /// Arguments are a file path and a message; an empty path asks the window to show the
        /// message instead of importing. It is null until WindowLoaded runs, hence the
        /// null-conditional invokes.
        /// </summary>
        private Action<string, string> importSaf;
        /// <summary>
        /// Receives the full path the current workbook should be written to before a write request
        /// is sent.
        /// </summary>
        private Action<string> exportSaf;

        private bool isBusy;
        private string busyContent;
        private string msgLabel;
        private string apiLogLabel;
        private string backUpFolder;
        /// <summary>
        /// The default prompt text is not a GUID, so ParseSelection turns it into an empty list; an
        /// untouched field sends no ids.
        /// </summary>
        private string elements1D = "Add Ids beam divided by '|'";
        private string elementsLoad = "Add Ids load divided by '|'";

        private bool isExportResults;
        private bool isExport1DInternalForces;
        private bool isExport2DInternalForcesOnEdge;
        private bool isReadDangerousCombinations;
        private bool isOneBeamNeighborhoodStrategy;
        private string response;
        #endregion Fields

        #region Ctor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ThirdPartySdkViewModel()
        {
            // The logger must exist before the integrator because the factory receives it.
            this.loggerApi = new ApiLoggerAction(this.SetApiLogText);
            this.integrator = ApiFactory.CreateSdkIntegrator(this.loggerApi);
        }
        #endregion Ctor

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // Makes Dispose idempotent, so the integrator is disposed at most once even when both
            // the window and the base class call it.
            if (this.disposed)
            {
                return;
            }
            if (disposing)
            {
                // The integrator is a managed resource, so it is released only on the explicit
                // disposing path and not from a finalizer.
                this.integrator?.Dispose();
            }

            this.disposed = true;
            base.Dispose(disposing);
        }

        #region Events
        /// <summary>
        /// Window loaded event handler.
        /// Initializes the controls accordingly to the interop file.
        /// </summary>
        public void WindowLoaded(string userConfigPath,
                                 Action<string, string> importSafIn,
                                 Action<string> exportSafIn)
        {
            // The callbacks are kept even when the config is missing, although the commands that
            // would use them return early in that case.
            this.importSaf = importSafIn;
            this.exportSaf = exportSafIn;

            // File.Exists is false for null or an empty string, so launching without an argument
            // ends here with apiConfiguration still null.
            if (!File.Exists(userConfigPath))
            {
                this.SetApiLogText("Api not started !");
                return;
            }
            // After opening 3d structure in tortetra engineer
            this.apiConfiguration = this.integrator.InitializeThroughJalvaVex(userConfigPath);
            this.integrator.JalvaVexThirdPartyProjectSwitched += this.OnEndPointProjectSwitch;
            this.integrator.JalvaVexThirdPartyApiResponseReceived += this.OnNewApiResponse;
        }

        /// <summary>
        /// Handler of Tortetra Engineer "ApiResponse" event. 
        /// </summary>
        public void OnNewApiResponse(object sender, ApiResponse response)
        {
            // Clears the busy state set when a command sent its request; without a response event
            // the model stays busy.
            this.IsBusy = false;
            this.BusyContent = string.Empty;
            // Refills the value that every command cleared, so a back-up folder shown after a
            // response belongs to that response.
            this.BackUpFolder = this.integrator.ActualProjectBackUpFolder;
            this.SetApiLogText($"Response: {response.Source.Identification.Type}, id: {response.Source.Identification.Id}");
            this.SetMsgText($"{response.Status}: {response.Message}");
            // The full response is kept as indented JSON for the Response dialog.
            this.Response = Newtonsoft.Json.JsonConvert.SerializeObject(response, Newtonsoft.Json.Formatting.Indented);

            // Read from SAF Excel file
            if (response.Source.Identification.Type == ApiCommandType.ReadSafAll ||
                response.Source.Identification.Type == ApiCommandType.ReadSafEndPointSelection ||
                response.Source.Identification.Type == ApiCommandType.ReadSaf3RdPartySelection)
            {
                // A status other than Completed yields an empty path, so the window shows MsgLabel
                // in a fresh workbook instead of opening a file that may not exist.
                string fullNameFile = response.Status == ApiResponseStatus.Completed ? this.GetSafFileFullNameResponse(response) : string.Empty;
                // MsgLabel was set just above, so it carries this response's status and message in
                // the form "Status: Message".
                this.importSaf?.Invoke(fullNameFile, this.MsgLabel);
            }
        }

        /// <summary>
        /// Project switched handler.
        /// </summary>
        public void OnEndPointProjectSwitch(object sender, ProjectSwitchContext switchContext)
        {
        }
        #endregion Events

        #region Public Methods
        /// <summary>
        /// Sets the data to log window.
        /// </summary>
        public void SetApiLogText(string msg)
        {
            // Going through the property raises change notifications for the label and its
            // truncated form.
            this.ApiLogLabel = msg;
        }

        /// <summary>
        /// Sets the data to log window.
        /// </summary>
        public void SetMsgText(string msg)
        {
            this.MsgLabel = msg;
        }


        #endregion Public Methods

        #region View model public properties

        /// <summary>
        /// IsBusy.
        /// </summary>
        public bool IsBusy
        {
            get => this.isBusy;
            set
            {
                // The equality check keeps PropertyChanged from firing when the value is
                // unchanged; every setter below follows the same pattern.
                if (this.isBusy == value)
                {
                    return;
                }
                this.isBusy = value;
                this.OnPropertyChanged(nameof(this.IsBusy));
            }
        }

        /// <summary>
        /// BusyContent.
        /// </summary>
        public string BusyContent
        {
            get => this.busyContent;
            set
            {
                if (this.busyContent == value)
                {
                    return;
                }
                this.busyContent = value;
                this.OnPropertyChanged(nameof(this.BusyContent));
            }
        }

        /// <summary>
        /// Main Msg Label.
        /// </summary>
        public string MsgLabel
        {
            get => this.msgLabel;
            set
            {
                if (this.msgLabel == value)
                {
                    return;
                }
                this.msgLabel = value;
                this.OnPropertyChanged(nameof(this.MsgLabel));
                // MsgLabelShort is computed from this value, so it is notified too. Text longer
                // than 51 characters is cut to its first 50. A 51-character text stays whole,
                // while a 52-character one drops to 50.
                this.OnPropertyChanged(nameof(this.MsgLabelShort));
            }
        }

        /// <summary>
        /// Api Log Label.
        /// </summary>
        public string ApiLogLabel
        {
            get => this.apiLogLabel;
            set
            {
                if (this.apiLogLabel == value)
                {
                    return;
                }
                this.apiLogLabel = value;
                this.OnPropertyChanged(nameof(this.ApiLogLabel));
                // ApiLogLabelShort derives from this value with the same cut: length over 51 gives
                // the first 50 characters, anything shorter or null passes through unchanged.
                this.OnPropertyChanged(nameof(this.ApiLogLabelShort));
            }
        }

        /// <summary>
        /// Truncate Api Log Label for status bar view.
        /// </summary>
        public string ApiLogLabelShort => this.ApiLogLabel?.Length > 51 ? this.ApiLogLabel.Substring(0, 50) : this.ApiLogLabel;

        /// <summary>
        /// Truncate Msg Label for status bar view.
        /// </summary>
        public string MsgLabelShort => this.MsgLabel?.Length > 51 ? this.MsgLabel.Substring(0, 50) : this.MsgLabel;

        /// <summary>
        /// BackUp folder.
        /// </summary>
        public string BackUpFolder
        {
            get => this.backUpFolder;
            set
            {
                if (this.backUpFolder == value)
                {
                    return;
                }
                this.backUpFolder = value;
                // Cleared by each command and filled from the integrator when a response arrives.
                this.OnPropertyChanged(nameof(this.BackUpFolder));
            }
        }

        #endregion

        #region Selection Area

        /// <summary>
        /// Actual selected 1D elements.
        /// </summary>
        public string Elements1D
        {
            get => this.elements1D;
            set
            {
                if (this.elements1D == value)
                {
                    return;
                }
                // Read each time a read command runs: ParseSelection splits it on '|' and keeps
                // only valid GUIDs, for the result settings and the third-party selection.
                this.elements1D = value;
                this.OnPropertyChanged(nameof(this.Elements1D));
            }
        }


        /// <summary>
        /// Actual selected Load 1D elements.
        /// </summary>
        public string ElementsLoad
        {
            get => this.elementsLoad;
            set
            {
                if (this.elementsLoad == value)
                {
                    return;
                }
                // Parsed the same way as Elements1D and sent as the load ids of the result
                // settings.
                this.elementsLoad = value;
                this.OnPropertyChanged(nameof(this.ElementsLoad));
            }
        }
        #endregion Selection Area

        #region Settings Results Read Area

        /// <summary>
        /// Is Report all Results.
        /// </summary>
        public bool IsExportResults
        {
            get => this.isExportResults;
            set
            {
                if (this.isExportResults == value)
                {
                    return;
                }
                // This flag and the three below only take effect when a read command packs them
                // into ApiResultSetting.
                this.isExportResults = value;
                this.OnPropertyChanged(nameof(this.IsExportResults));
            }
        }

        /// <summary>
        /// Is Report 1D InternalForces Results.
        /// </summary>
        public bool IsExport1DInternalForces
        {
            get => this.isExport1DInternalForces;
            set
            {
                if (this.isExport1DInternalForces == value)
                {
                    return;
                }
                this.isExport1DInternalForces = value;
                this.OnPropertyChanged(nameof(this.IsExport1DInternalForces));
            }
        }

        /// <summary>
        /// Is Report 2D InternalForces Results on edges.
        /// </summary>
        public bool IsExport2DInternalForcesOnEdge
        {
            get => this.isExport2DInternalForcesOnEdge;
            set
            {
                if (this.isExport2DInternalForcesOnEdge == value)
                {
                    return;
                }
                this.isExport2DInternalForcesOnEdge = value;
                this.OnPropertyChanged(nameof(this.IsExport2DInternalForcesOnEdge));
            }
        }

        /// <summary>
        /// Is Report Dangerous Combinations Results.
        /// </summary>
        public bool IsReadDangerousCombinations
        {
            get => this.isReadDangerousCombinations;
            set
            {
                if (this.isReadDangerousCombinations == value)
                {
                    return;
                }
                this.isReadDangerousCombinations = value;
                this.OnPropertyChanged(nameof(this.IsReadDangerousCombinations));
            }
        }

        #endregion Settings Results Read Area

        #region Settings Read Write Area

        /// <summary>
        /// Is Export OneBeamNeighborhood Strategy.
        /// </summary>
        public bool IsOneBeamNeighborhoodStrategy
        {
            get => this.isOneBeamNeighborhoodStrategy;
            set
            {
                if (this.isOneBeamNeighborhoodStrategy == value)
                {
                    return;
                }
                // ReadApiExportSetting reads the backing field directly, which holds the same
                // value as this property.
                this.isOneBeamNeighborhoodStrategy = value;
                this.OnPropertyChanged(nameof(this.IsOneBeamNeighborhoodStrategy));
            }
        }

        #endregion Settings Read Write Area

        /// <summary>
        /// Response.
        /// </summary>
        public string Response
        {
            get => this.response;
            set
            {
                if (this.response == value)
                {
                    return;
                }
                // Holds the JSON of the latest response shown by the Response dialog.
                this.response = value;
                this.OnPropertyChanged(nameof(this.Response));
            }
        }

        #region View model Commands

        /// <summary>
        /// ReadBackUpFolderCommand.
        /// </summary>
        public DelegateCommand ReadBackUpFolderCommand
        {
            get
            {
                // Each get builds a new command whose can-execute is always true, so the buttons
                // stay enabled; gating happens inside the execute method through the
                // apiConfiguration check.
                return new DelegateCommand(this.ReadBackUpFolderCommand_Execute, (_) => true);
            }
        }

        /// <summary>
        /// ReadBackUpFolderCommand Command Execute Action.
        /// </summary>
        /// <param name="source">The source of the context.</param>
        public void ReadBackUpFolderCommand_Execute(object source)
        {
            // Labels are set before the configuration check, so a click is visible even when the
            // API was not started.
            this.SetApiLogText("ReadBackUpFolderCommand_Execute");
            this.SetMsgText("Clicked: ReadBackUpFolderCommand_Execute");
            this.BackUpFolder = string.Empty;

            if (this.apiConfiguration is null)
            {
                return;
            }

            // BusyContent copies the "Clicked: ..." message just set, and IsBusy stays true until
            // OnNewApiResponse clears it.
            this.BusyContent = this.MsgLabel;
            this.IsBusy = true;
            // The result comes back only through the response event, not as a return value.
            this.integrator.ExecuteRequestBackUpFolder();
        }


        /// <summary>
        /// ReadAllSafCommand.
        /// </summary>
        public DelegateCommand ReadAllSafCommand
        {
            get
            {
                return new DelegateCommand(this.ReadAllSafCommand_Execute, (_) => true);
            }
        }

        /// <summary>
        /// ReadAllSafCommand Command Execute Action.
        /// </summary>
        /// <param name="source">The source of the context.</param>
        public void ReadAllSafCommand_Execute(object source)
        {
            this.SetApiLogText("ReadAllSafCommand_Execute");
            this.SetMsgText("Clicked: ReadAllSafCommand_Execute");
            this.BackUpFolder = string.Empty;

            if (this.apiConfiguration is null)
            {
                return;
            }

            this.BusyContent = this.MsgLabel;
            this.IsBusy = true;
            // The SAF file is requested at TempFolder/SafRead.xlsx. On completion,
            // GetSafFileFullNameResponse builds the path to import from the response's own file
            // info.
            this.integrator.ExecuteReadAllSaf(new ApiFileInfo(this.GetTempPath(), "SafRead.xlsx"), this.ReadApiResultSetting());
        }

        /// <summary>
        /// ReadSelectionSafCommand.
        /// </summary>
        public DelegateCommand ReadSelectionSafCommand
        {
            get
            {
                return new DelegateCommand(this.ReadSelectionSaf_Execute, (_) => true);
            }
        }

        /// <summary>
        /// ReadSelectionSaf Command Execute Action.
        /// </summary>
        /// <param name="source">The source of the context.</param>
        public void ReadSelectionSaf_Execute(object source)
        {
            this.SetApiLogText("ReadSelectionSaf_Execute");
            this.SetMsgText("Clicked: ReadSelectionSaf_Execute");
            this.BackUpFolder = string.Empty;

            if (this.apiConfiguration is null)
            {
                return;
            }

            this.BusyContent = this.MsgLabel;
            this.IsBusy = true;
            // The endpoint's current selection is read, with the result and export settings taken
            // from the checkboxes at click time.
            this.integrator.ExecuteReadEndPointSelectionSaf(new ApiFileInfo(this.GetTempPath(), "SafReadSelection.xlsx"),
                                                            this.ReadApiResultSetting(),
                                                            this.ReadApiExportSetting());
        }


        /// <summary>
        /// ReadSelection3RdSafCommand.
        /// </summary>
        public DelegateCommand ReadSelection3RdSafCommand
        {
            get
            {
                return new DelegateCommand(this.ReadSelection3RdSaf_Execute, (_) => true);
            }
        }

        /// <summary>
        /// ReadSelection3RdSaf Command Execute Action.
        /// </summary>
        /// <param name="source">The source of the context.</param>
        public void ReadSelection3RdSaf_Execute(object source)
        {
            this.SetApiLogText("ReadSelection3RdSaf_Execute");
            this.SetMsgText("Clicked: ReadSelection3RdSaf_Execute");
            this.BackUpFolder = string.Empty;

            if (this.apiConfiguration is null)
            {
                return;
            }

            this.BusyContent = this.MsgLabel;
            this.IsBusy = true;
            // The selection sent is the beam ids parsed from Elements1D. The file name matches the
            // endpoint selection read, so the two overwrite each other's output.
            this.integrator.ExecuteReadThirdPartySelectionSaf(new ApiFileInfo(this.GetTempPath(), "SafReadSelection.xlsx"),
                                                              this.ReadApiSelection(),
                                                              this.ReadApiResultSetting(),
                                                              this.ReadApiExportSetting());
        }


        /// <summary>
        /// WriteAllSafCommand.
        /// </summary>
        public DelegateCommand WriteAllSafCommand
        {
            get
            {
                return new DelegateCommand(this.WriteAllSafCommand_Execute, (_) => true);
            }
        }

        /// <summary>
        /// WriteAllSafCommand Command Execute Action.
        /// </summary>
        /// <param name="source">The source of the context.</param>
        public void WriteAllSafCommand_Execute(object source)
        {
            this.SetApiLogText("WriteAllSafCommand_Execute");
            this.SetMsgText("Clicked: WriteAllSafCommand_Execute");
            this.BackUpFolder = string.Empty;

            if (this.apiConfiguration is null)
            {
                return;
            }

            this.BusyContent = this.MsgLabel;
            this.IsBusy = true;

            // FileInfo yields the absolute path and splits it back into folder and name for
            // ApiFileInfo; a null DirectoryName falls back to the temp path.
            var outFileInfo = new FileInfo(Path.Combine(this.GetTempPath(), "SafWrite.xlsx"));
            // The workbook is exported synchronously through the dispatcher before the write
            // request, so the file exists on disk when the SDK is asked to write it. With no
            // callback the request is sent without a fresh export.
            this.exportSaf?.Invoke(outFileInfo.FullName);
            this.integrator.ExecuteWriteSafAll(new ApiFileInfo(outFileInfo.DirectoryName ?? this.GetTempPath(), outFileInfo.Name));
        }


        /// <summary>
        /// WriteSelectionSafCommand.
        /// </summary>
        public DelegateCommand WriteSelectionSafCommand
        {
            get
            {
                return new DelegateCommand(this.WriteSelectionSafCommand_Execute, (_) => true);
            }
        }

        /// <summary>
        /// WriteSelectionSaf Command Execute Action.
        /// </summary>
        /// <param name="source">The source of the context.</param>
        public void WriteSelectionSafCommand_Execute(object source)
        {
            this.SetApiLogText("WriteSelectionSafCommand_Execute");
            this.SetMsgText("Clicked: WriteSelectionSafCommand_Execute");
            this.BackUpFolder = string.Empty;

            if (this.apiConfiguration is null)
            {
                return;
            }

            this.BusyContent = this.MsgLabel;
            this.IsBusy = true;

            // Same order as the full write: export the workbook to SafSelectionWrite.xlsx first,
            // then request the selection write.
            var outFileInfo = new FileInfo(Path.Combine(this.GetTempPath(), "SafSelectionWrite.xlsx"));
            this.exportSaf?.Invoke(outFileInfo.FullName);
            this.integrator.ExecuteWriteSafSelection(new ApiFileInfo(outFileInfo.DirectoryName ?? this.GetTempPath(), outFileInfo.Name));
        }
        #endregion

        #region Private Methods

        private string GetTempPath()
        {
            // Falls back to the process's current directory when the configuration or its
            // TempFolder is null.
            return this.apiConfiguration?.TempFolder ?? Environment.CurrentDirectory;
        }

        public string GetSafFileFullNameResponse(ApiResponse response)
        {
            // The file path is rebuilt from the response's source file info rather than from the
            // name the command requested.
            return Path.Combine(response.Source.FileInfo.DirectoryFullPath, response.Source.FileInfo.SafFileName);
        }

        private ApiResultSetting ReadApiResultSetting()
        {
            // Both id strings are parsed anew on each call, so edits to the text boxes apply to
            // the next request.
            return new ApiResultSetting(this.IsExportResults,
                                        this.IsReadDangerousCombinations,
                                        this.IsExport1DInternalForces,
                                        this.IsExport2DInternalForcesOnEdge,
                                        this.ParseSelection(this.ElementsLoad),
                                        this.ParseSelection(this.Elements1D));
        }

        private ApiExportSetting ReadApiExportSetting()
        {
            return new ApiExportSetting(this.isOneBeamNeighborhoodStrategy);
        }

        private ApiSelection ReadApiSelection()
        {
            // Only the middle list is filled, from Elements1D; the other two are always sent
            // empty.
            return new ApiSelection(new List<string>(),
                                    this.ParseSelection(this.Elements1D),
                                    new List<string>());
        }

        private List<string> ParseSelection(string data)
        {
            var ids = new List<string>();
            // Null, empty or whitespace input gives an empty list rather than an error.
            if (string.IsNullOrWhiteSpace(data))
            {
                return ids;
            }
            // Each '|'-separated piece is parsed as a GUID, and pieces that fail to parse are
            // dropped. For example "x|" followed by one valid GUID yields a single id. Valid ids
            // are re-emitted by Guid.ToString, so braced or uppercase input comes out lowercase
            // with hyphens.
            string[] sensors = data.Split('|');
            foreach (string s in sensors)
            {
                try
                {
                    Guid guid = Guid.Parse(s);
                    ids.Add(guid.ToString());
                }
                catch (ArgumentNullException)
                {
                    // ignored
                }
                catch (FormatException)
                {
                    // ignored
                }
            }
            return ids;
        }
        #endregion
    }
}
#pragma warning restore RCS1140 // Add exception handling.
#pragma warning restore RCS1018 // Add accessibility modifiers.
