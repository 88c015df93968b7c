using System;
using System.IO;
using DraneNia.JalvaVex.Conversion.Implementation.Utils.Processes;
using DraneNia.JalvaVex.Conversion.Implementation.Utils.WindowsRegistry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// Handles registry interaction with Zennelia and launching Zennelia
    /// </summary>
    public sealed class ZenneliaLauncher : IZenneliaLauncher
    {
        /// <summary>
        /// The value name under the registry key that holds the installation directory.
        /// </summary>
        private const string registryKey = "ZenneliaExe";
        /// <summary>
        /// This path is under WOW6432Node, so it is the 32-bit registry view on 64-bit Windows.
        /// </summary>
        private const string registryPath = @"SOFTWARE\WOW6432Node\Dormebex Engineering Group\Zennelia";
        private const string zenneliaBimConnectorExecutable = "FL.Fbc.exe";

        private readonly IWindowsRegistryService windowsRegistryService;
        private readonly IProcessService processService;

        public ZenneliaLauncher(IWindowsRegistryService windowsRegistryService, IProcessService processService)
        {
            this.windowsRegistryService = windowsRegistryService;
            this.processService = processService;
        }

        /// <summary>
        /// Creates Zennelia bim connector configuration in the temp directory with sets the Guid provided as a selected element/Node in Zennelia
        /// </summary>
        /// <param name="selectedElementId">Guid of the member that should be pre-selected as selected element in Zennelia</param>
        /// <returns>Full path of the create configuration file</returns>
        public string CreateZenneliaBimConnectorConfigurationFile(Guid selectedElementId)
        {
            // {0} is replaced with the Guid. The XML declaration is the first line of the
            // file.
            const string zenneliaBimConnectorConfigTemplate = @"<?xml version=""1.0"" encoding=""utf-8""?>
<BimConnectorConfiguration>
    <ExportTarget>
        <ZenneliaApplication>MWX</ZenneliaApplication>
    </ExportTarget>
    <ElementPreSelection>
        <Guid>{0}</Guid>
    </ElementPreSelection>
</BimConnectorConfiguration>";

            string configuration = string.Format(zenneliaBimConnectorConfigTemplate, selectedElementId);
            // The file name is derived from the Guid, so exporting the same element again
            // overwrites the previous config. For example, "<temp>\<guid>.config".
            string configurationFilePath = $@"{Path.GetTempPath()}{selectedElementId}.config";
            // The using block already disposes the writer, so Flush and Close are redundant but
            // harmless.
            using (StreamWriter sw = File.CreateText(configurationFilePath))
            {
                sw.WriteLine(configuration);
                sw.Flush();
                sw.Close();
            }

            return configurationFilePath;
        }

        /// <summary>
        /// Should Launch Zennelia bim connector and import the provided saf file
        /// </summary>
        /// <param name="safFilePath">Full file path of the .saf file that should be imported in Zennelia bim connector</param>
        /// <param name="configFilePath">Full file path of the Zennelia bim connector config file that indicates which element should be pre-selected</param>
        /// <returns>True if the exit code of Zennelia suggests a Success otherwise false</returns>
        public bool ShouldLaunchZenneliaBimConnector(string safFilePath, string configFilePath)
        {
            string zenneliaInstallationDirectory = GetZenneliaBimConnectorExecutablePath();

            // The SAF path and the config path are quoted so that paths containing spaces reach
            // the program as single arguments.
            int exitCode = processService.Start(zenneliaInstallationDirectory, false, $"\"{safFilePath}\"", $@"/config ""{configFilePath}""");

            // Only exit code 0 counts as success.
            return exitCode == 0;
        }

        private string GetZenneliaBimConnectorExecutablePath()
        {
            string zenneliaInstallationDirectory =
                windowsRegistryService.GetStringValue(WindowsRegistryStore.LocalMachine, registryPath, registryKey);
            // The executable path is built by plain concatenation, so a registry value that ends
            // in a backslash produces a doubled separator.
            string zenneliaBimConnectorExecutablePath = zenneliaInstallationDirectory + @"\" + zenneliaBimConnectorExecutable;
            return zenneliaBimConnectorExecutablePath;
        }
    }
}
