/*
 * Runs the external Tortetra.OpenApiRunner.Console.exe tool on a model file and hands back the
 * running process with the path of its JSON output. Each run writes the shared ApplicationInput to
 * a new input JSON file in the working directory, together with an empty output file, and starts
 * the tool with the input path as its only argument. Any process still running from a previous run
 * is killed first. After starting, the class polls the output file until the tool reports a known
 * state, the tool exits, or about a hundred polls have passed. File logging is set up once, on the
 * first start, and then kept.
 */
using System;
using System.Diagnostics;
using System.IO;
using Tortetra.OpenApiRunner.Core.Contracts.ApplicationsIO;
using Tortetra.OpenApiRunner.Core.Contracts.Integration;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.Common.Implementation.Logs;
using DraneNia.Kernel.Common.Integration.Modules;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.AppInOut;
using DraneNia.Kernel.Common.Models.Logs;
using Guard = GarveNor.CodeContracts.Guard;

namespace Tortetra.OpenApiRunner.Core.Implementation
{
    public class DraleZoRunnerIntegratorService : IDraleZoRunnerIntegratorService
    {
        /// <summary>
        /// Created on the first Instance() call; every later call returns it, so ApplicationInput,
        /// the process and the log file are shared by all runs.
        /// </summary>
        private static DraleZoRunnerIntegratorService instance;
        private readonly BootstrapperBase bootstrapper;
        /// <summary>
        /// Holds the tool process from the latest start; KillWorkingProcess sets it back to null.
        /// </summary>
        private Process executingProcess;
        private readonly IEasyJsonMaker<OpenApiRunnerOutputJsonCore> jsonMaker;
        protected readonly ILoggerFacadeEasy loggerFacadeEasy;
        private readonly IUntilConditionWorker conditionWorker;
        private ILoggerForApp loggerApp;

        /// <summary>
        /// Rewritten field by field on every run before it is serialized into that run's input
        /// file.
        /// </summary>
        public OpenApiRunnerInputJsonCore ApplicationInput { get; } = new OpenApiRunnerInputJsonCore();

        protected DraleZoRunnerIntegratorService()
        {
            // The module is bootstrapped before the resolves below, because Container reads the
            // bootstrapper's container.
            bootstrapper = new BootstrapperBase();
            bootstrapper.Boostrapp<CommonIntegrationModule>();
            jsonMaker = Container.Resolve<IEasyJsonMaker<OpenApiRunnerOutputJsonCore>>();
            loggerFacadeEasy = Container.Resolve<ILoggerFacadeEasy>();
            conditionWorker = Container.Resolve<IUntilConditionWorker>();
        }

        public IInversionOfControlResolver Container => bootstrapper.Container;

        public static IDraleZoRunnerIntegratorService Instance()
        {
            return instance ?? (instance = new DraleZoRunnerIntegratorService());
        }

        public DraleZoRunnerIntegratorRun Run(string admModelFullPath)
        {
            return RunInternal(admModelFullPath, null, null);
        }

        public DraleZoRunnerIntegratorRun Run(string admModelFullPath, string workingDirectoryFullPath)
        {
            return RunInternal(admModelFullPath, workingDirectoryFullPath, null);
        }

        /// <summary>
        /// applicationExeFullPat is a directory: the exe file name is appended to it in
        /// RunInternal.
        /// </summary>
        public DraleZoRunnerIntegratorRun Run(string admModelFullPath, string workingDirectoryFullPath, string applicationExeFullPat)
        {
            return RunInternal(admModelFullPath, workingDirectoryFullPath, applicationExeFullPat);
        }

        /// <summary>
        /// Reads the output file of the latest run, since the path is built from the current
        /// ApplicationInput.
        /// </summary>
        public OpenApiRunnerOutputJsonCore ReadJsonOutput()
        {
            return jsonMaker.ReadJson(GetOutputJsonFilePath());
        }

        #region Orchestration

        /// <summary>
        /// Set by SetupLogging only on its first call; while it is non-null, logging is not
        /// configured again.
        /// </summary>
        private FileInfo fileInfoLogging = null;
        private FileInfo appInputFileInfo = null;
        private FileInfo appExeFileInfo = null;

