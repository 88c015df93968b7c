/*
 * Sets out what a third party calls to work with the analysis program. It can start either from a
 * configuration file or from a registration command. Its commands read or write SAF files for
 * everything or for a selection, run any ApiCommand, send any API message, or launch the program.
 * Results arrive through the three events. The two Init overloads are marked obsolete in favour of
 * the event-based start.
 */
using System;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Delegates;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Models.Infrastructure;

namespace DraneNia.ThirdParty.SDK.Services.Integration
{
    /// <summary>
    /// A third party's link with the analysis program: SAF commands and their responses, and messages.
    /// </summary>
    public interface IThirdPartySdkIntegrator : IDisposable
    {
        /// <summary>
        /// Raised for responses to commands. It takes the place of the response callback of the
        /// obsolete Init.
        /// </summary>
        event JalvaVexThirdPartyApiResponseReceived JalvaVexThirdPartyApiResponseReceived;

        event JalvaVexThirdPartyProjectSwitched JalvaVexThirdPartyProjectSwitched;

        event MessageReceivedFromConnectorHandler MessageReceivedFromConnector;

        string ActualProjectBackUpFolder { get; }

        [Obsolete("Please use Init(string) and register for JalvaVexThirdPartyApiResponseReceived and JalvaVexThirdPartyProjectSwitched events")]
        ApiCommunicatorSettings Init(string userConfigPath, Action<ApiResponse> userCallbackInput, Action<ProjectSwitchContext> userProjectSwitchCallBackInput);

        [Obsolete("Please use InitializeThroughJalvaVex(string) and register for JalvaVexThirdPartyApiResponseReceived and JalvaVexThirdPartyProjectSwitched events")]
        ApiCommunicatorSettings Init(string userConfigPath);

        ApiCommunicatorSettings InitializeThroughJalvaVex(string pathToConfigurationFile);

        /// <summary>
        /// Takes a registration command and the program's temp folder instead of a configuration
        /// file path.
        /// </summary>
        ApiCommunicatorSettings InitializeThroughThirdParty(RegisterCommand registration, string jalvaVexTempFolder);

        void ExecuteRequestBackUpFolder();

        string ExecuteReadAllSaf(ApiFileInfo fileInfo, ApiResultSetting resultSetting);

        string ExecuteReadEndPointSelectionSaf(ApiFileInfo fileInfo, ApiResultSetting resultSetting, ApiExportSetting exportSetting);

        /// <summary>
        /// Unlike the other read and write commands, this one returns nothing.
        /// </summary>
        void ExecuteReadThirdPartySelectionSaf(ApiFileInfo fileInfo, ApiSelection selection, ApiResultSetting resultSetting, ApiExportSetting exportSetting);

        string ExecuteWriteSafAll(ApiFileInfo fileInfo);

        string ExecuteWriteSafSelection(ApiFileInfo fileInfo);

        string Execute(ApiCommand command);

        bool SendCommandToJalvaVex<TCommand>(TCommand command) where TCommand : class, IApiMessage;

        void LaunchJalvaVex(string jalvaVexTempFolder, string tortetraExecutablePath, string esaProject);
    }
}
