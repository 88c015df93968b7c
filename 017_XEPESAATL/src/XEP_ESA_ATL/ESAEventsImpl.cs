using System;
using System.Runtime.InteropServices.ComTypes;

namespace XEP_ESA_ATL
{
    /// <summary>
    /// implementation of ENVESA interface to receive esa events
    /// </summary>
    class ESAEventsImpl : EnvESA80._IEnvESAEvents
    {
        /// <summary>
        /// ConnectionPoint variable
        /// </summary>
        private IConnectionPoint _connectionPoint;

        /// <summary>
        /// Advise
        /// </summary>
        /// <param name="ConnectEnvEsa">EnvEsa object</param>
        public void Advise(ref EnvESA80.EnvESA ConnectEnvEsa)
        {
            // The cast asks the COM object for its connection point container and throws
            // InvalidCastException if it does not support one.
            var container = (IConnectionPointContainer)ConnectEnvEsa;
            Guid g = typeof(EnvESA80._IEnvESAEvents).GUID;
            container.FindConnectionPoint(ref g, out _connectionPoint);
            // The returned cookie is the only handle Unadvise can use to detach this sink.
            _connectionPoint.Advise(this, out _cookie);
        }

        /// <summary>
        /// Unadvise object
        /// </summary>
        public void Unadvise()
        {
            // A cookie of -1 means not advised, so a second call, whether explicit or from the
            // finalizer, does nothing.
            if (_cookie == -1)
                return;
            _connectionPoint.Unadvise(_cookie);
            _cookie = -1;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~ESAEventsImpl()
        {
            // Detaches the sink if Unadvise was never called.
            Unadvise();
        }

        /// <summary>
        /// Cookie
        /// </summary>
        private int _cookie = -1;

        public void OnESAAppOpen()
        {
        }

        public void OnESAAppQuit()
        {
        }
    }

}
