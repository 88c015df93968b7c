/*
 * Turns typed caller requests into ApiCommands and sends them, and turns incoming responses and
 * connector messages into callbacks and events. Setup runs through one of three paths. A config
 * file path is read through Init or InitializeThroughJalvaVex. InitializeThroughThirdParty instead
 * builds folders from a registration and waits up to five seconds for the connector to confirm it.
 * Each path that succeeds shares one ApiCommunicatorSettings instance with both communicators. It
 * also attaches OnNewApiResponse, which tracks ActualProjectBackUpFolder and raises the
 * project-switch and response notifications. Every Execute helper stamps its command with the
 * current ActualProjectBackUpFolder, so commands carry the folder from the most recent response.
 */
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Commands.Enums;
using DraneNia.ThirdParty.SDK.Delegates;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Models.Infrastructure;
using DraneNia.ThirdParty.SDK.Services.Communication;
using DraneNia.ThirdParty.SDK.Services.Factory;
using DraneNia.ThirdParty.SDK.Services.Infrastructure;
using DraneNia.ThirdParty.SDK.Services.Utils;
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace DraneNia.ThirdParty.SDK.Services.Integration
{
    /// <summary>
    /// Bridges a caller and the running analysis program through two communicators: the file-based
    /// command channel (commands and responses) and the connector message channel (registration and
    /// IApiMessage traffic). Either Init path or a successful registration must run before Execute
    /// or SendCommandToJalvaVex, which refuse to act while config is null.
    /// </summary>
    internal sealed class ThirdPartySdkIntegrator : IThirdPartySdkIntegrator
    {
        private readonly IApiCommunicator3RdParty obsoleteCommunicatorForThirdPartyWithConnector;
        private readonly IThirdPartyApiCommunicator communicatorForThirdPartyWithConnector;
        private readonly IApiLogger logger;
        private readonly IProcessService processService;
        private readonly ITortetraLauncherService tortetraLauncherService;

        private ApiCommunicatorSettings config = null;

        private Action<ApiResponse> userCallBack;
        private Action<ProjectSwitchContext> userProjectSwitchCallBack;

        public event JalvaVexThirdPartyApiResponseReceived JalvaVexThirdPartyApiResponseReceived;

        public event JalvaVexThirdPartyProjectSwitched JalvaVexThirdPartyProjectSwitched;

        public event MessageReceivedFromConnectorHandler MessageReceivedFromConnector;

        /// <summary>
        /// Starts empty and is overwritten by each response's ProjectBackUpFolder in
        /// OnNewApiResponse. Until a response arrives, commands carry an empty folder.
        /// </summary>
        public string ActualProjectBackUpFolder { get; private set; } = string.Empty;

        internal ThirdPartySdkIntegrator(IApiLogger logger, IProcessService processService, IThirdPartyApiCommunicator communicatorForThirdPartyWithConnector, ITortetraLauncherService tortetraLauncherService)
        {
            this.processService = processService;
            this.logger = logger;
            this.communicatorForThirdPartyWithConnector = communicatorForThirdPartyWithConnector;
            this.tortetraLauncherService = tortetraLauncherService;

            obsoleteCommunicatorForThirdPartyWithConnector = ApiFactory.CreateApiCommunicator3RdParty(null);
        }

        public void Dispose()
        {
            MessageReceivedFromConnector -= OnMessageReceivedFromConnector;

            communicatorForThirdPartyWithConnector.Dispose();
            obsoleteCommunicatorForThirdPartyWithConnector.Dispose();

            // With config cleared, Execute and SendCommandToJalvaVex log an error and refuse to
            // send after disposal.
            config = null;

            userCallBack = null;
            userProjectSwitchCallBack = null;
        }

        [Obsolete("Please use Init(string) and register for JalvaVexThirdPartyApiResponseReceived and JalvaVexThirdPartyProjectSwitched events")]
        public ApiCommunicatorSettings Init(string userConfigPath, Action<ApiResponse> userCallbackInput, Action<ProjectSwitchContext> userProjectSwitchCallBackInput)
        {
            logger.Debug("Init");

            // The path is checked before the callbacks are stored, so a bad path throws
            // FileNotFoundException and leaves earlier callbacks in place.
            if (string.IsNullOrWhiteSpace(userConfigPath) || !File.Exists(userConfigPath))
            {
                throw new FileNotFoundException("Invalid argument: " + userConfigPath + ", but expected full path to configuration file.");
            }

            userCallBack = userCallbackInput;
            userProjectSwitchCallBack = userProjectSwitchCallBackInput;

            // Any exception from reading the file or starting the communicator is logged, and null
            // is returned instead of being thrown. A failure after ReadConfiguration has assigned
            // config leaves config at that value.
            try
            {
                InitializeObsoleteCommunicator(userConfigPath);
            }
            catch (Exception exception)
            {
                logger.Error(exception.Message);
                return null;
            }

            logger.Info("Third party connection started");

            return config;
        }

        [Obsolete("Please use InitializeThroughJalvaVex(string) and register for JalvaVexThirdPartyApiResponseReceived and JalvaVexThirdPartyProjectSwitched events")]
        public ApiCommunicatorSettings Init(string userConfigPath)
        {
            // The no-op callbacks mean responses reach the caller only through the two events.
            return Init(userConfigPath, response => { }, context => { });
        }

        private void OnNewApiResponse(ApiResponse response)
        {
            // The context needs the previous folder, so it must be built before
            // ActualProjectBackUpFolder is overwritten on the next line.
            var projectSwitchContext = new ProjectSwitchContext(response.ProjectBackUpFolder, ActualProjectBackUpFolder);
            ActualProjectBackUpFolder = response.ProjectBackUpFolder;

            // Notifications run in a fixed order: switch callback, switch event, response
            // callback, response event. An exception from any of them is logged and swallowed, and
            // the remaining ones in the block are skipped.
            try
            {
                if (projectSwitchContext.IsProjectSwitch)
                {
                    userProjectSwitchCallBack?.Invoke(projectSwitchContext);
                    JalvaVexThirdPartyProjectSwitched?.Invoke(this, projectSwitchContext);
                }

                userCallBack?.Invoke(response);

                JalvaVexThirdPartyApiResponseReceived?.Invoke(this, response);
            }
            catch (Exception exception)
            {
                logger.Error(exception.Message);
            }
        }

        /// <summary>
        /// Unlike the helpers that return a string, this one and ExecuteReadThirdPartySelectionSaf
        /// discard the id returned by Execute.
        /// </summary>
        public void ExecuteRequestBackUpFolder()
        {
            var command = ApiCommandFactory.CreateRequestBackUpFolder(new ApiCommandIdentificationBase("RequestBackUpFolder", ActualProjectBackUpFolder));
            Execute(command);
        }

        public string ExecuteReadAllSaf(ApiFileInfo fileInfo, ApiResultSetting resultSetting)
        {
            // The first argument is the same literal name used for the command type, paired with
            // the current backup folder.
            var identification = new ApiCommandIdentificationBase("ReadAllSaf", ActualProjectBackUpFolder);

            var command = ApiCommandFactory.CreateReadSafAll(identification, fileInfo, resultSetting);
            return Execute(command);
        }

        public string ExecuteReadEndPointSelectionSaf(ApiFileInfo fileInfo, ApiResultSetting resultSetting, ApiExportSetting exportSetting)
        {
            var identification = new ApiCommandIdentificationBase("ReadSafEndPointSelection", ActualProjectBackUpFolder);

            var command = ApiCommandFactory.CreateReadSafEndPointSelection(identification, fileInfo, resultSetting, exportSetting);
            return Execute(command);
        }

        public void ExecuteReadThirdPartySelectionSaf(ApiFileInfo fileInfo, ApiSelection selection, ApiResultSetting resultSetting, ApiExportSetting exportSetting)
        {
            var identification = new ApiCommandIdentificationBase("ReadSaf3RdPartySelection", ActualProjectBackUpFolder);

            var command = ApiCommandFactory.CreateReadSaf3RdPartySelection(identification, selection, fileInfo, resultSetting, exportSetting);
            Execute(command);
        }

        public string ExecuteWriteSafAll(ApiFileInfo fileInfo)
        {
            var identification = new ApiCommandIdentificationBase("WriteSafAll", ActualProjectBackUpFolder);

            var command = ApiCommandFactory.CreateWriteSafAll(identification, fileInfo);
            return Execute(command);
        }

        public string ExecuteWriteSafSelection(ApiFileInfo fileInfo)
        {
            var identification = new ApiCommandIdentificationBase("WriteSafSelection", ActualProjectBackUpFolder);

            var command = ApiCommandFactory.CreateWriteSafSelection(identification, fileInfo);
            return Execute(command);
        }

        /// <summary>
        /// Returns the Id from the command's identification once the command is handed over, or
        /// string.Empty when no configuration exists. Callers can treat an empty result as "not
        /// sent".
        /// </summary>
        public string Execute(ApiCommand command)
        {
            if (config == null)
            {
                logger.Error("Api configuration is invalid !");
                return string.Empty;
            }

            obsoleteCommunicatorForThirdPartyWithConnector.Execute(command);
            return command.Identification.Id;
        }

        /// <summary>
        /// Deserializes the settings with the JSON helper and logs them serialized again at Debug
        /// level, so the log shows what was actually parsed.
        /// </summary>
        private ApiCommunicatorSettings ReadConfiguration(string path)
        {
            logger.Debug("ReadConfiguration");

            var jsonService = ApiFactory.CreateJsonMakerForApiConfiguration();
            var setting = jsonService.ReadJson<ApiCommunicatorSettings>(path);

            logger.Debug(jsonService.GetJsonString(setting));

            return setting;
        }

        private void InitializeObsoleteCommunicator(string pathToConfigurationFile)
        {
            // Config is assigned before Init, so the communicator receives the same instance later
            // checked by Execute.
            config = ReadConfiguration(pathToConfigurationFile);
            obsoleteCommunicatorForThirdPartyWithConnector.Init(config, OnNewApiResponse);
        }
        /// <summary>
        /// Unlike the obsolete Init, this also starts the connector communicator and forwards its
        /// messages to MessageReceivedFromConnector.
        /// </summary>
        public ApiCommunicatorSettings InitializeThroughJalvaVex(string pathToConfigurationFile)
        {
            if (string.IsNullOrWhiteSpace(pathToConfigurationFile) || !File.Exists(pathToConfigurationFile))
            {
                throw new FileNotFoundException($"Unable to find configuration file created by JalvaVex. Provided argument was '{pathToConfigurationFile}'");
            }

            try
            {
                InitializeObsoleteCommunicator(pathToConfigurationFile);
                communicatorForThirdPartyWithConnector.Initialize(config);
                communicatorForThirdPartyWithConnector.MessageReceived += OnMessageReceivedFromConnector;
            }
            catch (Exception exception) when (exception is ArgumentException || exception is InvalidOperationException)
            {
                logger.Error(exception.Message);
                return null;
            }

            logger.Info("Third party connection started");
            return config;
        }

        public ApiCommunicatorSettings InitializeThroughThirdParty(RegisterCommand registration, string jalvaVexTempFolder)
        {
            logger.Debug("Initializing ThirdPartySdkIntegrator through third party");

            // Each folder sits under the registration's working folder. For example, a working
            // folder D:\W gives D:\W\Read, D:\W\Write and D:\W\Temp.
            config = new ApiCommunicatorSettings(
                Path.Combine(registration.WorkingFolder, "Read"),
                Path.Combine(registration.WorkingFolder, "Write"),
                Path.Combine(registration.WorkingFolder, "Temp"),
                processService.GetProcessIdByName("DraneNia.ThirdParty.Business.ThirdPartyConnector"));

            // A process id of -1 here means no process with that name was found, so setup stops
            // with an exception before any communicator is initialized.
            if (config.CommunicatorProcessId == -1)
            {
                logger.Error("Failed to find ThirdPartyConnector process");
                throw new InvalidOperationException("The Third Party API does not seem to be up and running yet in JalvaVex. (E_CONNECTOR_PROCESS_NOT_FOUND)");
            }

            // The communicator is initialized before the temporary handler is attached and the
            // registration is sent, so the reply can be received.
            communicatorForThirdPartyWithConnector.Initialize(config);

            var waitHandle = new ManualResetEvent(false);
            ApiCommunicatorMessageReceivedHandler messageHandler = (_, message) =>
            {
                // Only a successful reply whose Identifier matches this registration releases the
                // wait. Any other message makes the handler throw OperationCanceledException
                // carrying that message's text, and the wait is not signalled.
                if (message.Status == ApiMessageStatus.ProcessedWithSuccess && message.Identifier == registration.Identifier)
                {
                    logger.Info(message.Message);
                    waitHandle.Set();
                }
                else
                {
                    throw new OperationCanceledException(message.Message);
                }
            };

            communicatorForThirdPartyWithConnector.MessageReceived += messageHandler;
            waitHandle.Reset();

            bool receivedHandleSignal;
            try
            {
                // GetJalvaVexReadFolder can throw InvalidOperationException here; the finally
                // block still detaches the temporary handler.
                communicatorForThirdPartyWithConnector.Send(registration, GetJalvaVexReadFolder(jalvaVexTempFolder));

                // Blocks the caller for at most 5000 ms; false means no matching success reply
                // arrived in time.
                receivedHandleSignal = waitHandle.WaitOne(5000);
            }
            finally
            {
                // The temporary handler is detached in all outcomes. On timeout, config stays set
                // even though null is returned.
                communicatorForThirdPartyWithConnector.MessageReceived -= messageHandler;
            }

            if (receivedHandleSignal)
            {
                // Permanent forwarding and the response communicator are attached only after a
                // confirmed registration.
                communicatorForThirdPartyWithConnector.MessageReceived += OnMessageReceivedFromConnector;
                obsoleteCommunicatorForThirdPartyWithConnector.Init(config, OnNewApiResponse);
                return config;
            }
            else
            {
                logger.Error("JalvaVex failed to process your registration request within the allotted time. Please try again. (E_CONNECTOR_NO_RESPONSE)");
                return null;
            }
        }

        private string GetJalvaVexReadFolder(string jalvaVexTempFolder)
        {
            // Picks the newest session folder by creation time under the ThirdPartyLink folder.
            // For example, with sessions S1 and a later-created S2 under T\ThirdPartyLink, the
            // result is T\ThirdPartyLink\S2\Read.
            var readFolder = Path.Combine(jalvaVexTempFolder, "ThirdPartyLink");
            if (!Directory.Exists(readFolder))
            {
                throw new InvalidOperationException("The Third Party API does not seem to be up and running yet in JalvaVex. (E_THIRDPARTYLINK_FOLDER_NOT_FOUND)");
            }

            var mostRecentSessionFolders = Directory.GetDirectories(readFolder)
                .Select(dir => new DirectoryInfo(dir))
                .OrderByDescending(dir => dir.CreationTime);

            // A link folder with no session subfolders is reported with its own error code,
            // separate from a missing link folder.
            if (!mostRecentSessionFolders.Any())
            {
                throw new InvalidOperationException("The Third Party API does not seem to be up and running yet in JalvaVex. (E_THIRDPARTYLINK_SESSION_FOLDER_NOT_FOUND)");
            }

            return Path.Combine(mostRecentSessionFolders.First().FullName, "Read");
        }

        private void OnMessageReceivedFromConnector(object sender, IApiMessage message)
        {
            // Re-raises connector messages with this integrator as the sender, so subscribers
            // never see the communicator itself.
            MessageReceivedFromConnector?.Invoke(this, message);
        }

        /// <summary>
        /// A true result only means the command was passed to Send while configured; it does not
        /// confirm that the command was processed.
        /// </summary>
        public bool SendCommandToJalvaVex<TCommand>(TCommand command)
            where TCommand : class, IApiMessage
        {
            if (config == null)
            {
                logger.Error("Please initialize or register your application first, before attempting to send commands.");
                return false;
            }

            communicatorForThirdPartyWithConnector.Send(command);
            return true;
        }

        public void LaunchJalvaVex(string jalvaVexTempFolder, string tortetraExecutablePath, string esaProject)
        {
            tortetraLauncherService.LaunchJalvaVex(jalvaVexTempFolder, tortetraExecutablePath, esaProject);
        }
    }
}