        /// <summary>
        /// With Run("m.json") the working directory becomes "&lt;current dir&gt;\Temp" and the exe
        /// is "&lt;current dir&gt;\Tortetra.OpenApiRunner.Console.exe". A working directory that
        /// does not exist yet is ignored and Temp is used instead.
        /// </summary>
        private DraleZoRunnerIntegratorRun RunInternal(string admModelFullPath, string workingDirectoryFullPath, string applicationExeFullPath)
        {
            ApplicationInput.AdmConfig.AdmModelJsonFullPath = admModelFullPath;
            ApplicationInput.WorkingDirectory = Path.Combine(Environment.CurrentDirectory, "Temp");
            if (Directory.Exists(workingDirectoryFullPath))
            {
                ApplicationInput.WorkingDirectory = workingDirectoryFullPath;
            }
            // The "N" format gives 32 hex digits without hyphens, so each run gets its own input
            // file.
            appInputFileInfo = new FileInfo(Path.Combine(ApplicationInput.WorkingDirectory, $"DraleZoRunnerAppInput_{Guid.NewGuid():N}.json"));
            appExeFileInfo = new FileInfo(Path.Combine(applicationExeFullPath ?? Environment.CurrentDirectory, "Tortetra.OpenApiRunner.Console.exe"));
            // When the given directory has no exe, the current directory is tried; CheckInput
            // throws if it is missing there too.
            if (!File.Exists(appExeFileInfo.FullName))
            {
                appExeFileInfo = new FileInfo(Path.Combine(Environment.CurrentDirectory, "Tortetra.OpenApiRunner.Console.exe"));
            }
            ApplicationInput.OutputFileName = $"DraleZoRunnerAppOutput_{Guid.NewGuid():N}.json";
            // Kills a tool that is still running, so Start's guard against a running process
            // passes.
            if (IsExecutingProcessWorking()) Stop();
            Start();
            // Returns once StartProcess has finished polling; the caller gets the live process and
            // can read the output path later.
            return new DraleZoRunnerIntegratorRun(executingProcess, GetOutputJsonFilePath());
        }

        /// <summary>
        /// The order matters: input is checked before anything is written, the files exist before
        /// the process is created, and the process needs the input path for its argument.
        /// </summary>
        private OpenApiRunnerOutputJsonCore Start()
        {
            Guard.IsTrue<ArgumentException>(!IsExecutingProcessWorking(), "Process already started");
            CheckInput();
            SetupLogging();
            CreateNeeded();
            CreateProcess();
            return StartProcess();
        }

        private void SetupLogging()
        {
            if (fileInfoLogging != null)
            {
                return;
            }
            // The log file lives in the first run's working directory, even if later runs use
            // another one.
            fileInfoLogging = new FileInfo(Path.Combine(ApplicationInput.WorkingDirectory, "ProcessIntegratorService.log"));
            if (!fileInfoLogging.Exists)
            {
                if (!Directory.Exists(fileInfoLogging.DirectoryName))
                {
                    Directory.CreateDirectory(fileInfoLogging.DirectoryName);
                }
                File.WriteAllText(fileInfoLogging.FullName, $"Logging file{Environment.NewLine}");
            }
            var config = new NLog.Config.LoggingConfiguration();
            // Sends Debug through Error messages from every NLog logger to the file target, and
            // replaces any NLog configuration that is already set.
            config.AddRule(NLog.LogLevel.Debug, NLog.LogLevel.Error, new NLog.Targets.FileTarget("logfile") { FileName = fileInfoLogging.FullName }, "*");
            NLog.LogManager.Configuration = config;
            loggerApp = new LoggerForNLog(NLog.LogManager.GetLogger(nameof(LoggerForNLog)));
            // Routes messages from the container's ILogger to the NLog file as "category:message".
            Container.Resolve<ILogger>().RegisterLogAction((message, category) => loggerApp.Log($"{category}:{message}", category));
            loggerFacadeEasy.Log("Logging started", Category.Info);
        }


        private void CheckInput()
        {
            Guard.IsNotNull(ApplicationInput, nameof(ApplicationInput));
            Guard.IsNotNullOrWhiteSpace(ApplicationInput.WorkingDirectory, nameof(ApplicationInput.WorkingDirectory));
            // Throws ArgumentException when the exe chosen in RunInternal does not exist.
            Guard.IsTrue<ArgumentException>(File.Exists(GetApplicationExeFullPath()), $"File {appExeFileInfo?.Name} does not exists in directory {appExeFileInfo?.Directory?.FullName} !");
        }

