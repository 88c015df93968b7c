/*
 * Starts, queries and drives the ESA engine, sending every pipe call through EsaSecureConnection.
 * Methods named Async start a Task and report through an EsaActionCallBack, while methods named
 * AsyncWait block until the work is done. UseTaskForCall moves calls made on a foreground thread
 * onto a Task, because EsaSecureConnection throws for foreground callers outside child mode. A
 * manual-reset start-up handle is reset when a start is requested and set when an open attempt
 * returns, or by the viewer and student checks. Later operations wait up to 12 s on that handle
 * before touching the engine. EsaInit creates the engine object and pipe on first use and reuses
 * them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using EnvESA80;
using ESAAtl;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using XEP_Common;
using XEP_Interfaces;
using XEP_PM_Events;
using Resources = XEP_ESA_ATL.ResTrans.Resources;
using System.ComponentModel.Composition;

namespace XEP_ESA_ATL
{
    [Export(typeof(XEP_IEsaAtlConnection))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class EsaAtlConnection : XEP_IEsaAtlConnection
    {       
        /// <summary>
        /// Number of failed RunESA attempts WaitForEsa accepts before it gives up.
        /// </summary>
        private const int MaxTryCountToStartEsa = 3;
        /// <summary>
        /// Timeout in ms for waits on the start-up handle; after 12 s the waiters go on even if
        /// start-up never signalled.
        /// </summary>
        private const int _waitForEsaStartUpWaitHandleTimer = 12000;
        private ILoggerFacade _logger;
        private XEP_IGUIBusyIndicator _busyIndicator;
        private XEP_IDialogService _dialogService;
        private EnvESA _envEsa;
        /// <summary>
        /// Manual-reset, so once set it stays signalled and releases every waiter until RunEsaTask
        /// resets it for the next start.
        /// </summary>
        private EventWaitHandle _runEsaStartUpWaitHandle = new ManualResetEvent(false);
        private EventWaitHandle _esaIsBusyWaitHandle = new ManualResetEvent(false);
        private IEventAggregator _eventAgregator;
        private XEP_IRunModeInfo _runInfoModel;
        /// <summary>
        /// Written by each OpenJalvaVex call and passed to AllowSetForegroundWindow; it is 0 before
        /// any open.
        /// </summary>
        private int _esaProcessId = 0;
        private bool _canBeEsaClosed = false;
        /// <summary>
        /// Window mode used for invisible starts.
        /// </summary>
        private TEnvESAApp_ShowWindow _cShowHideWindow = TEnvESAApp_ShowWindow.eEPShowWindowHide;
        /// <summary>
        /// Single gateway to the engine pipe; it receives the run-mode info so it can drop its
        /// thread check in child mode.
        /// </summary>
        private EsaSecureConnection _esaAppPipe = new EsaSecureConnection();
        #region Constructor
        [ImportingConstructor]
        public EsaAtlConnection(ILoggerFacade logger, XEP_IGUIBusyIndicator busyIndicator,
                                 XEP_IDialogService dialogService,
                                 IEventAggregator eventAgregator, 
                                 XEP_IRunModeInfo runInfoModel)
        {
            _logger = logger;
            _busyIndicator = busyIndicator;
            _dialogService = dialogService;
            _eventAgregator = eventAgregator;
            _runInfoModel = runInfoModel;
            _esaAppPipe.RunInfoModel = _runInfoModel;
        }
        #endregion

        #region XEP_IEsaAtlConnection implemntation

        public void RunEsaVisibleAsync(EsaActionCallBack<string> runEsa)
        {
            RunEsaTask(TEnvESAApp_ShowWindow.eEPShowWindowShowNormal, runEsa);
        }

        /// <summary>
        /// Same as the visible start but with the hidden window mode; both return at once and
        /// report through runEsa.
        /// </summary>
        public void RunEsaInvisibleAsync(EsaActionCallBack<string> runEsa)
        {
            RunEsaTask(_cShowHideWindow, runEsa);
        }

        public void ShowEsaAsync()
        {
            // Runs on a pool Task, so VisibleEsa reaches the pipe from a background thread.
            Task showTask = new Task(() => { VisibleEsa(TEnvESAApp_ShowWindow.eEPShowWindowShowNormal); } );
            showTask.Start();
        }

        public void RunLicenceSettings()
        {
            // Acts only in child mode; otherwise the call is ignored.
            if ((_runInfoModel==null) || (!_runInfoModel.IsStartedAsChild))
                return;
            // The parent window is closed before the licence settings run, even when the engine
            // object turns out to be null below.
            ParentWindowCloser.CloseParent();

            Task esaLicenseTask = new Task(() =>
            {
                // If no engine has been created yet, there is nothing to configure and the task
                // ends silently.
                if (_envEsa == null)
                    return;
                try
                {
                    _esaAppPipe.RunLicenceSettings();
                }
                catch (Exception ex)
                {
                    LogAndMessage(ex.ToString());
                }
            });
            esaLicenseTask.Start();
        }

        /// <summary>
        /// Workspace, Modelspace and Report select the opener for a plain open, a new project from
        /// a template and an import; all three share OpenProjectImpl.
        /// </summary>
        public void OpenProjectAsync(string projectPath, EsaActionCallBack<string> projectOpened)
        {
            OpenProjectImpl(projectPath, ProjectType.Workspace, projectOpened);
        }

        public void NewProjectFromTemplateAsync(string projectTemplatePath, EsaActionCallBack<string> projectOpened)
        {
            OpenProjectImpl(projectTemplatePath, ProjectType.Modelspace, projectOpened);
        }

        public void ImportProjectAsync(string projectPath, EsaActionCallBack<string> projectOpened)
        {
            OpenProjectImpl(projectPath, ProjectType.Report, projectOpened);
        }

        /// <summary>
        /// Runs NewProjectImpl on a Task and returns at once.
        /// </summary>
        public void NewProjectAsync(Guid newProjectType, EsaActionCallBack<string> projectOpened)
        {
            Task openProjectTask = new Task(() => NewProjectImpl(newProjectType, projectOpened));
            openProjectTask.Start();
        }

        public void RunEsaVisibleAsyncWait(EsaActionCallBack<string> runEsa)
        {
            // A foreground caller runs RunESA on a Task and blocks on it, while a background
            // caller runs it directly; either way EsaSecureConnection's thread check is met.
            if (UseTaskForCall())
            {
                //2014-01-10 access to ESA pipes must be from thread with OLE message loop (starts with STAThread)
                Task esaVisibleTask = new Task(() => RunESA(TEnvESAApp_ShowWindow.eEPShowWindowShowNormal, runEsa));
                esaVisibleTask.Start();
                esaVisibleTask.Wait();
                return;
            }
            RunESA(TEnvESAApp_ShowWindow.eEPShowWindowShowNormal, runEsa);
        }

        public bool CloseEsaAsyncWait()
        {
            // Waits up to 12 s for the start-up handle, then closes only when _canBeEsaClosed is
            // true; otherwise it returns false without touching the engine.
            _runEsaStartUpWaitHandle.WaitOne(_waitForEsaStartUpWaitHandleTimer);
            if (!_canBeEsaClosed)
                return false;
            try
            {
                if (UseTaskForCall())
                {
                    //2014-01-10 access to ESA pipes must be from thread with OLE message loop (starts with STAThread)
                    Task closeEsaTask = new Task(() => _esaAppPipe.CloseJalvaVex());
                    closeEsaTask.Start();
                    closeEsaTask.Wait();
                    return true;
                }
                _esaAppPipe.CloseJalvaVex();
            }
            catch (Exception ex)
            {
                LogAndMessage(ex.ToString());
                return false;
            }
            return true;
        }

        public bool GetSupportedProjectsAsyncWait(out List<Guid> projectIds)
        {
            _runEsaStartUpWaitHandle.WaitOne(_waitForEsaStartUpWaitHandleTimer);
            // projectIds is always a new list, left empty unless the engine reports success with a
            // non-null array.
            projectIds = new List<Guid>();
            try
            {
                IEP_GUIDArray projectTypesIDs = null;
                TEnvESAApp_Errors errorCode = TEnvESAApp_Errors.eErrFail;
                if (UseTaskForCall())
                {
                    //2014-01-10 - App methods must be called on thread with OLE message loop (attribute STAThread)
                    Task guidsTask = new Task(() => { errorCode = _esaAppPipe.GetAllowedProjectTypes(out projectTypesIDs);} );
                    guidsTask.Start();
                    guidsTask.Wait();
                }
                else
                {
                    errorCode = _esaAppPipe.GetAllowedProjectTypes(out projectTypesIDs);
                }
                // Success with a null array still returns false and leaves the list empty.
                if (TEnvESAApp_Errors.eSucceeded == errorCode)
                {
                     if (projectTypesIDs != null)
                        {
                            // The COM array is read by unsigned index from 0 to Count-1.
                            for (uint i = 0; i < projectTypesIDs.Count; i++)
                            {
                                projectIds.Add(projectTypesIDs.Item(i));
                            }
                            return true;
                        }
                    }
             }
            catch (Exception ex)
            {
                LoggerHelper.LogException(_logger, ex.ToString(), Category.Exception, Priority.High);
                LogAndMessage(ex.ToString());
            }
            return false;
        }

        public bool IsEsaOpenAsyncWait(out bool isVisible, out bool isMyEsaInstance)
        {
            isVisible = false;
            isMyEsaInstance = false;

            // Creates the engine on a Task and waits, whatever thread calls; if init fails, the
            // engine is reported as not open.
            if (!EsaInitAsynchWithWait(null))  // isEsaOpen outside of GuiThread => always with wait
                return false;

            int isOpen = 0;
            int isVisibleInt = 0;
            int isMyEsaInstanceInt = 0;
            TEnvESAApp_Errors retVal = TEnvESAApp_Errors.eErrFail;
            try
            {
                if (UseTaskForCall())
                {
                     //2014-01-10 access to ESA pipes must be from thread with OLE message loop (starts with STAThread)
                    Task isOpenTask = new Task(() => {
                                retVal = _esaAppPipe.IsJalvaVexOpen(out isOpen, out isVisibleInt, out isMyEsaInstanceInt);} );
                    isOpenTask.Start();
                    isOpenTask.Wait();
                }
                else
                {
                   retVal = _esaAppPipe.IsJalvaVexOpen(out isOpen, out isVisibleInt, out isMyEsaInstanceInt);
                }
            }
            catch(Exception ex)
            {
                LoggerHelper.LogException(_logger, ex.ToString(), Category.Exception, Priority.High);
                LogAndMessage(ex.ToString());
                return false;
            }
            
            // Any code other than success leaves both outputs false and reports the engine as not
            // open.
            if (TEnvESAApp_Errors.eSucceeded != retVal)
                return false;

            // The pipe returns integers and any nonzero value means true; for example,
            // isVisibleInt 1 gives isVisible true.
            isVisible = (isVisibleInt == 0) ? false : true;
            isMyEsaInstance = (isMyEsaInstanceInt == 0) ? false : true;
            return (isOpen == 0) ? false : true;
        }

        public bool IsViewerAsyncWait()
        {
            //2014-01-17. E19-3562 - XEP starts without ESA. Only viewer mode on license -> license is deleted, wait handle is used on this place.
            _runEsaStartUpWaitHandle.Set();

           // Setting the start-up handle before the query releases every operation waiting on
           // start-up, even if ESA was never started.
           try
            {
                if (UseTaskForCall())
                {
                    //2014-01-10 access to ESA pipes must be from thread with OLE message loop (starts with STAThread)
                    bool ret = false;
                    // The lambda captures the result, which is read only after Wait returns.
                    Task isViewerTask = new Task(() => { ret = _esaAppPipe.IsViewer;});
                    isViewerTask.Start();
                    isViewerTask.Wait();
                    return ret;
                }
                // While no pipe is set, EsaSecureConnection returns false, so this also reads as
                // "not a viewer" before init.
                return _esaAppPipe.IsViewer;
            }
            catch (Exception ex)
            {
                LogAndMessage(ex.ToString());
                return false;
            }
        }

        public bool IsStudentAsyncWait()
        {
            //2014-01-17. E19-3562 - XEP starts without ESA. Only viewer mode on license -> license is deleted, wait handle is used on this place.
            _runEsaStartUpWaitHandle.Set();

             if (_esaAppPipe == null)
                return false;
            try
            {
               if (UseTaskForCall())
                {
                    //2014-01-10 access to ESA pipes must be from thread with OLE message loop (starts with STAThread)
                    bool ret = false;
                    Task isStudentTask = new Task(() => { ret = _esaAppPipe.IsStudent;});
                    isStudentTask.Start();
                    isStudentTask.Wait();
                     return ret;
                }
                return _esaAppPipe.IsStudent;
            }
            catch (Exception ex)
            {
                LogAndMessage(ex.ToString());
                return false;
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Runs EsaInit on a pool Task and blocks for its result, so init's pipe calls come from a
        /// background thread.
        /// </summary>
        private bool EsaInitAsynchWithWait(EsaActionCallBack<string> esaInit)
        {
            bool res = false;
            Task esaInitTask = new Task(() => { res = EsaInit(esaInit); } );
            esaInitTask.Start();
            esaInitTask.Wait();
            return res;
        }
        /// <summary>
        /// Builds the engine object and pipe once and returns true with no work when both already
        /// exist. Failures before the pipe is stored return false and make the next call try again
        /// from scratch.
        /// </summary>
        private bool EsaInit(EsaActionCallBack<string> esaInit)
        {
            if ((_envEsa != null) && (_esaAppPipe.EnvESAAppPipe != null))
                return true;
            
            // Cleared first, so an engine from an earlier attempt that never got a pipe is not
            // reused.
            _envEsa = null;
            try
            {
                // The activator is pointed at the running executable's directory before the engine
                // object is created.
                ESAActivator.SetESAPath(ESADependencies.GetCurrentExecutingDirectory());
                _envEsa = ESAActivator.newESA(typeof(EnvESAClass)) as EnvESA;
            }
            catch (Exception ex)
            {
                EsaCallback(esaInit, false, "ESA app is not initialized! " + ex.Message);
                return false;
            }

            // A null here, including one produced by the as-cast, is logged and reported together
            // with the path.
            if (_envEsa == null)
            {
                LoggerHelper.LogException(_logger, "Unable to initialize ESAAtl80 from path\n" + ESADependencies.GetCurrentExecutingDirectory(), Category.Exception, Priority.High);
                EsaCallback(esaInit, false, "Unable to initialize ESAAtl80 from path\n" + ESADependencies.GetCurrentExecutingDirectory());
                return false;
            }

            // Once stored, the pipe passes EsaSecureConnection's null check for every wrapped
            // call.
            _esaAppPipe.EnvESAAppPipe = (EnvESAAppPipe)_envEsa.ESAAppPipe;
            if (_esaAppPipe.EnvESAAppPipe == null)
            {
                LoggerHelper.LogException(_logger, "Unable to initialize ESA pipes.", Category.Exception, Priority.High);
                EsaCallback(esaInit, false, "Unable to initialize ESA pipes");
                return false;
            }

            // TempDir must be value from the Registry because it is (on run) reading ESA_Registry register, not EnvESA_Registry
            string strTemp = EsaRegistryHelper.GetRegistryString("Admin", 
                                                                "DIR", 
                                                                "TEMP", 
                                                                string.Empty);
            try
            {
                // The setter goes through EsaSecureConnection's thread check, so on a foreground
                // thread outside child mode it throws and init fails here.
                _esaAppPipe.TempDir = strTemp;
            }
            catch (Exception ex)
            {
                LoggerHelper.LogException(_logger, ex.ToString(), Category.Exception, Priority.High);
                LogAndMessage(ex.ToString());
                return false;  
            }
            return true;
        }


        /// <summary>
        /// Returns true only when OpenJalvaVex finally succeeds; open errors and exceptions are
        /// reported through runEsa with false.
        /// </summary>
        private bool RunESA(TEnvESAApp_ShowWindow nShowApp, EsaActionCallBack<string> runEsa)
        {
            bool bres = false;
  
            if (!EsaInit(runEsa))
                return bres;

            try
            {
                TEnvESAApp_Errors retVal = TEnvESAApp_Errors.eErrFail;
                retVal = _esaAppPipe.OpenJalvaVex(nShowApp, out _esaProcessId);

                // A failed first open is treated as ESA possibly still starting. After 1 s the
                // open state is polled once a second, up to 60 times, and the first successful
                // poll triggers one more open. In the worst case that is about 61 s before giving
                // up.
                if (TEnvESAApp_Errors.eSucceeded != retVal)
                {
                    Thread.Sleep(1000);
                    for (int i = 0; i < 60; i++)
                    {
                        int isOpen = 0;
                        int isVisibleInt = 0;
                        int isMyEsaInstanceInt = 0;
                        TEnvESAApp_Errors retIsOpen = TEnvESAApp_Errors.eErrFail;
                        retIsOpen = _esaAppPipe.IsJalvaVexOpen(out isOpen, out isVisibleInt, out isMyEsaInstanceInt);
                        if (TEnvESAApp_Errors.eSucceeded == retIsOpen)  // ESA is starting => retVal was EnvESAApp_NotOk
                        {
                            retVal = _esaAppPipe.OpenJalvaVex(nShowApp, out _esaProcessId);
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }

                if (retVal != TEnvESAApp_Errors.eSucceeded)
                {
                    string strErr = String.Empty;
                    // Each known open error maps to a log text, but the callback gets the generic
                    // Resources.UnableToRunESA text instead.
                    switch (retVal)
                    {
                        default:
                            strErr = "Failed calling ESAAppOpen";
                            break;
                            
                        case TEnvESAApp_Errors.eErrAppOpenInvalidAppPath:
                           strErr = "Unable to find application from this path";
                            break;
                            
                        case TEnvESAApp_Errors.eErrAppOpenSecondInstance:
                            strErr = "It is not possible to run second ESA instance from same path";
                            break;
                            
                        case TEnvESAApp_Errors.eErrAppOpenDCOM:
                            strErr = "Unable to create DCOM ESA server";
                            break;
                            
                        case TEnvESAApp_Errors.eErrAppOpenMarshalling:
                            strErr = "Error in ESA server IDispatch marshalling. Please register ESAAutomation";
                            break;
                            
                        case TEnvESAApp_Errors.eErrAppOpenDCOMCommunication:
                            strErr = "Error in ESA server communication";
                            break;
                            
                        case TEnvESAApp_Errors.eErrAppOpenServerExecutionFailed:
                            strErr = "Server execution failed. ESA Application must be terminated manually";
                            break;
                        }
                    // The handle is also set on failure, so waiters are released instead of being
                    // held for the full 12 s.
                    _runEsaStartUpWaitHandle.Set();
                    LoggerHelper.LogException(_logger, strErr, Category.Exception, Priority.High);
                    EsaCallback(runEsa, bres, Resources.UnableToRunESA);
                    return bres;
                }
                
            }
            catch(Exception ex)
            {
                EsaCallback(runEsa, bres, ex.Message);
                LogAndMessage(ex.ToString());
                return bres;
            }
            
            bres = true;
            // Signalled only after a successful open, before the caller's callback runs.
            _runEsaStartUpWaitHandle.Set();
            EsaCallback(runEsa, bres, "ESA opened.");

            // NordevanStartedEvent is published only when the engine stops answering as busy within
            // about 5 s, in four 1250 ms checks.
            Task connectToViewTask = new Task(() =>
            {
                bool isBusy;

                // Wait 5s to see if ESA is still busy.
                if (IsEsaBusyWithWait(5000, out isBusy))
                    return;

                // With a null aggregator, publishing is skipped; the event carries no payload.
                if (_eventAgregator != null)
                    ((CompositePresentationEvent<object>)_eventAgregator.GetEvent<NordevanStartedEvent>()).Publish(null);
            });
            connectToViewTask.Start();
            return bres;
        }


        private void RunEsaTask(TEnvESAApp_ShowWindow nShowApp, EsaActionCallBack<string> runEsa)
        {
            // Resets the start-up handle on the calling thread before the Task is queued, so any
            // wait started after this call blocks until the new start signals or 12 s pass.
            _runEsaStartUpWaitHandle.Reset();
            Task startEsaTask = new Task(() => RunESA(nShowApp, runEsa));
            startEsaTask.Start();
        }

        private void VisibleEsa(TEnvESAApp_ShowWindow state)
        {
            // In child mode the window state is left unchanged.
            if ((_runInfoModel != null)&&(_runInfoModel.IsStartedAsChild))
                return;
            try
            {
                // Set permission for ESA to create window in foreground.
                AllowSetForegroundWindow(_esaProcessId);

                _esaAppPipe.Visible(state);
            }
            catch (Exception ex)
            {
                LoggerHelper.LogException(_logger, ex.ToString(), Category.Exception, Priority.High);
                LogAndMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Returns at once; the open runs on a Task and reports through projectOpened.
        /// </summary>
        private void OpenProjectImpl(string projectPath, ProjectType projectType, EsaActionCallBack<string> projectOpened)
        {
                 Task openProjectTask = new Task(() => OpenProjectInTask(projectPath, projectType, projectOpened));
                 openProjectTask.Start();
        }

        private void OpenProjectInTask(string projectPath, ProjectType projectType, EsaActionCallBack<string> projectOpened)
        {
            // Order matters: wait for any start in progress, make sure ESA is running and
            // responsive, check the licence mode, and only then show the window and open.
            _runEsaStartUpWaitHandle.WaitOne(_waitForEsaStartUpWaitHandleTimer);
            if (!WaitForEsa(projectOpened, MaxTryCountToStartEsa))
                return;
 
            // Viewer mode blocks only template-based projects; plain opens and imports still go
            // ahead. The viewer check also sets the start-up handle.
            if (IsViewerAsyncWait() && (projectType == ProjectType.Modelspace))
            {
                EsaCallback(projectOpened, false, Resources.EsaAsViewer);
                return;
            }

            // A plain workspace open leaves the window state as it is, while templates and imports
            // make ESA visible.
            if (projectType != ProjectType.Workspace)
                VisibleEsa(TEnvESAApp_ShowWindow.eEPShowWindowShowNormal);

            if (_envEsa == null)
            {
                EsaCallback(projectOpened, false, "ESA app is not initialized!");
                return;
            }
            
           try
            {
                //# open project
                Guid guid;
                // The factory picks the opener for the project type; the id returned in guid is
                // not used afterwards.
                IOpeningProject openPrj = OpeningProjectFactory.GetOpeningProject(projectType, _envEsa, _logger, _runInfoModel);
                TEnvESAApp_Errors retVal = openPrj.Open(projectPath, out guid);

                if (TEnvESAApp_Errors.eSucceeded != retVal)
                {
                    EsaCallback(projectOpened, false, "Opening project failed! " + retVal.ToString());
                    return;
                }
                       
            }
            catch (Exception ex)
            {
                 EsaCallback(projectOpened, false, "Opening project failed! " + ex.Message);
                 return;
            }
           EsaCallback(projectOpened, true, "Project successfully opened.");
        }

        private void NewProjectImpl(Guid newProjectType, EsaActionCallBack<string> projectOpened)
        {
            _runEsaStartUpWaitHandle.WaitOne(_waitForEsaStartUpWaitHandleTimer);
            if (!WaitForEsa(projectOpened, MaxTryCountToStartEsa))
                return;

            // Unlike opening, creating a new project is refused for every viewer licence.
            if (IsViewerAsyncWait())
            {
                EsaCallback(projectOpened, false, Resources.EsaAsViewer);
                 return;
            }

                // The window is always shown before the create call.
                VisibleEsa(TEnvESAApp_ShowWindow.eEPShowWindowShowNormal);

            try
            {
                Guid guid;
                // Failure here reports false with empty text.
                TEnvESAApp_Errors retVal = _esaAppPipe.CreateProject(newProjectType, out guid);
                if (TEnvESAApp_Errors.eSucceeded != retVal)
                {
                    EsaCallback(projectOpened, false, String.Empty);
                    return;
                }

            }
            catch
            {
                EsaCallback(projectOpened, false, String.Empty);
                return;
            }
            EsaCallback(projectOpened, true, "Project succesfuly created.");
        }

        /// <summary>
        /// Returns true once the engine answers the responding check, starting it hidden whenever
        /// it does not answer. It returns false on cancel or after maxEsaStart failed starts, in
        /// both cases after calling back with true and empty text. In child mode it returns true at
        /// once.
        /// </summary>
        private bool WaitForEsa(EsaActionCallBack<string> callBack, int maxEsaStart)
        {
           if ((_runInfoModel != null)&&(_runInfoModel.IsStartedAsChild))
               return true;
           // Holds IsEsaBusy's onAlive result: it becomes true once the engine answers the check,
           // which ends the outer loop.
           bool isEsaBusy = false;
            int count = 0;
            string originalBusyText = _busyIndicator.BusyContent;
            do
            {
                if (_busyIndicator != null)
                {
                    _busyIndicator.BusyContent = Resources.EsaBusy;
                    _busyIndicator.DisplayCancelButton = true;
                }
                // Repeats while the engine answers but reports not responding, checking only for a
                // cancel between calls.
                while (IsEsaBusy(out isEsaBusy))
                {
                    if (_busyIndicator != null)
                    {
                        _busyIndicator.BusyContent = Resources.EsaBusy;
                        if (_busyIndicator.Canceling)
                        {
                            EsaCallback(callBack, true, "");
                            return false;
                        }
                    }  
                }
                // The engine did not answer at all, so it is started hidden with no callback; a
                // successful start is not counted and the loop checks again.
                if (!isEsaBusy)
                {
                    if (_busyIndicator != null)
                    {
                        if (_busyIndicator.Canceling)
                        {
                            EsaCallback(callBack, true, "");
                            return false;
                        }
                        _busyIndicator.BusyContent = Resources.EsaNotRunning;
                        _busyIndicator.DisplayCancelButton = false;
                    }
                    if (!RunESA(TEnvESAApp_ShowWindow.eEPShowWindowHide, null))
                    {
                        count++;
                        // With maxEsaStart 3, the third failed start returns false; successful
                        // starts in between do not reset count.
                        if (count == maxEsaStart)
                        {
                            EsaCallback(callBack, true, "");
                            return false;
                        }
                    }
                }
            }
            while (!isEsaBusy);
            // Restores the busy text saved on entry.
            if (_busyIndicator != null)
            {
                _busyIndicator.BusyContent = originalBusyText;
                _busyIndicator.DisplayCancelButton = false;
            }
            return true;
        }

        private void EsaCallback(EsaActionCallBack<string> projectOpened, bool succedeed, string text)
        {
            // A null callback is allowed and ignored, which lets WaitForEsa call RunESA without
            // any report.
            if (projectOpened == null)
                return;
            projectOpened(succedeed, text);
        }

        private void LogAndMessage(string message)
        {
            // Shows the text only in an error dialog; callers that also want a log entry call
            // LoggerHelper themselves.
            _dialogService.ShowError(message);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Process id from the last OpenJalvaVex call, or 0 before any.
        /// </summary>
        public int EsaProcessId
        {
            get { return _esaProcessId; }
        }

        // Checks if ESA is busy (not responding)
        private bool IsEsaBusy(out bool onAlive)
        {
            // Returns true only when the pipe call succeeds with response 0. onAlive is true
            // whenever the call succeeded, so false with onAlive false means not running or
            // unreachable, and false with onAlive true means responsive. An exception gives false
            // and false plus an error dialog.
            onAlive = false;
            int response = 0;
            TEnvESAApp_Errors retVal = TEnvESAApp_Errors.eErrFail;
            try
            {
                retVal = _esaAppPipe.IsResponding(out response);
            }
            catch (Exception ex)
            {
                LogAndMessage(ex.ToString());
                return false;
            }
            if (TEnvESAApp_Errors.eSucceeded != retVal)
            {
                return false;   // ESA is shut down
            }

            onAlive = true;
            return (response == 0) ? true : false;
        }

        private bool UseTaskForCall()
        {
            // True for a foreground thread, which EsaSecureConnection refuses outside child mode;
            // pool Task threads are background, so routing the call through a Task passes that
            // check.
            Thread runProcessThread = Thread.CurrentThread;
            if (!runProcessThread.IsBackground)
                return true;
            return false;
        }

        private bool IsEsaBusyWithWait(int millisecondsWaitTime, out bool onAlive)
        {
            onAlive = false;
            int numberOfWaitPeriods = 4;
            // Integer split: 5000 ms gives four sleeps of 1250 ms. The method returns true only if
            // every check after a sleep still finds ESA busy.
            int singleWaitPeriod = (millisecondsWaitTime / numberOfWaitPeriods);
            for (int i = 0; i < numberOfWaitPeriods; i++)
            {
                Thread.Sleep(singleWaitPeriod);
                if (!IsEsaBusy(out onAlive))
                {
                    return false;   // ESA is shut down
                }
            }
            return true;
        }
        #endregion

        // Needed for enabling of ESA to create window in foreground.
        [DllImport("user32.dll")]
        static extern bool AllowSetForegroundWindow(int dwProcessId);

    }
}
