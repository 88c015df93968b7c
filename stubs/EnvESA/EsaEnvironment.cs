// Stand-in for the host engineering application behind its automation library (EnvESA80): the environment
// object that starts or attaches to the application, and the connection points that deliver the events to the
// sinks advised on them. The application is not a separate program here: it runs in this process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using EnvESA80;

namespace EsaHost
{
    /// <summary>One connection point: the sinks advised on it, by cookie.</summary>
    internal sealed class ConnectionPoint<TSink> : IConnectionPoint where TSink : class
    {
        private readonly IConnectionPointContainer container;
        private readonly Dictionary<int, TSink> sinks = new Dictionary<int, TSink>();
        private int nextCookie = 1;

        public ConnectionPoint(IConnectionPointContainer container)
        {
            this.container = container;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            // A sink that lacks the event interface throws InvalidCastException in this stub,
            // where a COM connection point's Advise reports CONNECT_E_CANNOTCONNECT.
            var sink = pUnkSink as TSink ?? throw new InvalidCastException("The sink does not implement " + typeof(TSink).Name);
            lock (sinks)
            {
                pdwCookie = nextCookie++;
                sinks[pdwCookie] = sink;
            }
        }

        public void Unadvise(int dwCookie)
        {
            lock (sinks)
            {
                // An unknown cookie throws ArgumentException in this stub, where a COM connection
                // point's Unadvise reports CONNECT_E_NOCONNECTION.
                if (!sinks.Remove(dwCookie))
                    throw new ArgumentException("No connection with cookie " + dwCookie, nameof(dwCookie));
            }
        }

        public void Fire(Action<TSink> call)
        {
            TSink[] current;
            lock (sinks)
                current = sinks.Values.ToArray();
            foreach (var sink in current)
                call(sink);
        }

        public void GetConnectionInterface(out Guid pIID) => pIID = typeof(TSink).GUID;

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => ppCPC = container;

        public void EnumConnections(out IEnumConnections ppEnum) => throw new NotSupportedException();
    }

    /// <summary>The environment object: it opens the application, or attaches to the one that runs.</summary>
    public sealed class EsaEnvironment : EnvESA, IConnectionPointContainer
    {
        private readonly string esaPath;
        private readonly ConnectionPoint<_IEnvESAEvents> events;
        private EsaApplication app;
        private bool openedFromThis;

        public EsaEnvironment(string esaPath)
        {
            this.esaPath = esaPath;
            events = new ConnectionPoint<_IEnvESAEvents>(this);
            ESAAppPipe = new EsaAppPipe(this);
        }

        public Guid ESAAppClassId { get; set; }

        public object ESAApp => app;

        public object ESAAppPipe { get; }

        internal EsaApplication Application => app;

        /// <summary>Starts the application in the installation folder, or attaches to the one already running.</summary>
        public TEnvESAApp_Errors ESAAppOpen(TEnvESAApp_ShowWindow ShowState)
        {
            if (string.IsNullOrEmpty(esaPath) || !Directory.Exists(EsaApplication.LocalPath(esaPath)))
                return TEnvESAApp_Errors.eErrAppOpenInvalidAppPath;
            lock (typeof(EsaApplication))
            {
                openedFromThis = EsaApplication.Running == null;
                app = EsaApplication.Running ?? (EsaApplication.Running = new EsaApplication(esaPath));
            }
            app.Visible(ShowState);
            events.Fire(sink => sink.OnESAAppOpen());
            OnESAAppOpen?.Invoke();
            return TEnvESAApp_Errors.eSucceeded;
        }

        public TEnvESAApp_Errors ESAAppQuit(TEnvESAApp_SaveChanges SaveChanges)
        {
            if (app == null)
                return TEnvESAApp_Errors.eErrCloseNotOpenedApp;
            if (app.CloseAllProjects(SaveChanges) != TEnvESAApp_Errors.eSucceeded)
                return TEnvESAApp_Errors.eErrCloseCantCloseDocuments;
            app.Quit();
            app = null;
            events.Fire(sink => sink.OnESAAppQuit());
            OnESAAppQuit?.Invoke();
            return TEnvESAApp_Errors.eSucceeded;
        }

        public bool IsESAApp() => app != null && EsaApplication.Running == app;

        public bool IsESAAppOpenedFromThis() => app != null && openedFromThis;

        /// <summary>Lets the application go without quitting it.</summary>
        public TEnvESAApp_Errors Close()
        {
            app = null;
            return TEnvESAApp_Errors.eSucceeded;
        }

        public event _IEnvESAEvents_OnESAAppOpenEventHandler OnESAAppOpen;
        public event _IEnvESAEvents_OnESAAppQuitEventHandler OnESAAppQuit;

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            // An interface with no connection point throws ArgumentException in this stub, where
            // COM's FindConnectionPoint reports CONNECT_E_NOCONNECTION.
            if (riid != typeof(_IEnvESAEvents).GUID)
                throw new ArgumentException("No connection point for " + riid, nameof(riid));
            ppCP = events;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotSupportedException();
    }
}
