/*
 * Wraps the engine pipe so each call runs under one lock and only after a connection check. Every
 * wrapper returns a failure value, false or nothing when no pipe is set yet. Outside child mode,
 * any call from a foreground thread throws UnauthorizedAccessException. The owner sets
 * EnvESAAppPipe and RunInfoModel before use. Out values are set to zero or empty before the check,
 * so callers get defined results when a call returns early.
 */
using System;
using System.Threading;
using XEP_Common;
using XEP_Interfaces;
using XEP_ESA_ATL.ResTrans;
using EnvESA80;

namespace XEP_ESA_ATL
{
    public class EsaSecureConnection
    {
        #region Private members
        private EnvESAAppPipe _esaAppPipe = null;
        private XEP_IRunModeInfo _runInfoModel = null;
        /// <summary>
        /// One lock object shared by every wrapper, so pipe calls from concurrent tasks run one at
        /// a time.
        /// </summary>
        private object _esaAccessLock = new object();

        /// <summary>
        /// Checks run in this order: no pipe gives false, child mode gives true on any thread, a
        /// foreground thread throws, and a background thread gives true.
        /// </summary>
        private bool CheckEsaConnection()
        {
            if (_esaAppPipe == null)
                return false;

            if ((_runInfoModel != null) && (_runInfoModel.IsStartedAsChild))
                return true;

               Thread runProcessThread = Thread.CurrentThread;
            if (!runProcessThread.IsBackground)
                throw new UnauthorizedAccessException(Resources.CallFromWrongThread);

            return true;
        }
        #endregion

        #region Internal itnerface
        internal EnvESAAppPipe EnvESAAppPipe
        {
            get { return _esaAppPipe; }
            set { _esaAppPipe = value; }
        }

        internal XEP_IRunModeInfo RunInfoModel
        {
            get { return _runInfoModel; }
            set { _runInfoModel = value; }
        }

        /// <summary>
        /// Write-only; the value is dropped without error when no pipe is set.
        /// </summary>
        internal string TempDir
        {
            set { 
                if (!CheckEsaConnection())
                    return;
                lock (_esaAccessLock)
                {
                    _esaAppPipe.TempDir = value; 
                }
            }
        }

        internal TEnvESAApp_Errors OpenJalvaVex( TEnvESAApp_ShowWindow nShowApp,  out int _esaProcessId)
        {
            // Zeroed before the check, so a rejected call still leaves a defined process id.
            _esaProcessId = 0;
            if (!CheckEsaConnection())
                return TEnvESAApp_Errors.eErrFail;
            lock (_esaAccessLock)
            {
                return _esaAppPipe.OpenJalvaVex(nShowApp, out _esaProcessId);
            }
        }

        internal TEnvESAApp_Errors IsJalvaVexOpen(out int isOpen,
                                                      out int isVisibleInt,
                                                      out int isMyEsaInstanceInt )
        {
            isOpen = 0;
            isVisibleInt = 0;
            isMyEsaInstanceInt = 0;

            if (!CheckEsaConnection())
                return TEnvESAApp_Errors.eErrFail;
            lock (_esaAccessLock)
            {
                return _esaAppPipe.IsJalvaVexOpen(out isOpen, out isVisibleInt, out isMyEsaInstanceInt);
            }
        }

        internal void Visible(TEnvESAApp_ShowWindow state)
        {
            if (!CheckEsaConnection())
                return;
            lock (_esaAccessLock)
            {
                _esaAppPipe.Visible(state);
            }
        }

        internal TEnvESAApp_Errors CreateProject(Guid newProjectType, out Guid projectId)
        {
            projectId = Guid.Empty;
            if (!CheckEsaConnection())
                return TEnvESAApp_Errors.eErrFail;

            lock (_esaAccessLock)
            {
                // Child mode posts the create request instead, so projectId stays Guid.Empty.
                if ((_runInfoModel != null) && (_runInfoModel.IsStartedAsChild))
                    return _esaAppPipe.PostCreateProject(newProjectType);

                return _esaAppPipe.CreateProject(newProjectType, out projectId);
            }
        }

        internal void CloseJalvaVex()
        {
            if (!CheckEsaConnection())
                return;

            lock (_esaAccessLock)
            {
                _esaAppPipe.CloseJalvaVex();
            }
        }

        internal TEnvESAApp_Errors IsResponding(out int response)
        {
            response = 0;
            if (!CheckEsaConnection())
                return TEnvESAApp_Errors.eErrFail;

            lock (_esaAccessLock)
            {
                return _esaAppPipe.IsResponding(out response);
            }
        }

        internal TEnvESAApp_Errors GetAllowedProjectTypes(out IEP_GUIDArray projectTypesIDs)
        {
            projectTypesIDs = null;
            if (!CheckEsaConnection())
                return TEnvESAApp_Errors.eErrFail;

            lock(_esaAccessLock)
            {
                return _esaAppPipe.GetAllowedProjectTypes(out projectTypesIDs);
            }
        }

        /// <summary>
        /// Reads as false when no pipe is set, and the thread rule still applies.
        /// </summary>
        public bool IsViewer
        {
            get {
                if (!CheckEsaConnection())
                    return false;

                lock (_esaAccessLock)
                {
                    return _esaAppPipe.IsViewer;
                }
            }
        }

        public bool IsStudent
        {
            get {
                if (!CheckEsaConnection())
                    return false;

                lock (_esaAccessLock)
                {
                    return _esaAppPipe.IsStudent;
                }
            }
        }
        /// <summary>
        /// Does nothing when no pipe is set; like the other wrappers, it runs under the shared
        /// lock.
        /// </summary>
        public void RunLicenceSettings()
        {
            if (!CheckEsaConnection())
                return;

            lock (_esaAccessLock)
            {
                _esaAppPipe.RunLicenceSettings();
            }
        }
        #endregion
    }
}
