/*
 * Drives a desktop analysis application through its COM environment and exchanges the analytical
 * data model with it over a SignalR client. Callers run Create, which checks for the interop
 * libraries and activates the environment, and then RunJalvaVex, which opens or attaches to the
 * application and starts the ADM server and client. The project, command, sync and results methods
 * all go through MyEnvEsa.ESAApp, so they need that sequence first. Services come from a static
 * bootstrapper container shared by all instances. Failures are logged, collected in
 * ErrorRepository and reported as false.
 */
using ESAAtl;
using EnvESA80;
using ExternalResultsAPI;
using ModelExchanger.AnalysisDataModel.Models;
using NLog;
using NLog.Config;
using NLog.Targets;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Services;
using DraneNia.AdmToAdm.AdmSignalR.Contracts.Tools;
using DraneNia.AdmToAdm.AdmSignalR.Integration.Modules;
using DraneNia.AdmToAdm.AdmSignalR.Models.Client;
using DraneNia.AdmToAdm.AdmSignalR.Models.Messages;
using DraneNia.AdmToAdm.AdmSignalR.Models.Setting;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.Common.Models.Logs;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using TORTETRA.OpenAPI.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace TORTETRA.OpenAPI
{
    /// <summary>
    /// Service wrapper for ADM2ADM
    /// </summary>
    internal class AdmToAdmServiceWrapper : IDisposable
    {
        #region Fields
        /// <summary>
        /// Command strings accepted by CommandESA, which passes them unchanged to
        /// ExecuteCommandString_Hide.
        /// </summary>
        public const string COMMAND_FEM_CALCULATION = "CMD.TOOLS.CALCULATION";
        public const string COMMAND_FEM_HIDE_CALCULATION = "{AD23F9E2-3C96-4c67-8A91-F6A379DB56FD}";
        public const string COMMAND_FEM_HIDE_LINEAR_CALCULATION = "{C35839BF-E775-454D-BC39-723076881E06}";


        public const string COMMAND_FEM_RECALCULATION = "CMD.TOOLS.RECALCULATION";
        public const string COMMAND_FEM_CREATEMESH = "CMD.TOOLS.MESH_GENERATION";
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Static, so it is shared by every instance and by the static Read/Write helpers. Each
        /// constructor call replaces it with a fresh container.
        /// </summary>
        private static BootstrapperBase Bootstrapper;
        private string JalvaVexSystemPath;
        private string AppTempPath;
        /// <summary>
        /// Set in RunJalvaVex when the application was not opened from this environment. In that
        /// case CloseClient detaches instead of exiting the service, and QuitESA leaves the
        /// application running.
        /// </summary>
        private bool bIsAttachMode;
        private TNewESA? NewESA;
        private EnvESA? MyEnvEsa;
        private MyEnvESAEvents? MyEnvEsaEvents;
        private MyEnvESAAppEvents? MyEnvESAAppEvents;
        #endregion

        #region Properties
        /// <summary>
        /// Collects every message passed to LogError and LogFatal, so callers can see why a method
        /// returned false.
        /// </summary>
        public ErrorRepository ErrorRepository { get; private set; } = new ErrorRepository();

        public IAdmSignalRService Client { get; }

        /// <summary>
        /// Valid only after OpenESAEnvironment has set MyEnvEsa.
        /// </summary>
        public EnvESAApp EnvESAApp
        {
            get
            {
                return (EnvESAApp)MyEnvEsa.ESAApp;
            }
        }

        /// <summary>
        /// The list GetEsaProjectById searches. CloseProject and CloseActiveProject clear
        /// MyProjectID on entries found here.
        /// </summary>
        public List<EsaProject> ApiProjectsList = new List<EsaProject>();
        #endregion



        #region OpenAPI Fields and properties
        static readonly Guid CLSID_ApplicationControl = new Guid("D6EC2BA4-B1FA-41fd-AE1E-CA257571F427");
        #endregion



        #region Initialization & construction
        /// <summary>
        /// Both paths get a trailing backslash because later code builds file names by plain
        /// concatenation, for example a temp path "C:\\tmp" becomes "C:\\tmp\\" and the log file
        /// becomes "C:\\tmp\\openapi&lt;guid&gt;.log".
        /// </summary>
        public AdmToAdmServiceWrapper(string pathToJalvaVex, string pathToAppTemp)
        {
            this.JalvaVexSystemPath = pathToJalvaVex;
            if (!JalvaVexSystemPath.EndsWith("\\"))
            {
                this.JalvaVexSystemPath += "\\";
            }

            this.AppTempPath = pathToAppTemp;
            if (!AppTempPath.EndsWith("\\"))
            {
                this.AppTempPath += "\\";
            }
            // The bootstrapper must exist before the container can resolve the SignalR service for
            // Client.
            InitializeBootstrapper();

            Client = Bootstrapper.Container.Resolve<IAdmSignalRService>();


            // Replaces the process-wide NLog configuration, which affects every NLog logger in the
            // process, not just this class.
            InitializeLogger();
        }

        private void InitializeLogger()
        {
            var cfg = new LoggingConfiguration();
            // The "N" format gives 32 hex digits with no dashes, so each instance writes to its
            // own file.
            var logfile = new FileTarget("logfile") { FileName = $"{AppTempPath}openapi{Guid.NewGuid():N}.log" }; //write log to the application temp folder

            // Define rules
            var logconsole = new ConsoleTarget("logconsole");
            // Trace through Warn go only to the file, and Error and Fatal go only to the console,
            // so errors never reach the file.
            cfg.AddRule(LogLevel.Trace, LogLevel.Warn, logfile);
            cfg.AddRule(LogLevel.Error, LogLevel.Fatal, logconsole); // only errors to console
            LogManager.Configuration = cfg;
        }

        /// <summary>
        /// Makes Dispose idempotent: a second call, or the finalizer after an explicit Dispose,
        /// returns at once.
        /// </summary>
        private bool disposed = false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// When called from the finalizer (false), only the application shutdown and the NLog
        /// shutdown run. The managed event sink objects are released only on an explicit Dispose.
        /// </summary>
        protected virtual void Dispose(bool itIsSafeToAlsoFreeManagedObjects)
        {
            if (disposed)
                return;

            if (MyEnvEsa != null)
            {
                // Stops the ADM server and client before quitting, so the service is shut down
                // while the application is still running.
                CloseClient();
                QuitESA();

                if (MyEnvEsa.IsESAApp()) MyEnvEsa.Close();
                MyEnvEsa = null;
            }

            // Flushes and closes all NLog targets process-wide. Logging after this point is no
            // longer written.
            NLog.LogManager.Shutdown();

            if (itIsSafeToAlsoFreeManagedObjects)
            {
                if (this.MyEnvESAAppEvents != null)
                {
                    this.MyEnvESAAppEvents.Dispose();
                    this.MyEnvESAAppEvents = null;
                }
                if (MyEnvEsaEvents != null)
                {
                    MyEnvEsaEvents.Dispose();
                    MyEnvEsaEvents = null;
                }

            }

            disposed = true;
        }
        //Destructor:
        ~AdmToAdmServiceWrapper()
        {
            Dispose(false);
        }

        /// <summary>
        /// Boots the container with the ADM SignalR integration module. The callback sends
        /// bootstrap messages to the debug log as "category:message".
        /// </summary>
        private static void InitializeBootstrapper()
        {
            Bootstrapper = new BootstrapperBase();
            Bootstrapper.Boostrapp<AdmSignalRIntegrationModule>(
                (message, category) => logger.Debug($"{category}:{message}", category));

        }

        /// <summary>
        /// Initialize JalvaVex environment
        /// </summary>
        /// <remarks>! ! ! Required step for using Analysis Studio objects ! ! !</remarks>
        /// <returns></returns>
        private bool OpenESAEnvironment()
        {
            // 1: Activate ESA environment object
            ESAActivator.SetESAPath(this.JalvaVexSystemPath);

            // Wraps the activator's factory in a TNewESA delegate and keeps it in a field.
            NewESA = new TNewESA(ESAActivator.newESA);
            if (MyEnvEsaEvents != null)
                MyEnvEsaEvents = null;
            if (MyEnvEsa != null)
                MyEnvEsa = null;
            // An activation exception is only logged here. The null check below turns it into a
            // false return.
            try
            {
                MyEnvEsa = ESAActivator.newESA(typeof(EnvESAClass)) as EnvESA;
            }
            catch (Exception ex)
            {
                LogError(ex, "EXCEPTION in JalvaVex activator!");
            }

            if (MyEnvEsa == null)
            {
                LogError("Unable to initialize ESAAtl80 from path: " + JalvaVexSystemPath);
                return false;
            }

            MyEnvEsaEvents = new MyEnvESAEvents();
            // Advising the events wires up the open and quit wait handles that RunJalvaVex and
            // QuitESA block on.
            MyEnvEsaEvents.Advise(ref MyEnvEsa);
            return true;
        }

        /// <summary>
        /// Close ESA environment
        /// </summary>
        private void QuitESA()
        {
            // In attach mode the application belongs to another process, so it is not quit. The
            // environment is simply closed by Dispose afterward.
            if (bIsAttachMode)
            {
                LogError("ESAApp isn't opened from this environment\nIt's possible only disconnect without quit.");
                return;

            }
            // 3: Close JalvaVex application
            try
            {
                logger.Info("Executing ESAAppQuit function.");
                // eEPSaveChangesNo quits without saving open projects.
                if (MyEnvEsa.ESAAppQuit(TEnvESAApp_SaveChanges.eEPSaveChangesNo) !=
                    TEnvESAApp_Errors.eSucceeded)
                {
                    LogError("Failed calling ESAAppQuit function.");
                    return;
                }

                // Blocks until the quit event arrives through the handle wired up in
                // OpenESAEnvironment. There is no timeout.
                MyEnvEsaEvents.OnESAAppQuitWaitHandle.WaitOne();
            }
            catch (System.Exception ex)
            {
                LogError(ex, "Failed executing ESAAppQuit function.");
                return;
            }
            logger.Info("ESAAppQuit function sucessfully executed.");
        }

        /// <summary>
        /// Start communication server + client
        /// </summary>
        /// <returns></returns>
        private bool StartClient()
        {
            // Requires RunJalvaVex to have opened the application, because ESAApp is read without
            // a check.
            var app = (EnvESAApp)MyEnvEsa.ESAApp;

            // A value that is not eSucceeded, so the result counts as failed unless the service
            // call overwrites it.
            TEnvESAApp_Errors startResult = unchecked((TEnvESAApp_Errors)(-9999));
            string connectionUrl;
            string hubName;
            try
            {
                // ServerWithClient asks the application to host the SignalR server. It hands back
                // the URL and hub name that the client below connects with.
                startResult = app.CreateAnalyticalDataModelService(TEnvESA_ADMServiceMode.eEnvESA_ADMServiceMode_ServerWithClient,
                                                                                     out connectionUrl, out hubName);
            }
            catch (Exception ex)
            {
                LogError(ex, "Failed executing StartClient function. Connection to JalvaVex is NOT established!");
                return false;
            }

            if (startResult != TEnvESAApp_Errors.eSucceeded)
            {
                LogError($"Failed to start Server and Client! Result: {startResult}");
                return false;
            }

            logger.Info("Full URL: " + connectionUrl);
            logger.Info("Hub name: " + hubName);

            // Tells the service which JSON file and directory to use when it loads or saves the
            // model on disk. The Refresh methods depend on this.
            var settings = new AdmSignalRServiceSetting
            {
                AnalysisModelJsonFileName = "adm_model.json",
                AnalysisModelLoadSaveDirectoryPath = AppTempPath
            };
            var connectionInfo = new SignalRClientConnectionInfo
            {
                ClientName = "ADM Client 001",
                ServerConnection = new SignalRServerConnectionInfo(connectionUrl)
                {
                    HubName = hubName
                }
            };

            Client.Setting = settings;
            var client = Client.ClientControl.StartClient(connectionInfo);
            logger.Info($"Client connected to server - {client.IsStarted}");
            if (client.IsStarted)
            {
                // Sends one timestamp message as soon as the connection is up, formatted as
                // hours:minutes:seconds:hundredths.
                Client.Messages.InformationMessage($"{DateTime.Now:HH:mm:ss:ff}");
            }
            return client.IsStarted;
        }

        /// <summary>
        /// Disconnect client
        /// </summary>
        /// <returns></returns>
        private bool CloseClient()
        {
            TEnvESAApp_Errors closeResult = unchecked((TEnvESAApp_Errors)(-9999));
            try
            {
                // Detach keeps the server running in an application this process only attached to.
                // Exit stops it in one this process started.
                var app = (EnvESAApp)(MyEnvEsa.ESAApp);
                if (bIsAttachMode)
                {
                    closeResult = app.StopAnalyticalDataModelService(TEnvESA_ADMServiceCloseMode.eEnvESA_ADMServiceCloseMode_Detach);
                }
                else
                {
                    closeResult = app.StopAnalyticalDataModelService(TEnvESA_ADMServiceCloseMode.eEnvESA_ADMServiceCloseMode_Exit);
                }


            }
            catch (Exception ex)
            {
                LogError(ex, "Failed executing StopAnalyticalDataModelService function.");
                return false;
            }

            if (closeResult != TEnvESAApp_Errors.eSucceeded)
            {
                LogError($"Failed to stop Server and Client! Result: {closeResult}");
                return false;
            }

            logger.Info("Server and Client successfully closed");
            return true;
        }

        /// <summary>
        /// Reports a text event to the application under the fixed "OpenAPI" option. Failures are
        /// logged and returned as false rather than thrown.
        /// </summary>
        public bool TbEventTrack(string text)
        {
            var app = (EnvESAApp)MyEnvEsa.ESAApp;
            try
            {
                var options = "OpenAPI";
                app.TbEventTrack(options, text);
            }
            catch (Exception ex)
            {
                LogError(ex, "Failed executing TbEventTrack function with text: " + text);
                return false;
            }
            return true;
        }



        /// <summary>
        /// Check the binded folder with existing files
        /// presence of ESAAtl80Extern.dll and Interop.EnvESA.dll
        /// </summary>
        /// <param name="JalvaVexSystemPath"></param>
        /// <returns></returns>
        private bool ExistsESAAtl80ExternAndIterop(string JalvaVexSystemPath)
        {
            // The folder is normalized locally for the first check. Create passes
            // JalvaVexSystemPath, which the constructor has already given a trailing backslash, so
            // the second check's concatenation also yields a full path.
            var folder = JalvaVexSystemPath;
            if (!folder.EndsWith("\\"))
                folder += "\\";

            // check if ESAAtl80Extern.dll exists
            string namePartESAAtl80 = @"ESAAtl80Extern.dll";
            var pathESAAtl80 = folder + namePartESAAtl80;
            if (!File.Exists(pathESAAtl80))
            {
                LogFatal("Unable to find " + namePartESAAtl80 + " \nPlease copy the " + namePartESAAtl80 + " into this folder: " + folder);
                return false;
            }

            // check if Interop.EnvESA.dll exists
            var namePartsIneterOpEngESA80 = "Interop.EnvESA80.dll";
            var pathJalvaVexIneterOpEngESA80 = JalvaVexSystemPath + namePartsIneterOpEngESA80;
            if (!File.Exists(pathJalvaVexIneterOpEngESA80))
            {
                LogFatal("Unable to find " + namePartsIneterOpEngESA80 + " in folder " + JalvaVexSystemPath);
                return false;
            }

            return true;
        }
        #endregion
        #region High-level methods
        /// <summary>
        /// Retrieve model database from JalvaVex.
        /// Also fill the project identification numbers
        /// </summary>
        /// <returns></returns>
        public bool RefreshModel_FromJalvaVex()
        {
            {
                logger.Debug("NORDEVAN DataServer (DS) - refresh BEGIN");
                try
                {
                    var app = (EnvESAApp)MyEnvEsa.ESAApp;
                    var proj = app.get_ProjectByID(app.ActiveProjectID);
                    var syncType = TEnvESA_SynchronizeType.eEnvESA_SyncType_ADM;
                    var syncDirection = TEnvESA_SynchronizeDirection.eEnvESA_SyncDir_From_DS_To_ExternalSource;
                    proj.SynchronizeDS(syncType, syncDirection);
                }
                catch (Exception ex)
                {
                    LogError(ex, "EXCEPTION - NORDEVAN DataServer (DS) - refresh FAILED!");
                    return false;
                }

                logger.Debug("NORDEVAN DataServer (DS) - refresh END");
            }
            logger.Debug("*** LoadAnalysisModelFromDiscInReceiver BEGIN");
            // .Result blocks the calling thread until the receiver answers.
            MessageSendResult msg = Bootstrapper.Container.Resolve<IAwaitLoadAnalysisModelFromDiscInReceiver>().CallAwaitAsync(Client).Result;
            if (!msg.IsOk)
            {
                LogError("*** LoadAnalysisModelFromDiscInReceiver FAIL!");
                return false;
            }

            logger.Debug("*** LoadAnalysisModelFromDiscInReceiver END");

            return true;
        }

        /// <summary>
        /// This is the reverse order of RefreshModel_FromJalvaVex. The model is saved to disk
        /// first, then the DataServer is pushed back into the application.
        /// </summary>
        public bool RefreshModel_ToJalvaVex()
        {
            logger.Debug("*** SaveAnalysisModelOnDiscInReceiver BEGIN");
            MessageSendResult msg = Bootstrapper.Container.Resolve<IAwaitSaveAnalysisModelOnDiscInReceiver>().CallAwaitAsync(Client).Result;
            if (!msg.IsOk)
            {
                LogError("*** SaveAnalysisModelOnDiscInReceiver FAIL!");
                return false;
            }
            else
            {
                logger.Debug("*** SaveAnalysisModelOnDiscInReceiver END");

                logger.Debug("NORDEVAN DataServer (DS) - refresh BEGIN");
                try
                {
                    var app = (EnvESAApp)MyEnvEsa.ESAApp;
                    var proj = app.get_ProjectByID(app.ActiveProjectID);
                    var syncType = TEnvESA_SynchronizeType.eEnvESA_SyncType_ADM;
                    var syncDirection = TEnvESA_SynchronizeDirection.eEnvESA_SyncDir_From_ExternalSource_To_DS;
                    proj.SynchronizeDS(syncType, syncDirection);
                }
                catch (Exception ex)
                {
                    LogError(ex, "EXCEPTION - NORDEVAN DataServer (DS) - refresh FAILED!");
                    return false;
                }
                logger.Debug("NORDEVAN DataServer (DS) - refresh END");
            }
            return true;
        }

        /// <summary>
        /// Must run once before RunJalvaVex, because RunJalvaVex uses MyEnvEsa and the event wait
        /// handles without checking them.
        /// </summary>
        public bool Create()
        {
            //check presence of ESAAtl80Extern.dll and Interop.EnvESA.dll
            if (!ExistsESAAtl80ExternAndIterop(JalvaVexSystemPath))
            {
                return false;
            }

            // activate ESA and initialize the environment
            if (!OpenESAEnvironment())
            {
                return false;
            }

            return true;
        }

        public bool RunJalvaVex(TEnvESAApp_ShowWindow nShowApp)
        {
            // The application class ID must be set before ESAAppOpen, which uses it to start or
            // find the application.
            MyEnvEsa.ESAAppClassId = CLSID_ApplicationControl;
            TEnvESAApp_Errors hres = MyEnvEsa.ESAAppOpen(nShowApp);
            if (hres != TEnvESAApp_Errors.eSucceeded)
            {
                // The switch compares int values of the error enum. Each case is cast with
                // unchecked, so enum values outside the int range still compile as case labels.
                switch ((int)hres)
                {
                    case unchecked((int)TEnvESAApp_Errors.eErrAppOpenStartEsaTimeout):
                        LogError("Server start timeout. JalvaVex Application must be terminated manually!");
                        break;
                    case unchecked((int)TEnvESAApp_Errors.eErrAppOpenServerExecutionFailed):
                        LogError("Server execution failed. JalvaVex Application must be terminated manually!");
                        break;
                    case unchecked((int)TEnvESAApp_Errors.eErrAppOpenDCOMCommunication):
                        LogError("Error in JalvaVex server communication!");
                        break;
                    case unchecked((int)TEnvESAApp_Errors.eErrAppOpenMarshalling):
                        LogError("Error in JalvaVex server IDispatch marshaling. Please register ESAAutomation!");
                        break;
                    case unchecked((int)TEnvESAApp_Errors.eErrAppOpenDCOM):
                        LogError("Unable to create DCOM JalvaVex server!");
                        break;
                    case unchecked((int)TEnvESAApp_Errors.eErrAppOpenSecondInstance):
                        LogError("It is not possible to run second JalvaVex instance from same path!");
                        break;
                    case unchecked((int)TEnvESAApp_Errors.eErrAppOpenInvalidAppPath):
                        LogError("Unable to find application from this path!");
                        break;
                    default:
                        LogError("Failed calling ESAAppOpen - general error!");
                        break;
                }
                return false;
            }
            else
            {
                // Waits with no timeout for the open event, so the application is ready before its
                // events are hooked and its mode is read.
                MyEnvEsaEvents.OnESAAppOpenWaitHandle.WaitOne();

                TbEventTrack("NordeVan.StartedOrAttachedToRunning");

                EnvESAApp app = (EnvESAApp)(MyEnvEsa.ESAApp);

                MyEnvESAAppEvents = new MyEnvESAAppEvents();
                MyEnvESAAppEvents.Advise(ref app);

                // Attach mode is decided only after a successful open. It later chooses between
                // detaching and exiting in CloseClient and decides whether QuitESA does anything.
                bIsAttachMode = !MyEnvEsa.IsESAAppOpenedFromThis();

                if (app.IsStudent) logger.Info("JalvaVex runs in Student mode.");
                if (app.IsViewer) logger.Info("JalvaVex runs in Viewer mode.");

                // The ADM client starts last. If it fails, the application stays open and
                // RunJalvaVex returns false.
                if (!StartClient())
                {
                    return false;
                }
            }

            return true;
        }

        public bool OpenProject(string esaFile, out Guid projectID)
        {
            EnvESAApp app = (EnvESAApp)MyEnvEsa.ESAApp;
            // If the open fails, projectID is reset to Guid.Empty, so callers never see a partial
            // ID.
            if (app.OpenProject(esaFile, out projectID) != TEnvESAApp_Errors.eSucceeded)
            {
                LogError("Failed calling ESAApp OpenProject! " + esaFile);
                projectID = Guid.Empty;
                return false;
            }

            logger.Info("ESAApp OpenProject " + esaFile + " - OK");
            // Loads the new project's model into the client. The refresh result does not change
            // the true return; a refresh failure appears only in ErrorRepository.
            RefreshModel_FromJalvaVex();


            return true;
        }

        public bool CloseProject(TEnvESAApp_SaveChanges saveChanges, Guid ProjID)
        {
            EnvESAApp app = (EnvESAApp)MyEnvEsa.ESAApp;
            if (app.CloseProject(saveChanges, ProjID) != TEnvESAApp_Errors.eSucceeded)
            {
                LogError("Failed calling ESAApp CloseProject! " + ProjID.ToString());
                return false;
            }


            logger.Info("ESAApp CloseProject - OK");
            // After a successful close, the matching tracked project, if any, has its MyProjectID
            // cleared.
            EsaProject myProject = GetEsaProjectById(ProjID);
            myProject.MyProjectID = Guid.Empty;
            return true;
        }

        public bool CloseActiveProject(TEnvESAApp_SaveChanges saveChanges)
        {
            EnvESAApp app = (EnvESAApp)MyEnvEsa.ESAApp;
            // Captured before the close, so the log message and the project lookup refer to the
            // project being closed.
            var myGuidValue = app.ActiveProjectID;
            if (app.CloseProject(saveChanges, app.ActiveProjectID) != TEnvESAApp_Errors.eSucceeded)
            {
                LogError("Failed calling ESAApp CloseProject! " + myGuidValue.ToString());
                return false;
            }


            logger.Info("ESAApp CloseProject - OK");
            EsaProject myProject = GetEsaProjectById(myGuidValue);
            myProject.MyProjectID = Guid.Empty;
            return true;
        }

        public bool CreateProject(Guid projectTypeID, out Guid projectID)
        {
            EnvESAApp app = (EnvESAApp)MyEnvEsa.ESAApp;
            if (app.CreateProject(projectTypeID, out projectID) != TEnvESAApp_Errors.eSucceeded)
            {
                LogError($"Failed calling ESAApp CreateProject! {projectTypeID}");
                return false;
            }


            logger.Info($"ESAApp CreateProject {projectTypeID} - OK");
            // As with OpenProject, the return value reflects only CreateProject. Refresh errors go
            // to ErrorRepository.
            RefreshModel_FromJalvaVex();


            return true;
        }

        public bool CommandESA(string cmd, string cmdParameters = "")
        {
            EnvESAApp app = (EnvESAApp)MyEnvEsa.ESAApp;
            var cmdID = cmd;
            var cmdPar = cmdParameters;
            string outPar;
            TEnvESAApp_Errors result = default;
            try
            {
                // Runs the command through the hidden-execution call. Its output string is not
                // used.
                result = app.ExecuteCommandString_Hide(cmdID, cmdPar, out outPar);
            }
            catch (Exception ex)
            {
                LogError(ex, "Failed calling ESAApp command - " + cmd + " with parameters: " + cmdParameters);
                return false;
            }
            if (result != TEnvESAApp_Errors.eSucceeded)
            {
                LogError("Failed calling ESAApp command - " + cmd + " with parameters: " + cmdParameters);
                return false;
            }

            logger.Info("ESAApp command - " + cmd + " - called successfully with parameters: " + cmdParameters);
            return true;
        }

        public void RunCalculation()
        {
            // The command result is not checked. The model is refreshed from the application
            // either way, so the client receives whatever the calculation left in the DataServer.
            CommandESA(COMMAND_FEM_HIDE_LINEAR_CALCULATION);
            RefreshModel_FromJalvaVex();
        }
        public void CreateMesh()
        {
            CommandESA(COMMAND_FEM_CREATEMESH);
            RefreshModel_FromJalvaVex();
        }

        #endregion


        /// <summary>
        /// Static and lazily bootstrapped, so Excel and JSON conversion works without creating a
        /// wrapper or starting the application. ReadExcel and ReadJSON return only the model from
        /// the service result.
        /// </summary>
        public static AnalysisModel? ReadExcel(string filePathToExcel)
        {
            if (Bootstrapper == null)
            {
                InitializeBootstrapper();
            }

            var retVal = Bootstrapper.Container.Resolve<IExcelToCoreFileService>().ReadExcel(filePathToExcel);
            return retVal.Model;
        }

        public static ExchangeResult WriteExcel(string filePathToExcel, AnalysisModel model)
        {
            if (Bootstrapper == null)
            {
                InitializeBootstrapper();
            }

            var retVal = Bootstrapper.Container.Resolve<ICoreToExcelFileService>().WriteExcel(model, filePathToExcel);
            return retVal;
        }

        public static AnalysisModel? ReadJSON(string filePathToJson)
        {
            if (Bootstrapper == null)
            {
                InitializeBootstrapper();
            }

            var retVal = Bootstrapper.Container.Resolve<IJsonToCoreFileService>().ReadJson(filePathToJson);
            return retVal.Model;
        }

        public static ExchangeResult WriteJSON(string filePathToJson, AnalysisModel model)
        {
            if (Bootstrapper == null)
            {
                InitializeBootstrapper();
            }

            var retVal = Bootstrapper.Container.Resolve<ICoreToJsonFileService>().WriteJson(model, filePathToJson);
            return retVal;
        }

        public bool InitializeRAPI(out CXEP_SimpleResultsAPI? ResultsApi)
        {
            // Stays null if the call below does not set it, so a missing init string is caught by
            // the check that follows.
            string ResultsApiInitString = null;

            try
            {
                EnvESAApp app = (EnvESAApp)MyEnvEsa.ESAApp;
                Guid ProjID = app.ActiveProjectID;
                IEnvESAProject proj = app.get_ProjectByID(ProjID);
                proj.GetResultsAPIInitString(out ResultsApiInitString);
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception - GetResultsAPIInitString failed!");
                ResultsApi = null;
                return false;
            }


            // A null or zero-length init string is treated as failure before any results object is
            // created.
            if (ResultsApiInitString == null || ResultsApiInitString?.Length == 0)
            {
                LogError("GetResultsAPIInitString returned empty APIInit string!");
                ResultsApi = null;
                return false;
            }

            ResultsApi = new CXEP_SimpleResultsAPI();


            // A results object whose Init fails is disposed here, so the caller only ever receives
            // an initialized instance or null.
            if (!(ResultsApi.Init(ResultsApiInitString)))
            {
                LogError("GetResultsAPIInitString ResultsApi.Init failed!");
                ResultsApi?.Dispose();
                ResultsApi = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Looks up the internal numeric ID of an object in the active project's DataServer. Only
        /// positive IDs count as success, and 0 means failure: a found ID of 42 returns 42, while a
        /// lookup that leaves the -1 default or reports 0 returns 0 and logs an error.
        /// </summary>
        private uint GetIdForUniqueIdInContainer(Guid uniqueId, Guid container)
        {
            int Id = -1;

            try
            {
                EnvESAApp app = (EnvESAApp)MyEnvEsa.ESAApp;
                Guid ProjID = app.ActiveProjectID;
                IEnvESAProject proj = app.get_ProjectByID(ProjID);
                var EDS = proj.EnvDataServer;
                IEnvESADataServer? DataServer = EDS as IEnvESADataServer;
                Guid retUniqueID = Guid.Empty;
                DataServer.FindIdentByUniqueId(container, uniqueId, out retUniqueID, out Id);
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception - GetIdForUniqueIdInContainer failed! Container is " + container.ToString() + " and uniqueId is" + uniqueId.ToString());
                return 0;
            }

            if (Id <= 0)
            {
                LogError("Error - GetIdForUniqueIdInContainer failed! Container is " + container.ToString() + " and uniqueId is" + uniqueId.ToString());
                return 0;
            }
            return (uint)Id;
        }

        /// <summary>
        /// Obtain internal JalvaVex database id for given object identified by unique ID
        /// </summary>
        /// <param name="uniqueId"></param>
        /// <returns>positive number for success</returns>
        public uint GetIdForLoadCaseObject(Guid uniqueId)
        {
            return GetIdForUniqueIdInContainer(uniqueId, NordevanContainers.EP_LoadCase);
        }

        /// <summary>
        /// Obtain internal JalvaVex database id for given object identified by unique ID
        /// </summary>
        /// <param name="uniqueId"></param>
        /// <returns>positive number for success</returns>
        public uint GetIdForNonlinearCombination(Guid uniqueId)
        {
            return GetIdForUniqueIdInContainer(uniqueId, NordevanContainers.EP_NonlinearCombination);
        }
        /// <summary>
        /// Obtain internal JalvaVex database id for given object identified by unique ID
        /// </summary>
        /// <param name="uniqueId"></param>
        /// <returns>positive number for success</returns>
        public uint GetIdForLoadCombinationContainer(Guid uniqueId)
        {
            return GetIdForUniqueIdInContainer(uniqueId, NordevanContainers.EP_LoadCombi);
        }

        /// <summary>
        /// Obtain internal JalvaVex database id for given object identified by unique ID
        /// </summary>
        /// <param name="uniqueId"></param>
        /// <returns>positive number for success</returns>
        public uint GetIdForClassContainer(Guid uniqueId)
        {
            // Searches the EP_SelectedLC container.
            return GetIdForUniqueIdInContainer(uniqueId, NordevanContainers.EP_SelectedLC);
        }

        /// <summary>
        /// Asks the active project for a mapping string for the container and builds a
        /// UniqueIdDictionary from it. On an exception, null or an empty result, it returns an
        /// empty dictionary instead.
        /// </summary>
        public UniqueIdDictionary GetMappingTableUniqueID(Guid container)
        {
            string MappingTable;

            try
            {
                EnvESAApp app = (EnvESAApp)MyEnvEsa.ESAApp;
                Guid ProjID = app.ActiveProjectID;
                IEnvESAProject? proj = app.get_ProjectByID(ProjID);
                proj.GetMappingUniqueID(container, out MappingTable);
            }
            catch (Exception ex)
            {
                MappingTable = "";
                LogError(ex, "Exception - GetMappingTableUniqueID failed!");
            }

            if (MappingTable == null || MappingTable.Length == 0)
            {
                LogError("GetMappingTableUniqueID failed - returns null or empty filename!");
                return new UniqueIdDictionary();
            }


            return new UniqueIdDictionary(MappingTable);
        }
        /// <summary>
        /// Writes at Info level and does not add to ErrorRepository.
        /// </summary>
        public void LogDebug(string message)
        {
            logger.Info(message);
        }
        public void LogError(string message)
        {
            logger.Error(message);
            ErrorRepository.AddError(message);
        }
        private void LogError(Exception ex, string message)
        {
            logger.Error(ex, message);
            ErrorRepository.AddError(ex, message);
        }
        private void LogFatal(string message)
        {
            logger.Fatal(message);
            ErrorRepository.AddError(message);
        }

        public EsaProject? GetEsaProjectById(Guid ID)
        {
            // List.Find returns null when no project has this ID. The ! operator only silences the
            // nullable warning.
            EsaProject myProjectInList = ApiProjectsList.Find(result => result.ProjectID == ID)!;
            return myProjectInList;
        }

        /// <summary>
        /// Exchanges files with the application. The XML is written under EPROC_REQUEST with a
        /// unique name, then EPROC_OUTPUT is polled for a file of the same name. commRootPath must
        /// end in a separator, because the paths are formed by concatenation.
        /// </summary>
        public bool SendTaskResultTableAndWaitForResponse(string xmlRequest, int timeout)
        {
            EnvESAApp app = (EnvESAApp)MyEnvEsa.ESAApp;
            IEnvESAProject proj = app.get_ProjectByID(app.ActiveProjectID);
            string commRootPath = proj.ProjectCommRootPath;
            string requestFileName = "OpenAPIRequest_" + Guid.NewGuid().ToString() + ".xml";
            string responseFilePath = commRootPath + "EPROC_OUTPUT\\" + requestFileName;
            File.WriteAllText(commRootPath + "EPROC_REQUEST\\" + requestFileName, xmlRequest);

            // Checks about every 200 ms, so timeout is roughly in seconds. With timeout 2 the
            // counter starts at 10, and at most 9 sleeps (about 1.8 s) happen before it reaches 0
            // and false is returned. A timeout of 0 or less always returns false, even if the file
            // already exists.
            int attemptsLeft = timeout * 5;
            while (!File.Exists(responseFilePath) && --attemptsLeft > 0)
            {
                Thread.Sleep(200);
            }
            return attemptsLeft > 0;
        }
    }
}
