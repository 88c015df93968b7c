/*
 * Contracts for the helpers both sides of the link share: agreed names and ids, folder and
 * settings creation, starting and watching third-party processes, reading app settings and writing
 * marker files. They hold no state. The shared types are ThirdPartyCommunicatorInput,
 * ApiCommunicatorSettings, DirectoryInfo and Process, which one member returns and another takes.
 */
namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    using System;
    using System.Diagnostics;
    using System.IO;

    using DraneNia.ThirdParty.Business.Implementation.Models.Api;
    using DraneNia.ThirdParty.Business.Implementation.Models.Input;
    using DraneNia.ThirdParty.SDK.Models.Configuration;
    using DraneNia.ThirdParty.SDK.Services.Communication;

    /// <summary>
    /// The names and ids that both sides of the link agree on.
    /// </summary>
    internal interface IThirdPartyConstants
    {
        string ReadFolderName { get; }

        string RootThirdPartyFolderName { get; }

        string TempFolderName { get; }

        string ThirdPartyConnectorExeFileName { get; }

        Guid ThirdPartyConnectorIdentifier { get; }

        string ThirdPartyConnectorInputFileName { get; }

        int PollingIntervalInMillisecondsForJalvaVexProcessMonitor { get; }

        string WriteFolderName { get; }

        Guid JalvaVexIdentifier { get; }

        string ThirdPartyLoggingConfigFile { get; }

        /// <summary>
        /// These are key names, not values; IAppSettingsService takes such keys as strings in
        /// IsEnabled, HasKey and GetKey.
        /// </summary>
        string ThirdPartyConnectorAppSettingsLaunchDebugger { get; }

        string ThirdPartyConnectorAppSettingsKeyEnableExperimentalCommands { get; }

        string ThirdPartyConnectorAppSettingsKeyAutoShutdownRegisteredApplications { get; }
    }

    internal interface IThirdPartyPathMaker
    {
        /// <summary>
        /// ThirdPartyExeInputJson, CreateAll and CreateApiConfiguration take a uniqueId with the
        /// input, while CreateApiCommunicatorSettings takes the input alone.
        /// </summary>
        string ThirdPartyExeInputJson(ThirdPartyCommunicatorInput input, string uniqueId);

        void CreateAll(ThirdPartyCommunicatorInput input, string uniqueId);

        ApiCommunicatorSettings CreateApiConfiguration(ThirdPartyCommunicatorInput input, string uniqueId);

        ApiCommunicatorSettings CreateApiCommunicatorSettings(ThirdPartyCommunicatorInput input);
    }

    internal interface IEndPointPathMaker
    {
        string DeterminePathForConnectorSettings(ApiCommunicatorSettings input);

        string CreateRootWorkingDirectoryForThirdPartyApplication(DirectoryInfo sessionDirectory, string thirdPartyName);

        /// <summary>
        /// Returns the DirectoryInfo that CreateRootWorkingDirectoryForThirdPartyApplication and
        /// CreateApiCommunicatorSettings take as sessionDirectory.
        /// </summary>
        DirectoryInfo CreateSessionDirectory(string tempFullPath, string uniqueId);

        ApiCommunicatorSettings CreateApiCommunicatorSettings(DirectoryInfo sessionDirectory);
    }

    internal interface IThirdPartyStarter
    {
        /// <summary>
        /// The returned Process is what IsExecutingProcessWorking and KillWorkingProcess take.
        /// </summary>
        Process StartThirdParty(ThirdPartyCommunicatorInput input, string uniqueId);

        bool IsExecutingProcessWorking(Process thirdPartyProcess);

        void KillWorkingProcess(Process thirdPartyProcess);
    }

    internal interface IAppSettingsService
    {
        bool IsEnabled(string key);

        bool HasKeys();

        bool HasKey(string key);

        string GetKey(string key);
    }

    internal interface IMarkerFileService
    {
        void CreateMarkerFile(string folderPath);
    }

    /// <summary>
    /// Has the same two members as IThirdPartyStarter.
    /// </summary>
    [Obsolete("Merged with IProcessService")]
    internal interface IProcessUtils
    {
        bool IsExecutingProcessWorking(Process thirdPartyProcess);

        void KillWorkingProcess(Process thirdPartyProcess);
    }

    /// <summary>
    /// The analysis program's end of the command link with the connector; tells when the connector listens.
    /// </summary>
    internal interface IObsoleteCommunicatorForJalvaVexWithConnector : IApiCommunicator<ApiEndPointCommand, ApiEndPointResponse>
    {
        /// <summary>
        /// The communicator itself is IApiCommunicator closed over ApiEndPointCommand and
        /// ApiEndPointResponse; this interface adds only an event with a plain EventHandler.
        /// </summary>
        event EventHandler OnThirdPartyConnectorReady;
    }
}
