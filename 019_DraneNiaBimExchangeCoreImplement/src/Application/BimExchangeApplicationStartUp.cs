/*
 * Performs process start-up before the MvvmCross application runs. It reads the input path from
 * the arguments, loads or defaults the user setting, and repairs missing directories. It then sets
 * up file logging, boots the business container, creates missing folders and the input file, and
 * writes a Started output. If any step throws, it tries to write a NotStarted output holding the
 * exception message and then kills the process. After success it may watch the parent process, and
 * RunAppStart later passes the setting and input path into the application context.
 */
namespace DraneNia.BimExchange.Core.Implementation.Application
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using MvvmCross.IoC;
    using NLog;
    using NLog.Config;
    using NLog.Targets;
    using DraneNia.BimExchange.Core.Contracts.Application;
    using DraneNia.BimExchange.Core.Implementation.Infrastructure;
    using DraneNia.BimExchange.Core.Models.AppInOut;
    using DraneNia.BimExchange.Core.Models.Infrastructure;
    using DraneNia.Kernel.Common.Contracts.Integration;
    using DraneNia.Kernel.Common.Contracts.Ioc;
    using DraneNia.Kernel.Common.Contracts.Json;
    using DraneNia.Kernel.Common.Contracts.ProcessHelp;
    using DraneNia.Kernel.Common.Models.App;
    using DraneNia.Kernel.MvvmCross.Contracts.AppStart;
    using DraneNia.Kernel.MvvmCross.Implementation.Application;
    using DraneNia.Kernel.ModelExchangerExtension.Integration.Modules;

    public sealed class BimExchangeApplicationStartUp : ICoreApplicationStartUp, INoIocResolve
    {
        private BimExchangeInputJsonCore userSetting;

        private string inputFileJsonPath;

        private IProcessActivityWatcher? parentWatcher;

        private readonly IBimExchangeApplicationStateExporter exporter;

        private readonly IMvvmCrossCoreApplication coreApp;

        /// <summary>
        /// Computed once per instance as a fresh GUID folder under the current directory, so each
        /// start gets its own default working directory.
        /// </summary>
        private readonly string defaultWorkingDirectory = GetWorkingDir();

        private readonly BimExchangeConstants constants = new BimExchangeConstants();

        public BimExchangeApplicationStartUp(
            IMvvmCrossCoreApplication coreApp, 
            IBimExchangeApplicationStateExporter exporter)
        {
            this.coreApp = GarveNor.CodeContracts.Guard.IsNotNull(coreApp, nameof(coreApp));
            this.exporter = GarveNor.CodeContracts.Guard.IsNotNull(exporter, nameof(exporter));
        }

        public void OnStartup(Action killCallBack, string[] args)
        {
            try
            {
                this.ReadUserInput(args);
                this.CheckInput();
                try
                {
                    this.SetUpLog4net();
                    this.coreApp.BoostrappBusiness<ModelExchangerExtensionIntegrationModule>();
                    this.PrepareFiles();
                    this.WriteIOJson(this.GetOutputFullPath(), this.exporter.PrepareOkState(ApplicationViewState.Visible));
                }
                catch (Exception ex)
                {
                    // The message is logged and the exception rethrown, so the outer handler
                    // writes the failure state.
                    this.coreApp.Logger.Log(ex.Message, Kernel.Common.Models.Logs.Category.ERROR);
                    throw;
                }
            }
            catch (Exception exception)
            {
                // Even if reporting fails, the kill in finally runs, so the process does not
                // continue after a start-up error.
                try
                {
                    // The JSON writer comes from the business container; booting it again is a no-op.
                    this.coreApp.BoostrappBusiness<ModelExchangerExtensionIntegrationModule>();
                    // The working directory may not exist yet if the failure came before
                    // PrepareFiles, so it is created before the output is written.
                    Directory.CreateDirectory(this.userSetting.Shared.WorkingDirectory);
                    this.WriteIOJson(this.GetOutputFullPath(), this.exporter.PrepareNotStartedState(exception));
                }
                finally
                {
                    Process.GetCurrentProcess().Kill();
                }
            }

            // Reached only when start-up succeeded.
            this.WatchParentProcess(killCallBack);
        }

        private void WatchParentProcess(Action killCallBack)
        {
            // Watching starts only for a positive parent id, and the watcher receives the kill
            // callback to invoke.
            if (this.userSetting.Shared.ParentProccessId > 0)
            {
                this.parentWatcher = this.coreApp.ContainerBusiness.Resolve<IProcessActivityWatcher>();
                this.parentWatcher.WatchProcess(this.userSetting.Shared.ParentProccessId, killCallBack, 10_000);
            }
        }

        public void RunAppStart(IMvxIoCProvider ioCProvider)
        {
            BimExchangeApplication.RunAppStart(ioCProvider, new BimExchangeApplicationContext(this.userSetting, this.inputFileJsonPath));
        }

        /// <summary>
        /// Defaults are built first. When the arguments yield a path, the file contents replace
        /// them entirely, so the directory values may be invalid until CheckInputDirectories runs.
        /// </summary>
        private void ReadUserInput(string[] args)
        {
            this.userSetting = this.PrepareDefaultUserSetting();
            this.inputFileJsonPath = this.coreApp.ReadInputFilePathJson(args);

            if (this.inputFileJsonPath != null)
            {
                this.userSetting = this.coreApp.ReadInputFile<BimExchangeInputJsonCore>(this.inputFileJsonPath);
            }
        }

        private BimExchangeInputJsonCore PrepareDefaultUserSetting()
        {
            BimExchangeInputJsonCore returnValue = new BimExchangeInputJsonCore();
            returnValue.Shared.WorkingDirectory = this.defaultWorkingDirectory;
            returnValue.Shared.WorkingSharedDirectory = GetWorkingDirShared();
            returnValue.Shared.ModelDataIn.ModelFileName = "BimExchange_model_in.json";
            return returnValue;
        }

        private void CheckInput()
        {
            this.CheckInputDirectories();
            // A null or nonexistent input path falls back to the constant input file name in the
            // working directory, and PrepareFiles creates that file if it is absent.
            if (!File.Exists(this.inputFileJsonPath))
            {
                this.inputFileJsonPath = Path.Combine(this.userSetting.Shared.WorkingDirectory, this.constants.InputJsonFileName);
            }
        }

        /// <summary>
        /// Only directories that don't exist are reset to defaults; existing ones from the input
        /// are kept.
        /// </summary>
        private void CheckInputDirectories()
        {
            if (!Directory.Exists(this.userSetting.Shared.WorkingDirectory))
            {
                this.userSetting.Shared.WorkingDirectory = this.defaultWorkingDirectory;
            }

            if (!Directory.Exists(this.userSetting.Shared.WorkingSharedDirectory))
            {
                this.userSetting.Shared.WorkingSharedDirectory = GetWorkingDirShared();
            }
        }

        private string GetOutputFileName() => this.constants.OutputJsonFileName;

        private string GetOutputFullPath() => Path.Combine(this.userSetting.Shared.WorkingDirectory, this.GetOutputFileName());

        private void SetUpLog4net()
        {
            LoggingConfiguration config = new LoggingConfiguration();
            // A new GUID per start means each run writes a separate log file in the working
            // directory.
            FileTarget fileTarget = new FileTarget("logfile") { FileName = Path.Combine(this.userSetting.Shared.WorkingDirectory, $"BimExchange_WPF_{Guid.NewGuid():N}.log") };
            LogLevel levelDebug = this.coreApp.Logger.GetLevelForCategory(this.userSetting.LogLevel);
            // Logs everything from the level mapped from the input's LogLevel up to Fatal.
            config.AddRule(levelDebug, LogLevel.Fatal, fileTarget);
            LogManager.Configuration = config;
        }

        private void PrepareFiles()
        {
            if (!Directory.Exists(this.userSetting.Shared.WorkingDirectory))
            {
                Directory.CreateDirectory(this.userSetting.Shared.WorkingDirectory);
            }

            if (!Directory.Exists(this.userSetting.Shared.WorkingSharedDirectory))
            {
                Directory.CreateDirectory(this.userSetting.Shared.WorkingSharedDirectory);
            }

            // Writes the current user setting, defaults included, as the input file. This needs
            // the business container already booted.
            if (!File.Exists(this.inputFileJsonPath))
            {
                this.WriteIOJson(this.inputFileJsonPath, this.userSetting);
            }
        }

        private static string GetWorkingDir() => Path.Combine(Environment.CurrentDirectory, $"BimExchange_WPF", $"{Guid.NewGuid():N}");

        /// <summary>
        /// A fixed folder shared by every instance, unlike the GUID-based working directory.
        /// </summary>
        private static string GetWorkingDirShared() => Path.Combine(Environment.CurrentDirectory, $"BimExchange_Shared_WPF");

        /// <summary>
        /// Resolves the writer from the business container on every call, so BoostrappBusiness must
        /// have run before.
        /// </summary>
        private void WriteIOJson<TInputOutClass>(string fullPath, TInputOutClass data)
            where TInputOutClass : class
        {
            IEasyJsonMaker<TInputOutClass> jsonMaker = this.coreApp.ContainerBusiness.Resolve<IEasyJsonMaker<TInputOutClass>>();
            jsonMaker.WriteJson(fullPath, data);
        }
    }
}
