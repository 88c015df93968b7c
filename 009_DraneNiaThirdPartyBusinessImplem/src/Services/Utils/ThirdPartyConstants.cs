/*
 * Fixed names, identifiers and setting keys shared by the path makers, communicators and settings
 * lookups in this program.
 */
namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    using System;

    internal sealed class ThirdPartyConstants : IThirdPartyConstants
    {
        public string ReadFolderName { get; } = "Read";
        public string RootThirdPartyFolderName { get; } = "ThirdPartyLink";
        public string TempFolderName { get; } = "Temp";
        public string ThirdPartyConnectorExeFileName { get; } = "DraneNia.ThirdParty.Business.ThirdPartyConnector.exe";
        /// <summary>
        /// Tags the ready command that ApiEndPointCommunicator3RdPartyConnector writes during Init.
        /// </summary>
        public Guid ThirdPartyConnectorIdentifier { get; } = new Guid("AACA1D7D-2E30-4E20-BA43-80DB458A042C");
        public string ThirdPartyConnectorInputFileName { get; } = "ThirdPartyConnectorInput.json";

        /// <summary>
        /// Num of milliseconds between checks for running JalvaVex process.
        /// </summary>
        public int PollingIntervalInMillisecondsForJalvaVexProcessMonitor => 5000;

        public string WriteFolderName { get; } = "Write";

        /// <summary>
        /// The identifier of JalvaVex local application.
        /// </summary>
        public Guid JalvaVexIdentifier
        {
            // A new Guid is built on each get, but it always has the same value, so equality
            // comparisons hold. ApiEndPointCommunicatorEndPoint uses it to tag its Dispose
            // response.
            get { return new Guid("3CC6B375-27C1-4CAB-86B7-64B701E5777B"); }
        }

        public string ThirdPartyLoggingConfigFile => "DraneNiaLoggingConfig.json";

        /// <summary>
        /// This and the next two properties are setting key names, not values. They are meant for
        /// lookups such as AppSettingsService.IsEnabled.
        /// </summary>
        public string ThirdPartyConnectorAppSettingsLaunchDebugger => "LaunchDebugger";

        public string ThirdPartyConnectorAppSettingsKeyEnableExperimentalCommands => "EnableExperimentalCommands";

        public string ThirdPartyConnectorAppSettingsKeyAutoShutdownRegisteredApplications =>
            "AutoShutdownRegisteredApplications";
    }
}