        private string GetInputFilePath()
        {
            return appInputFileInfo?.FullName;
        }

        private string GetOutputJsonFilePath()
        {
            return Path.Combine(GetWorkingDirectory(), ApplicationInput.OutputFileName);
        }

        private string GetWorkingDirectory()
        {
            return ApplicationInput.WorkingDirectory;
        }

        private void Stop()
        {
            try
            {
                KillWorkingProcess();
            }
            catch (Exception exception)
            {
                // A failed kill is logged rather than thrown, so the new start still goes ahead.
                loggerFacadeEasy.Log(exception?.InnerException?.Message, Category.Exception);
            }
        }

        private void KillWorkingProcess()
        {
            if (!IsExecutingProcessWorking()) return;
            executingProcess.Kill();
            // Waits until the killed process has really exited; clearing the field then lets
            // CreateProcess build a new Process.
            executingProcess.WaitForExit();
            executingProcess = null;
        }

        private bool IsExecutingProcessWorking()
        {
            try
            {
                if (executingProcess == null || executingProcess.HasExited == true)
                {
                    return false;
                }
            }
            catch (InvalidOperationException)
            {
                return false;
            }

            return true;
        }

        private void CreateNeeded()
        {
            if (!Directory.Exists(GetWorkingDirectory()))
            {
                Directory.CreateDirectory(GetWorkingDirectory());
            }

            CreateNeededFiles();
        }

        private void CreateNeededFiles()
        {
            // The input file holds the new OutputFileName, so the tool writes to the path this
            // class polls.
            this.WriteIoJson(GetInputFilePath(), ApplicationInput);
            // A default output object is written now so that the output file exists before the
            // tool starts.
            this.WriteIoJson(GetOutputJsonFilePath(), new OpenApiRunnerOutputJsonCore());
        }

        private Process CreateProcess()
        {
            if (executingProcess == null || !IsExecutingProcessWorking())
            {
                executingProcess = new Process
                {
                    StartInfo =
                    {
                        Arguments = $"\"{GetInputFilePath()}\"",
                        FileName = GetApplicationExeFullPath()
                    }
                };
            }

            return executingProcess;
        }

        private string GetApplicationExeFullPath()
        {
            return appExeFileInfo?.FullName;
        }

        private OpenApiRunnerOutputJsonCore StartProcess()
        {
            executingProcess.Start();
            ApplicationState state = ApplicationState.Unknown;
            // Up to 100 polls with 50 ms of sleep each give about 5 seconds of waiting, plus the
            // time spent reading.
            int sleepTime = 50;
            int loop = 100;
            do
            {
                state = ReadJson(sleepTime).ApplicationState;
                loop = loop - 1;
            } while (state == ApplicationState.Unknown && loop > 0 && !executingProcess.HasExited);
            // One more read after the loop, again with a 50 ms sleep first.
            return ReadJson(sleepTime);
        }

        #endregion Orchestration

        #region IO

        private OpenApiRunnerOutputJsonCore ReadOutput()
        {
            return jsonMaker.ReadJson(GetOutputJsonFilePath());
        }

        /// <summary>
        /// An IOException, for example while the tool holds the file, or an empty file, read while
        /// the tool rewrites it, yields a new default object instead of failing the poll.
        /// </summary>
        private OpenApiRunnerOutputJsonCore ReadJson(int sleepTime)
        {
            var data = new OpenApiRunnerOutputJsonCore();
            try
            {
                System.Threading.Thread.Sleep(sleepTime);
                data = jsonMaker.ReadJson(GetOutputJsonFilePath()) ?? data;
            }
            catch (IOException)
            {
            }

            return data;
        }

        private void WriteIoJson<OpenApiRunnerInputJsonCoreOutClass>(string fullPath, OpenApiRunnerInputJsonCoreOutClass data)
            where OpenApiRunnerInputJsonCoreOutClass : class
        {
            // A JSON maker is resolved for each data type, so the input and the output file use
            // separate serializers.
            var jsonMakerIo = Container.Resolve<IEasyJsonMaker<OpenApiRunnerInputJsonCoreOutClass>>();
            jsonMakerIo.WriteJson(fullPath, data);
        }

        #endregion IO
    }
}
