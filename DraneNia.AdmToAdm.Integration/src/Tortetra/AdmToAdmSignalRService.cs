using System;
using System.Diagnostics;
using System.IO;
using DraneNia.AdmToAdm.AdmSignalR.Models;

namespace DraneNia.AdmToAdm.Integration.Tortetra
{
    /// <summary>
    /// The main program's side of the ADM-to-ADM hub: the folder of the hub programs, and the hub client it starts
    /// and ends.
    /// </summary>
    public sealed class AdmToAdmSignalRService
    {
        public const string HubClientProgram = "DraneNia.AdmToAdm.HubClient";
        private static readonly Lazy<AdmToAdmSignalRService> instance = new Lazy<AdmToAdmSignalRService>(() => new AdmToAdmSignalRService());

        public static AdmToAdmSignalRService Instance() => instance.Value;

        /// <summary>
        /// The folder of the hub programs, relative to the main program's folder unless rooted.
        /// </summary>
        public string AdmToAdmDirectory { get; private set; } = string.Empty;

        public void SetAdmToAdmDirectory(string directory)
        {
            AdmToAdmDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, directory ?? string.Empty);
        }

        /// <summary>
        /// Starts the hub client program of the hub folder for the hub and name of the configuration.
        /// </summary>
        public AdmToAdmHubClientStartResult StartHubClient(AdmToAdmHubClientStartConfig config, string testDataFilePath, bool isProduction)
        {
            var program = Path.Combine(AdmToAdmDirectory, HubClientProgram + ".exe");
            if (config == null || !File.Exists(program))
            {
                return new AdmToAdmHubClientStartResult { Message = config == null ? "No hub client configuration." : "The hub client program " + program + " is missing." };
            }

            var arguments = $"\"{config.HubUrl}\" \"{config.ClientName}\"" + (isProduction || string.IsNullOrEmpty(testDataFilePath) ? string.Empty : $" \"{testDataFilePath}\"");
            var process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, WorkingDirectory = AdmToAdmDirectory });
            return new AdmToAdmHubClientStartResult { IsStarted = process != null, ProcessId = process?.Id ?? 0 };
        }

        /// <summary>
        /// Ends a hub process; false when no such process runs.
        /// </summary>
        public bool TryKillHubProcess(int processId)
        {
            try
            {
                var process = Process.GetProcessById(processId);
                process.Kill();
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }
    }
}
