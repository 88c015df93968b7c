/*
 * Starts the JalvaVex executable on a project and blocks until it reports readiness.
 * LaunchJalvaVex returns at once if JalvaVex and the connector process are both running, and
 * throws if only one of them is. Otherwise it validates its inputs, starts the executable and
 * polls until both processes run and a marker file appears in the newest session folder under the
 * temp folder's ThirdPartyLink directory. File, directory and process access all go through
 * injected services, and failures surface as exceptions whose messages carry an E_ code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using DraneNia.ThirdParty.SDK.Services;

namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    internal sealed class TortetraLauncherService : ITortetraLauncherService
    {
        /// <summary>
        /// Process names are given without .exe because GetProcessesByName matches names without
        /// the extension.
        /// </summary>
        const string nordevanProcessName = "JalvaVex";
        const string connectorProcessName = "DraneNia.ThirdParty.Business.ThirdPartyConnector";
        const string thirdPartyLinkDirName = "ThirdPartyLink";
        const string markerFileName = "MarkerFile.txt";
        const string nordevanProcessExeName = "JalvaVex.exe";
        
        private IFileService fileService;
        private IDirectoryService directoryService;
        private IProcessService processService;
        
        public int PollRate { get; set; } = 1000;
        /// <summary>
        /// This is the overall readiness timeout in milliseconds; the default of 3600000 is one
        /// hour.
        /// </summary>
        public int MaxTimeout { get; set; } = 3600000;
        
        internal TortetraLauncherService(
            IFileService fileService, 
            IDirectoryService directoryService,
            IProcessService processService)
        {
            this.fileService = fileService;
            this.directoryService = directoryService;
            this.processService = processService;
        }

        public void LaunchJalvaVex(string jalvaVexTempFolder, string jalvaVexInstallationFolder, string esaProject)
        {
            // The running-check comes before input validation, so an already running pair is
            // accepted even with empty arguments.
            if (JalvaVexIsRunningCorrectly())
            {
                return;
            }

            GuardLaunchJalvaVexInput(jalvaVexTempFolder, jalvaVexInstallationFolder, esaProject);

            string tortetraExecutablePath = GetJalvaVexExecutablePath(jalvaVexInstallationFolder);

            Process nordevanProcess = StartNORDEVANProcess(esaProject, tortetraExecutablePath);
            if (nordevanProcess == null)
            {
                throw new InvalidOperationException("Unable to start JalvaVex from '" + tortetraExecutablePath + "'. (E_LAUNCH_NORDEVAN_FAILED)");
            }

            // This blocks the calling thread; with the defaults it polls once a second for up to
            // an hour.
            bool initialized = WaitFor(() => JalvaVexIsInitialized(jalvaVexTempFolder), TimeSpan.FromMilliseconds(MaxTimeout));
            
            if (!initialized)
            {
                throw new TimeoutException($"Unable to start JalvaVex in allotted time ({MaxTimeout} ms). (E_LAUNCH_NORDEVAN_TIMEOUT)");
            }
        }

        private void GuardLaunchJalvaVexInput(string jalvaVexTempFolder, string tortetraExecutablePath, string esaProject)
        {
            if (string.IsNullOrEmpty(jalvaVexTempFolder))
            {
                throw new ArgumentException("Cannot start JalvaVex without a path to its temp folder. (E_LAUNCH_NO_TEMP)");
            }
            
            if (string.IsNullOrEmpty(tortetraExecutablePath))
            {
                throw new ArgumentException("Cannot start JalvaVex without a path to its installation folder. (E_LAUNCH_NO_EXECUTABLE)");
            }
            
            if (string.IsNullOrEmpty(esaProject))
            {
                throw new ArgumentException("Cannot start JalvaVex without a path to .esa project to start with. (E_LAUNCH_NO_PROJECT)");
            }
        }

        private bool JalvaVexIsRunningCorrectly()
        {
            if (ProcessesAreBothRunning())
            {
                return true;
            }

            // This is reached only when the two are not both running, so a true result means
            // exactly one is, and that mixed state is treated as an error.
            if (OnlyOneProcessIsRunning())
            {
                throw new InvalidOperationException("JalvaVex or the connector seems to be running without the other. (E_NORDEVAN_OR_CONNECTOR_RUNNING_WITHOUT_THE_OTHER)");
            }

            return false;
        }

        private bool ProcessesAreBothRunning()
        {
            return processService.GetProcessesByName(nordevanProcessName).Length != 0 &&
                   processService.GetProcessesByName(connectorProcessName).Length != 0;
        }

        private bool OnlyOneProcessIsRunning()
        {
            // The XOR of the two "none found" tests is true only when exactly one process name has
            // no match.
            return (processService.GetProcessesByName(nordevanProcessName).Length == 0) ^
                   (processService.GetProcessesByName(connectorProcessName).Length == 0);
        }

        private bool JalvaVexIsInitialized(string jalvaVexTempFolder)
        {
            // The process checks come first, so the folder scan runs only once both processes
            // exist.
            if (!ProcessesAreBothRunning())
            {
                return false;
            }
            
            string linkingFolder;
            try
            {
                linkingFolder = FindSessionDirectory(jalvaVexTempFolder);
            }
            catch (DirectoryNotFoundException)
            {
                // A missing ThirdPartyLink or session folder just means not ready yet, and WaitFor
                // keeps polling.
                return false;
            }

            return fileService.Exists(Path.Combine(linkingFolder, markerFileName));
        }

        private string GetJalvaVexExecutablePath(string jalvaVexInstallationFolder)
        {
            string result = Path.Combine(jalvaVexInstallationFolder, nordevanProcessExeName);
            
            if (!fileService.Exists(result))
            {
                throw new FileNotFoundException("Cannot find JalvaVex.exe in '" + jalvaVexInstallationFolder + "' (E_LAUNCH_EXE_MISSING)");
            }
            
            return result;
        }
        
        private Process StartNORDEVANProcess(string esaProject, string tortetraExePath)
        {
            // Surrounding quotes are trimmed and then added once: proj.esa and "proj.esa" both
            // yield the arguments "proj.esa" -ExternalLink, so a path with spaces stays one
            // argument.
            string args = "\"" + esaProject.Trim('"') + "\" -ExternalLink";
            
            var startInfo = new ProcessStartInfo(tortetraExePath, args);

            return processService.Start(startInfo);
        }

        private bool WaitFor(Func<bool> condition, TimeSpan timeoutIn)
        {
            var blocker = new ManualResetEvent(false);

            int timeoutInMs = (int)timeoutIn.TotalMilliseconds;

            int totalWaitInMs = 0;

            // The condition is checked before each wait, and nothing signals blocker, so WaitOne
            // always sleeps the full PollRate. With PollRate 1000 and MaxTimeout 3000, checks run
            // at about 0, 1 and 2 s. After the third the total is 3000, one more 1 s wait runs
            // before the loop test fails, and false returns after about 3 s.
            do
            {
                bool mustStop = condition.Invoke();

                if (mustStop)
                {
                    return true;
                }

                totalWaitInMs += PollRate;
            }
            while (!blocker.WaitOne(PollRate) && totalWaitInMs < timeoutInMs);

            return false;
        }

        private string FindSessionDirectory(string jalvaVexTempFolder)
        {
            string tpLinkPath = Path.Combine(jalvaVexTempFolder, thirdPartyLinkDirName);
            
            if (!directoryService.Exists(tpLinkPath))
            {
                throw new DirectoryNotFoundException("Directory 'ThirdPartyLink' was not found in provided Temp folder '" + jalvaVexTempFolder + "'. (E_THIRDPARTYLINK_FOLDER_MISSING)");
            }

            // The newest folder by CreationTime comes first; the directory list is fetched once,
            // and Any and First each sort it again.
            var lastCreatedFolder = directoryService
                .GetDirectories(tpLinkPath)
                .Select(dir => new DirectoryInfo(dir))
                .OrderByDescending(dir => dir.CreationTime);

            // An empty ThirdPartyLink folder raises the same DirectoryNotFoundException as a
            // missing one.
            if (!lastCreatedFolder.Any())
            {
                throw new DirectoryNotFoundException("Directory '" + tpLinkPath + "' doesn't contain any session folder. (E_SESSION_FOLDER_MISSING)");
            }
            
            return lastCreatedFolder.First().FullName;
        }
        
    }
}
