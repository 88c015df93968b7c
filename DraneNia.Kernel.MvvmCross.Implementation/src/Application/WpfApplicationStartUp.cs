/*
 * OnStartup must run before RunAppStart: it fills userSetting and inputFileJsonPath, the state
 * that RunAppStart wraps in an ApplicationContext for the tool's services. The constructor only
 * stores its collaborators. The core application reads the input and holds the business container,
 * the exporter shapes each output state, and the two delegates carry the tool's own boot steps. If
 * reading the input throws, userSetting keeps the new TInput it started with.
 */
using System;
using System.IO;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Contracts.ProcessHelp;
using DraneNia.Kernel.Common.Implementation.Json;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.AppInOut;
using DraneNia.Kernel.Common.Models.Logs;
using DraneNia.Kernel.MvvmCross.Contracts.AppStart;
using GarveNor.CodeContracts;
using MvvmCross.IoC;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace DraneNia.Kernel.MvvmCross.Implementation.Application
{
    /// <summary>
    /// Start of a tool that the host starts with its input JSON: reads the input (defaults without one),
    /// logs into its working directory, boots the business services and writes the started state to the output
    /// JSON; a failure writes the not-started state and ends the tool. The tool ends with its parent process.
    /// </summary>
    public class WpfApplicationStartUp<TInput, TOutput> : ICoreApplicationStartUp, INoIocResolve
        where TInput : ApplicationInputJsonBase, new()
        where TOutput : ApplicationOutputJsonBase, new()
    {
        private readonly IMvvmCrossCoreApplication coreApp;
        private readonly IApplicationStateExporter<TOutput> exporter;
        private readonly Action<IMvvmCrossCoreApplication> bootstrapBusiness;
        private readonly Action<IMvxIoCProvider, ApplicationContext<TInput>> runAppStart;
        private readonly string name;
        /// <summary>
        /// Starts as a new TInput, so WriteOutput and RunAppStart find an object even when reading
        /// the input throws.
        /// </summary>
        private TInput userSetting = new TInput();
        private string inputFileJsonPath;
        private IProcessActivityWatcher parentWatcher;

        public WpfApplicationStartUp(IMvvmCrossCoreApplication coreApp, IApplicationStateExporter<TOutput> exporter, Action<IMvvmCrossCoreApplication> bootstrapBusiness,
            Action<IMvxIoCProvider, ApplicationContext<TInput>> runAppStart, string name)
        {
            this.coreApp = Guard.IsNotNull(coreApp, nameof(coreApp));
            this.exporter = Guard.IsNotNull(exporter, nameof(exporter));
            this.bootstrapBusiness = Guard.IsNotNull(bootstrapBusiness, nameof(bootstrapBusiness));
            this.runAppStart = Guard.IsNotNull(runAppStart, nameof(runAppStart));
            this.name = Guard.IsNotNullOrWhiteSpace(name, nameof(name));
        }

        public void OnStartup(Action killCallBack, string[] args)
        {
            try
            {
                inputFileJsonPath = coreApp.ReadInputFilePathJson(args);
                userSetting = coreApp.ReadInputFile<TInput>(inputFileJsonPath);
                // A working directory that does not exist is replaced by a new folder under the
                // current directory, named after the tool and a 32-digit hex Guid; later runs
                // never share it.
                if (!Directory.Exists(userSetting.WorkingDirectory))
                {
                    userSetting.WorkingDirectory = Directory.CreateDirectory(Path.Combine(Environment.CurrentDirectory, name, Guid.NewGuid().ToString("N"))).FullName;
                }

                // The log can only be set up after the working directory is fixed, since its file
                // goes there. The business boot follows it.
                SetUpLog();
                bootstrapBusiness(coreApp);
                // The started state is written only after the boot returns; any exception above,
                // including one from this write, goes to the catch.
                WriteOutput(exporter.PrepareOkState(ApplicationViewState.Visible));
            }
            catch (Exception exception)
            {
                coreApp.Logger.Log(exception.Message, Category.Error);
                // WriteOutput writes nothing when the working directory does not exist, for
                // example when the input could not be read.
                WriteOutput(exporter.PrepareNotStartedState(exception));
                // With a null callback the tool keeps running after the failed start. The return
                // also skips the parent watcher.
                killCallBack?.Invoke();
                return;
            }

            // Watching needs both a positive parent id and a callback. The watcher is resolved
            // from the business container, which bootstrapBusiness has just filled.
            if (userSetting.ParentProcessId > 0 && killCallBack != null)
            {
                parentWatcher = coreApp.ContainerBusiness.Resolve<IProcessActivityWatcher>();
                parentWatcher.WatchProcess(userSetting.ParentProcessId, killCallBack, 10_000);
            }
        }

        public void RunAppStart(IMvxIoCProvider ioCProvider)
        {
            runAppStart(ioCProvider, new ApplicationContext<TInput>(userSetting, inputFileJsonPath));
        }

        private void SetUpLog()
        {
            var config = new LoggingConfiguration();
            // Each start gets its own file, for example name "Tool" gives Tool_ plus 32 hex digits
            // plus ".log". It takes levels Debug through Fatal.
            var fileTarget = new FileTarget("logfile") { FileName = Path.Combine(userSetting.WorkingDirectory, $"{name}_{Guid.NewGuid():N}.log") };
            config.AddRule(LogLevel.Debug, LogLevel.Fatal, fileTarget);
            // Assigning the configuration replaces any earlier NLog configuration of the process.
            LogManager.Configuration = config;
        }

        private void WriteOutput(TOutput output)
        {
            if (!Directory.Exists(userSetting.WorkingDirectory)) return;
            // Sets the working directory in the output, so the host learns the folder even when it
            // was created above. The file name comes from the input's OutputFileName.
            output.WorkingDirectory = userSetting.WorkingDirectory;
            new EasyJsonMaker<TOutput>().WriteJson(Path.Combine(userSetting.WorkingDirectory, userSetting.OutputFileName), output);
        }
    }
}
