/*
 * Answers stop requests on a separate named pipe without blocking the caller. Listen creates an
 * asynchronous server stream and starts waiting, and WaitForConnectionCallBack handles each
 * connection. Each connection gets one read and one reply: if the text read is non-empty and a
 * stop callback is registered, the callback's result is sent as an integer, otherwise Undefined is
 * sent. The stream is then closed and a new one waits for the next client. m_pipeServer is shared
 * between callers and the callback, which replaces it after each request.
 */
using Microsoft.Practices.Prism.Logging;
using Unity;
using System;
using System.IO.Pipes;
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;
using RenraLio.Abstract.Pipe;
using RenraLio.Infrastructure;
using XEP_Prism.Extension;
using XEP_Prism.Interfaces;

namespace RenraLio.Concrete.Pipe
{
    public class OBVOLOR_StopMessagePipeServer : IDisposable, IXEP_StopMessagePipeServer
    {
       
        /// <summary>
        /// Set by Dispose; the error path in the callback checks it before reopening the pipe.
        /// </summary>
        private bool m_disposed;

        private readonly string m_name;

        private readonly ILoggerFacade m_logger;

        private readonly IXEP_Resolver<IXEP_PipeString> m_pipeStringRes;

       /// <summary>
       /// Single slot; while it is null, every request is answered with Undefined.
       /// </summary>
       private Func<XEP_eAppCommandResultsAsync> m_callBack;

        /// <summary>
        /// Replaced by the callback after each handled connection; Kill and Dispose set it to null
        /// so that the callback stops re-arming.
        /// </summary>
        private NamedPipeServerStream m_pipeServer;

        /// <summary>
        /// Defaults are an empty name, a 256-byte buffer and no callback; set PipeName before
        /// Listen, since CreateServer reads it.
        /// </summary>
        public OBVOLOR_StopMessagePipeServer(ILoggerFacade logger,IXEP_Resolver<IXEP_PipeString> pipeStringRes)
        {
            m_pipeStringRes = pipeStringRes;
            PipeName = string.Empty;
            m_logger = logger;
            m_name = "OBVOLOR_StopMessagePipeServer";
            PipeBufferSize = 256;
            m_disposed = false;
            m_callBack = null;
        }

        #region DESTRO ----------------------------------------------------------

        ~OBVOLOR_StopMessagePipeServer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag is set before the stream closes, so the callback's error path, which checks it,
        /// does not reopen the pipe after Dispose; repeat calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_disposed == false)
            {
                m_disposed = true;
                if (disposing && m_pipeServer != null)
                {
                    m_pipeServer.Close();
                }
                m_pipeServer = null;
            }
        }
        #endregion



        public int PipeBufferSize
        {
            private get;
            set;
        }
        
        public string PipeName
        {
            private get;
            set;
        }



        /// <summary>
        /// Returns right after starting the wait. Errors from creating the stream or starting the
        /// wait are logged and rethrown.
        /// </summary>
        public void Listen()
        {
            try
            {
                m_pipeServer = CreateServer();

                m_pipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), null);
            }
            catch(Exception ex)
            {
                m_logger.Log(m_name + "Unexcepted exception ->",ex.Message);

                throw ex;   
            }
        }

        /// <summary>
        /// Each call replaces any callback registered before.
        /// </summary>
        public void RegistrStopCallBack(Func<XEP_eAppCommandResultsAsync> isCalcRunnigCallback)
        {
            m_callBack = isCalcRunnigCallback;
        }

        /// <summary>
        /// The field is cleared before the stream is closed, so the pending wait ends without
        /// starting a new one.
        /// </summary>
        public void Kill()
        {
            var pipeServer = m_pipeServer;
            m_pipeServer = null;
            if(pipeServer != null)
            {
                pipeServer.Close();
            }
        }

        #region PRIVATE
        /// <summary>
        /// Unlike the command server, this opens the stream with PipeOptions.Asynchronous for the
        /// Begin/End connection wait; the two-instance limit and the transmission mode match it.
        /// </summary>
        private NamedPipeServerStream CreateServer()
        {
            var server = new NamedPipeServerStream(PipeName, PipeDirection.InOut, 2,
               OBVOLOR_PipeHelp.TransmissionMode, PipeOptions.Asynchronous);

            return server;
        }

        /// <summary>
        /// An ObjectDisposedException ends the accept cycle silently. Any other exception is logged
        /// and, unless the server was killed or disposed, the stream is closed and a new wait is
        /// started.
        /// </summary>
        private void WaitForConnectionCallBack(IAsyncResult iar)
        {
            try
            {
                // A null field means Kill or Dispose has run; a stream that is already connected
                // is left alone.
                if (m_pipeServer == null || m_pipeServer.IsConnected == true)
                {
                    return;
                }

                // Completes the wait; this throws ObjectDisposedException when the stream was
                // closed in the meantime.
                m_pipeServer.EndWaitForConnection(iar);

                var pipeString = m_pipeStringRes.Resolve();

                pipeString.BufferSize = PipeBufferSize;

                pipeString.PipeStream = m_pipeServer;

                // Only one read per connection; a null result from a client that closed counts as
                // empty too.
                var readString = pipeString.ReadString();

                XEP_eAppCommandResultsAsync result = XEP_eAppCommandResultsAsync.Undefined;

                if (string.IsNullOrEmpty(readString) == false && m_callBack != null)
                {
                    result = m_callBack();
                }
                
                // The reply is sent even for an empty request; for example, a result whose enum
                // value is 2 goes out as "2_OBVOLOR_".
                pipeString.WriteString((int)result);

                // Waits until the client has read the reply before closing, then builds a fresh
                // stream, since a closed stream cannot accept another connection.
                OBVOLOR_PipeHelp.WaitForPipeDrain(m_pipeServer);

                m_pipeServer.Close();

                m_pipeServer = null;

                m_pipeServer = CreateServer();

                // Each handled connection starts the next wait, so the cycle continues until Kill
                // or Dispose clears the field.
                m_pipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), null);
            }
            catch (ObjectDisposedException)
            {
               //Nothing to do
            }
            catch (Exception ex)
            {
                m_logger.Log(m_name + "Unexcepted exception ->", ex.Message);
                try
                {
                    if (m_pipeServer != null && m_disposed == false)
                    {
                        m_pipeServer.Close();
                        m_pipeServer = CreateServer();
                        m_pipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), null);
                    }
                }
                catch (Exception rearmEx)
                {
                    // If re-arming fails, no wait is pending any more, and stop requests go
                    // unanswered until Listen is called again.
                    m_logger.Log(m_name + "Unexcepted exception ->", rearmEx.Message);
                }
            }
        }
        #endregion
    }
}
