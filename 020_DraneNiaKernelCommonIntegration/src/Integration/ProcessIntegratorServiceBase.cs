/*
 * Runs an external executable as a child process and talks to it through two JSON files in the
 * working directory plus a named pipe server. Start validates the input, configures NLog in the
 * shared directory, starts the pipe server under the connection key, writes the input file and a
 * blank output file, then launches the process and polls the output file until a state is
 * reported. The StartSwitch methods reuse a live child whose output says Initializing: they
 * rewrite the input and send a context-switch pipe message, and otherwise they restart the child.
 * The wait methods then block until the child sends the switch message back. The process, pipe
 * server and input are mutable state held by one lazily created static instance per derived type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using NLog.Config;
using NLog.Targets;
using NLog;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Models.AppInOut;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Contracts.Communication;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.Common.Implementation.Logs;
using DraneNia.Kernel.Common.Implementation.Extensions;
using DraneNia.Kernel.Common.Models.Logs;
using DraneNia.Kernel.Common.Models.Integration;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Integration.Modules;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Models.Application;

#nullable disable

namespace DraneNia.Kernel.Common.Integration.Integration
{
    /// <summary>
    /// TSingleton is the derived class itself, so each derived service gets its own static instance
    /// field, and the new() constraint lets Instance construct it.
    /// </summary>
    public abstract class ProcessIntegratorServiceBase<TSingleton, TInput, TOutput> : IProcessIntegratorServiceBase<TSingleton, TInput, TOutput>, IProcessIntegratorServiceEasy<TSingleton, TInput, TOutput>, INoIocResolve
        where TSingleton : ProcessIntegratorServiceBase<TSingleton, TInput, TOutput>, new()
        where TInput : ApplicationInputJsonBase, new()
        where TOutput : ApplicationOutputJsonBase, new()
    {
        /// <summary>
        /// Static per closed generic type, so Bimcloud and SafExchange services keep separate
        /// instances.
        /// </summary>
        private static TSingleton instance;
        private readonly BootstrapperBase bootstrapper;
        private Process executingProcess;
        private TInput applicationInput = new();
        private readonly IEasyJsonMaker<TInput> jsonMakerInput;
        private readonly IEasyJsonMaker<TOutput> jsonMaker;
        private IPipeServer pipeServer;
        protected readonly ILoggerFacadeEasy loggerFacadeEasy;
        private readonly IUntilConditionWorker conditionWorker;
        /// <summary>
        /// Null until SetupLogging first runs, after which logging is never reconfigured, so the
        /// log file stays under the WorkingDirectoryShared of the first Start.
        /// </summary>
        private FileInfo fileInfoLogging;


        private ILoggerForApp loggerApp;

        /// <summary>
        /// Each instance boots its own container with CommonIntegrationModule and resolves its
        /// collaborators from it once. The pipe server is the only one replaced later, in Stop.
        /// </summary>
        protected ProcessIntegratorServiceBase()
        {

            this.bootstrapper = new BootstrapperBase();
            this.bootstrapper.Boostrapp<CommonIntegrationModule>();
            this.jsonMakerInput = Container.Resolve<IEasyJsonMaker<TInput>>() ;
            this.jsonMaker = Container.Resolve<IEasyJsonMaker<TOutput>>();
            this.pipeServer = Container.Resolve<IPipeServer>();
            this.loggerFacadeEasy = Container.Resolve<ILoggerFacadeEasy>();
            this.conditionWorker = Container.Resolve<IUntilConditionWorker>();
        }

        public DraneNia.Kernel.Common.Contracts.Ioc.IInversionOfControlResolver Container => this.bootstrapper.Container;

        /// <summary>
        /// Method that return static insance of specific application service
        /// </summary>
        public static IProcessIntegratorServiceBase<TSingleton,TInput,TOutput> Instance()
        {
#pragma warning disable S2696 // Instance members should not write to "static" fields
            // Created on the first call and returned unchanged afterwards.
            instance ??= new TSingleton();
#pragma warning restore S2696 // Instance members should not write to "static" fields
            return instance;
        }

        /// <summary>
        /// Returns the static instance of specific application service through the simplified interface.
        /// </summary>
        public static IProcessIntegratorServiceEasy<TSingleton,TInput,TOutput> InstanceEasy()
        {
            return Instance();
        }


        public TInput ApplicationInput { get => applicationInput;
            // Null is rejected by the guard. Otherwise the caller's object is stored by reference,
            // so later edits to it are seen here.
            set => applicationInput = Guard.IsNotNull(value, nameof(ApplicationInput)); } 

        /// <summary>
        /// All InputApplication
        /// </summary>

        public void ReadApplicationInput()
        {
            string inputJsonPath = GetInputFilePath();
            // Replaces the whole input object. The path is built from the current input's
            // WorkingDirectory and InputFileName, so those must already be set.
            applicationInput = this.jsonMakerInput.ReadJson(inputJsonPath);
        }

        /// <summary>
        /// /// All InputApplication
        /// </summary>
        public void WriteApplicationInput()
        {
            string inputJsonPath = GetInputFilePath();
            // Called on Start and before every context switch, so the child always finds the
            // current input on disk.
            jsonMakerInput.WriteJson(inputJsonPath, this.applicationInput);
        }

        /// <summary>
        ///  Main logic Methods switch context if required.
        /// </summary>
        public TOutput StartSwitchWait()
        {
            // Sends the plain switch message and blocks until the child answers.
            // StartSwitchShowWait sends the show variant and also waits, while StartSwitchShow
            // sends the show variant and only reads the output, without waiting.
            return StartSwitchWaitInternal(this.SwitchContextRunningProcess, this.WaitConTextSwitch);
        }

        public TOutput StartSwitchShowWait()
        {
            return StartSwitchWaitInternal(this.SwitchContextShowRunningProcess, this.WaitConTextSwitch);
        }

        public TOutput StartSwitchShow()
        {
            return StartSwitchWaitInternal(this.SwitchContextShowRunningProcess, this.GetOutputData);
        }

        /// <summary>
        /// Three cases. With no live process it runs Start. With a live process whose output is
        /// null or not Initializing it runs Restart. With a live Initializing child it rewrites the
        /// input and sends the switch message. In every case waitAction runs afterwards, so the
        /// caller gets output from the child's current run.
        /// </summary>
        private TOutput StartSwitchWaitInternal(Action switchAction, Func<TOutput> waitAction)
        {
            TOutput result;
            if (!IsExecutingProcessWorking())
            {
                Start();
            }
            else
            {
                var output = GetOutputData();
                if (output == null || output.ApplicationState != ApplicationState.Initializing)
                {
                    Restart();
                }
                else
                {
                    WriteApplicationInput();
                    switchAction();
                }
            }

            result = waitAction();
            return result;
        }

        
        /// <summary>
        /// Start application
        /// </summary>
        public TOutput Start()
        {
            // Throws ArgumentException if the child is still running. CheckInput comes first
            // because it may generate the ConnectionKey that the pipe server and the input file
            // use.
            Guard.IsTrue<ArgumentException>(!IsExecutingProcessWorking(), "Process already started");
            CheckInput();
            SetupLogging();
            CreatePipeServer();
            CreateNeeded();
            // Stores the Process in executingProcess, which StartProcess then starts and polls.
            Process process = CreateProcess();

            return StartProcess();

        }

        

        private void SetupLogging()
        {
            if (fileInfoLogging != null)
            {
                return;
            }
            // The log lives in the shared directory, and the file and directory are created with a
            // header line when missing.
            fileInfoLogging = new FileInfo(Path.Combine(this.applicationInput.WorkingDirectoryShared, "ProcessIntegratorService.log"));
            if (!fileInfoLogging.Exists)
            {
                if (!Directory.Exists(fileInfoLogging.DirectoryName))
                {
                    Directory.CreateDirectory(fileInfoLogging.DirectoryName);
                }

                File.WriteAllText(fileInfoLogging.FullName, $"Logging file{Environment.NewLine}");
            }

            var config = new LoggingConfiguration();
            // Logs levels Debug through Error from every logger to this file, which leaves out
            // Trace and Fatal.
            config.AddRule(NLog.LogLevel.Debug, NLog.LogLevel.Error, new FileTarget("logfile") { FileName = fileInfoLogging.FullName }, "*");
            // Replaces NLog's global configuration for the whole host process.
            LogManager.Configuration = config;
            loggerApp = new LoggerForNLog(LogManager.GetLogger(nameof(LoggerForNLog)));
            // Every message sent through the container's ILogger is also written to the NLog file
            // as "category:message", for example "Information:Logging started".
            this.Container.Resolve<DraneNia.Kernel.Common.Contracts.Logs.ILogger>().RegisterLogAction((message, category) =>
            {
                loggerApp.Log(string.Format("{0}:{1}", category, message), category);
                return;
            });
            loggerFacadeEasy.Log($"Logging started", Category.Information);
        }


        /// <summary>
        /// Runs wait for message. Waits until switch message has been product.
        /// </summary>
        public TOutput WaitConTextSwitch()
        {
            // Waits only for the child's ConTextSwitchName message, with no extra user actions,
            // then returns a fresh read of the output file.
            WaitConTextSwitchInternal(pipeServer.ConTextSwitchName);
            return GetOutputData();
        }


        /// <summary>
        /// This method blocks until process recienves specific messages. 
        /// Set with UserWaitActions
        /// </summary>
        public TOutput WaitForMessageWithContextSwitch(UserWaitAction userAction)
        {
            // The actions of userAction run on this calling thread while the wait lasts, not on
            // the pipe thread.
            WaitConTextSwitchInternal(pipeServer.ConTextSwitchName, userAction);
            return GetOutputData();

        }

        /// <summary>
        /// Returns at once unless the child reports Initializing. Earlier pipe callbacks are
        /// unregistered so that only this wait's callbacks fire. The callbacks just set flags, and
        /// the loop runs the matching actions on this thread.
        /// </summary>
        private void WaitConTextSwitchInternal(string switchMsg, params UserWaitAction[] userWaitActions)
        {
            try
            {
                var applicationOutput = GetOutputDataFrameworkStarted();
                if (applicationOutput == null || applicationOutput.ApplicationState != ApplicationState.Initializing)
                {
                    return;
                }
                this.pipeServer.UnregisterCallbacks();
                bool contextSwitch = false;
                var userActionRuns = new Dictionary<string, UserWaitActionRunState>();
                foreach (var userWaitAction in userWaitActions)
                {
                    // A duplicate Message makes Add throw, the outer catch logs it, and the wait
                    // ends before it starts.
                    userActionRuns.Add(userWaitAction.Message, new UserWaitActionRunState(userWaitAction));
                    RegisterMessageCallback(userWaitAction.Message, () => userActionRuns[userWaitAction.Message].IsRun = true);
                }
                RegisterMessageCallback(switchMsg, () => contextSwitch = true );
                // Timing: each pass sleeps 75 ms. Every 10th pass (about 0.75 s) it checks that
                // the child is alive. Once j passes 50 (51 passes, about 3.8 s) it rereads the
                // output and resets j.
                int timeBeforeReadJson = 75;
                long durationInSec = 50;
                long j = 0;
                // Tells the child that callbacks are registered. A null ready message is sent as
                // an empty string.
                pipeServer.Write(pipeServer.ServerRegistrationReadyMsg ?? "");
                while (!contextSwitch)
                {
                    Thread.Sleep(timeBeforeReadJson);
                    foreach (var command in userActionRuns.Values)
                    {
                        if (command?.IsRun == true)
                        {
                            // The flag is cleared before invoking, so a message arriving during
                            // the action runs it again on the next pass. Several messages between
                            // passes collapse into one run.
                            command.IsRun = false;
                            try
                            {
                                command.UserAction?.Action?.Invoke();
                            }
                            catch (Exception ex)
                            {
                                // A failing action is only logged, and the wait continues.
                                loggerFacadeEasy.Log(ex?.Message, Category.Exception);
                            }
                        }
                    }
                    j++;
                    if ((j % 10) == 0)
                    {
                        if (!IsExecutingProcessWorking())
                        {
                            break;
                        }
                    }

                    if (j > durationInSec)
                    {
                        j = 0;
                        var outCurrent = GetOutputData();
                        if (outCurrent == null || outCurrent.ApplicationState != ApplicationState.Initializing)
                        {
                            break;
                        }
                        // A change of view state since the wait began also ends the wait, even
                        // without a switch message.
                        if (outCurrent.ApplicationViewState != applicationOutput.ApplicationViewState)
                        {
                            break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Any other failure ends the wait after logging, and the caller still reads the
                // output file.
                loggerFacadeEasy.Log(ex?.Message, Category.Exception);
            }
            
        }

        private void RegisterMessageCallback(string key,Action callback)
        {
            this.pipeServer.RegisterMessageCallback(key, callback);
        } 

        /// <summary>
        /// The bool from WriteMessage is dropped here, so nothing signals that a child which is not
        /// Initializing received no message.
        /// </summary>
        public void  SwitchContextRunningProcess()
        {
            WriteMessage(this.pipeServer.ConTextSwitchName);
        }

        public void SwitchContextShowRunningProcess()
        {
            WriteMessage(this.pipeServer.ConTextSwitchShowName);
        }

        public bool WriteMessage(string outString)
        {
            // Blocks until the child's framework state is known (see
            // GetOutputDataFrameworkStarted), then sends only if the child reports Initializing.
            var applicationOutput = GetOutputDataFrameworkStarted();
            if (applicationOutput != null && applicationOutput.ApplicationState == ApplicationState.Initializing)
            {
                this.pipeServer.Write(outString);
                return true;
            }
            return false;
        }

        public bool WriteProgress(string progressMsg)
        {
            // Progress text goes out prefixed with ProgressMsg, and only while the child runs.
            if ((!IsExecutingProcessWorking()) || this.pipeServer == null)
            {
                return false;
            }
            this.pipeServer.Write(this.pipeServer.ProgressMsg + progressMsg);
            return true;
        }




        /// <summary>
        /// Returns null when no child runs. Otherwise it rereads the output file every 10 ms with
        /// no time limit until ApplicationFrameWork is neither NotInitilized nor NotFound. A null
        /// read also ends the loop, because both lifted comparisons are then false.
        /// </summary>
        public TOutput GetOutputDataFrameworkStarted()
        {
            if (!IsExecutingProcessWorking())
            {
                return default;
            }
            var output = this.conditionWorker.DoUntil<TOutput, Exception>(
                () => ReadJson(10), (data) => { return !(data?.ApplicationFrameWork == ApplicationFrameWork.NotInitilized || data?.ApplicationFrameWork == ApplicationFrameWork.NotFound); }, UntilConditionWorkerData.Infinite());
            return output;
        }



        /// <summary>
        /// Reads current Output data set by child
        /// </summary>
        public TOutput GetOutputData()
        {
            // Returns null when no child runs. Retries matter only for exceptions other than
            // IOException, which ReadJson already turns into a blank TOutput.
            if (!IsExecutingProcessWorking())
            {
                return default;
            }
            var applicationOutput = new TOutput();
            this.conditionWorker.DoUntilNoException<Exception>(
                () => { var output = ReadJson(10); applicationOutput = output; },new UntilConditionWorkerData());
            return applicationOutput;
        }
        /// <summary>
        /// Virtual so derived services can add checks. A blank ConnectionKey is filled with a new
        /// GUID, so the input object itself changes before it is written.
        /// </summary>
        protected virtual void CheckInput()
        {
            Guard.IsNotNull(this.applicationInput, nameof(this.applicationInput));
            if (string.IsNullOrWhiteSpace(this.applicationInput.ConnectionKey))
            {
                this.applicationInput.ConnectionKey = Guid.NewGuid().ToString();
            }

            Guard.IsNotNullOrWhiteSpace(this.applicationInput.WorkingDirectory, "WorkingDirectory");
            Guard.IsNotNullOrWhiteSpace(this.applicationInput.WorkingDirectoryShared, "WorkingDirectoryShared");
            Guard.IsNotNullOrWhiteSpace(this.applicationInput.ApplicationName, "ApplicationName");
            Guard.IsExistingDirectory(this.applicationInput.ApplicationDirectory, "ApplicationDirectory");
            // The executable must exist at ApplicationDirectory joined with ApplicationName. For
            // example, C:\Apps with DraneNia.Bimcloud.Wpf.exe gives
            // C:\Apps\DraneNia.Bimcloud.Wpf.exe.
            Guard.IsTrue<ArgumentException>(File.Exists(GetApplicationExeFullPath()),
                $"File {applicationInput.ApplicationName} does not exists in directory {applicationInput.ApplicationDirectory} !");
        }

        #region Paths and Directories
        protected string GetInputFilePath()
        {
            // Path.Combine returns InputFileName unchanged if it is already an absolute path.
            return Path.Combine(GetWorkingDirectory(), this.applicationInput.InputFileName);
        }

        protected string GetOutputFilePath()
        {
            return Path.Combine(GetWorkingDirectory(), this.applicationInput.OutputFileName);
        }

        protected string GetWorkingDirectory()
        {
            return this.applicationInput.WorkingDirectory;
        }

        protected string GetWorkingSharedDirectory()
        {
            return this.applicationInput.WorkingDirectoryShared;
        }
        #endregion Paths and Directories

        #region ApplicationCreation
        private void CreatePipeServer()
        {
            // Fire-and-forget: Start does not wait for the server to listen, and no exception from
            // StartAsync reaches this caller.
            Task.Factory.StartNew<Task>(async () =>
                await this.pipeServer.StartAsync(this.applicationInput.ConnectionKey));
        }

        /// <summary>
        /// Stops the application
        /// </summary>
        public void Stop()
        {
           try
            {
                // The child is killed before the pipe server is disposed.
                KillWorkingProcess();
                pipeServer.Dispose();
                // A disposed server cannot start again, so a fresh one is resolved for the next
                // Start.
                pipeServer = this.Container.Resolve<IPipeServer>();
            }
            catch (Exception e)
            {
                loggerFacadeEasy.Log(e?.InnerException?.Message, Category.Exception);
            }
        }

        /// <summary>
        /// Stops the child and pipe, marks the output file NotRunning, then runs Start again;
        /// Start's CreateNeededFiles rewrites that file with a blank TOutput. It then polls until
        /// the new child reports Initializing and pauses 1.5 s before returning.
        /// </summary>
        private void Restart()
        {
            Stop();
            var outputJsonFilePath = GetOutputFilePath();
            var output = new TOutput();
            output.ApplicationState = ApplicationState.NotRunning;
            this.WriteIoJson(outputJsonFilePath, output);
            Start();
            var outputf = this.Container.Resolve<IUntilConditionWorker>().DoUntil<TOutput, Exception>(
                () =>GetOutputData(), (data) =>data != null && data.ApplicationState == ApplicationState.Initializing, new UntilConditionWorkerData());
            Thread.Sleep(1500);
        }

        private void KillWorkingProcess()
        {
            if (!IsExecutingProcessWorking())
            {
                executingProcess = null;
                return;
            }
            // WaitForExit blocks until the child is gone, so the field is cleared only after it
            // has actually exited.
            executingProcess.Kill();
            executingProcess.WaitForExit();
            executingProcess = null;
        }

        public bool IsExecutingProcessWorking()
        {
            try
            {
                // HasExited throws InvalidOperationException when no process is associated, for
                // example before Start; that case counts as not working.
                return !(this.executingProcess == null || this.executingProcess.HasExited);
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        private void CreateNeeded()
        {
            if (!Directory.Exists(GetWorkingDirectory()))
            {
                Directory.CreateDirectory(GetWorkingDirectory());
            }

            if (!Directory.Exists(GetWorkingSharedDirectory()))
            {
                Directory.CreateDirectory(GetWorkingSharedDirectory());
            }

            CreateNeededFiles();
        }

        private void CreateNeededFiles()
        {
            WriteApplicationInput();
            this.WriteIoJson(GetOutputFilePath(), new TOutput());
        }

        private Process CreateProcess()
        {
            // A new Process is built only when the field is null, which KillWorkingProcess ensures
            // after Stop. The input path is quoted so that spaces in it survive as one argument.
            this.executingProcess ??= new Process
            {
                StartInfo = { Arguments = $"\"{GetInputFilePath()}\"", FileName = GetApplicationExeFullPath() }
            };
            return executingProcess;
        }

        private string GetApplicationExeFullPath()
        {
            return Path.Combine(this.applicationInput.ApplicationDirectory, this.applicationInput.ApplicationName);
        }

        /// <summary>
        /// Polls the output file up to 100 times with 50 ms sleeps (about 5 s plus read time). It
        /// stops early once the state is not Unknown or the child exits, then makes one more read
        /// and returns that.
        /// </summary>
        private TOutput  StartProcess()
        {
            this.executingProcess.Start();
            ApplicationState readState = ApplicationState.Unknown;
            int numberSoFar = 50;
            int i = 100;
            do
            {
                var output = ReadJson(numberSoFar);
                readState = output.ApplicationState;
                if (readState != ApplicationState.Unknown)
                {
                    break;
                }
            } while (--i > 0 && !this.executingProcess.HasExited);


            
            return ReadJson(numberSoFar);

        }


        /// <summary>
        /// Sleeps before every read. An IOException yields a new blank TOutput instead of an
        /// exception.
        /// </summary>
        private TOutput ReadJson(int sleepTime)
        {
            TOutput output = new TOutput();
            try
            {
                Thread.Sleep(sleepTime);
                output = this.jsonMaker.ReadJson(GetOutputFilePath());
            }
            catch (IOException)
            {
            }
            return output;
        }
        #endregion ApplicationCreation

        #region Json
        private void WriteIoJson<TInputOutClass>(string fullPath, TInputOutClass data) where TInputOutClass:class
        {
            {
                // The JSON maker is resolved for the type argument on each call, so any class can
                // be written, not only TInput or TOutput.
                var jsonMaker = this.Container.Resolve<IEasyJsonMaker<TInputOutClass>>();
                jsonMaker.WriteJson(fullPath, data);
            }
        }
        #endregion Json
    }
}
