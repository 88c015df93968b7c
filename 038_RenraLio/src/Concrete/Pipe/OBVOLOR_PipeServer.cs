/*
 * Runs a blocking named-pipe command loop for one client connection. Listen creates the server
 * stream, waits for a connection, then repeatedly reads a command string, hands it with a progress
 * writer to the registered callbacks, and answers with an integer result code. Each command gets a
 * fresh IXEP_PipeString bound to the shared stream and a fresh IXEP_PipeInfoWriter wrapping it, so
 * callbacks can send progress messages on the same pipe before the result goes out. The name,
 * buffer size and callbacks must be set before Listen, which reads them when it builds the stream
 * and the buffers. Kill closes the stream from another caller.
 */
using Microsoft.Practices.Prism.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using RenraLio.Abstract.PipeInfo;
using Unity;
using RenraLio.Abstract.Pipe;
using RenraLio.Infrastructure;
using XEP_Prism.Extension;
using PrideLor.Extensions;
using XEP_Prism.Interfaces;

namespace RenraLio.Concrete.Pipe
{
    public class OBVOLOR_PipeServer : IXEP_PipeServer, IDisposable
    {
        #region EXCEPTIONS MESSAGE ----------------------------------------------------------

        public const string c_namedPipeServerStreamCreatingException = "exception in NamedPipeServerStream creating !";

        #endregion


        #region INFO MESSAGE ----------------------------------------------------------

        public const string c_pipeClosedByClient = "pipe closed by client, stopping listen loop";

        #endregion


        #region COMPONENT ----------------------------------------------------------

        private bool m_disposed;

        private readonly string m_name;

        private readonly ILoggerFacade m_logger;

        /// <summary>
        /// Set by Listen and read by Kill and Dispose; it stays null until Listen has run.
        /// </summary>
        private NamedPipeServerStream m_pipeServer;

        /// <summary>
        /// Read by the loop in Listen for every command received.
        /// </summary>
        private readonly ICollection<Action<string, IXEP_PipeInfoWriter>> m_callBacks;

        /// <summary>
        /// Optional; while it is null, the loop replies 0 for every command.
        /// </summary>
        private Func<int> m_callBack4ResultCode;
        
        /// <summary>
        /// Resolved anew for each command inside the loop, as is the progress writer resolver
        /// below.
        /// </summary>
        private readonly IXEP_Resolver<IXEP_PipeString> m_pipeStringRes;

        private readonly IXEP_Resolver<IXEP_PipeInfoWriter> m_commandProgressWriterRes;

        #endregion



        /// <summary>
        /// Defaults are a 256-byte read buffer, reading until the pipe closes, and no callbacks.
        /// </summary>
        public OBVOLOR_PipeServer(ILoggerFacade logger, IXEP_Resolver<IXEP_PipeString> pipeStringRes, IXEP_Resolver<IXEP_PipeInfoWriter> commandProgressWriterRes)
        {
            m_commandProgressWriterRes = commandProgressWriterRes;
            m_pipeStringRes = pipeStringRes;
            PipeName = string.Empty;
            m_logger = logger;
            m_name = "OBVOLOR_PipeServer";
            ReadUntilPipeClose = true;
            PipeBufferSize = 256;
            m_disposed = false;
            m_callBacks = new List<Action<string, IXEP_PipeInfoWriter>>();

            m_logger.Log(m_name, "class is created !");
        }

        #region DESTRO ----------------------------------------------------------

        ~OBVOLOR_PipeServer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the managed path waits for the client to drain. Both paths mark the object disposed
        /// and drop the stream reference, and a second call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_disposed == false)
            {
                if (disposing)
                {                      
                    if(m_pipeServer != null)
                    {
                        OBVOLOR_PipeHelp.WaitForPipeDrain(m_pipeServer);
                    }
                }

                // Note disposing has been done.
                m_disposed = true;
                m_pipeServer = null;
            }
        }
        
        #endregion




        /// <summary>
        /// Checked before each command, so setting it false stops the loop after the current
        /// command finishes.
        /// </summary>
        public bool ReadUntilPipeClose 
        {
            private get;
            set; 
        }

        /// <summary>
        /// Byte count for each read; with UTF-16 text, the default of 256 holds 128 characters.
        /// </summary>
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



        public void SetCallBack4ResultCode(Func<int> callBack)
        {
            m_callBack4ResultCode = callBack;
        }

        public void RegistrReadCallBacks(params Action<string, IXEP_PipeInfoWriter>[] callBacks)
        {
            m_callBacks.Add(callBacks);
        }


        /// <summary>
        /// Waits for drain only while connected. An IOException from a broken pipe is logged and
        /// the stream is still closed, but other exceptions skip the Close call.
        /// </summary>
        public void Kill()
        {
            m_logger.Log(m_name, "Kill called !");

            if (m_pipeServer != null)
            {
                if (m_pipeServer.IsConnected == true)
                {
                    m_logger.Log(m_name, "WaitForPipeDrain before close !");

                    try
                    {
                        OBVOLOR_PipeHelp.WaitForPipeDrain(m_pipeServer);
                    }
                    catch (System.IO.IOException ex)
                    {
                        m_logger.Log(m_name, "The pipe is broken or another I/O error occurred during WaitForPipeDrain msg: " + (ex.InnerException?.ToString() ?? ex.Message));
                    }
                }
                m_pipeServer.Close();
                m_logger.Log(m_name, "pipe server closed !");

            }
        }



        public void Listen()
        {
            try
            {
                m_logger.Log(m_name, "is listening on pipe: " + PipeName);

                m_pipeServer = CreateServer();

                m_logger.Log(m_name, "NamedPipeServerStream is created and WaitForConnection is called !");

                // Blocks the calling thread until a client connects; Listen serves only this one
                // connection and returns when the loop ends.
                m_pipeServer.WaitForConnection();

                m_logger.Log(m_name, "connection created !");

                while (ReadUntilPipeClose && m_pipeServer != null && m_pipeServer.IsConnected)
                {
                    var writeOutput = m_pipeStringRes.Resolve();

                    writeOutput.BufferSize = PipeBufferSize;

                    writeOutput.PipeStream = m_pipeServer;

                    m_logger.Log(m_name, "waiting for command !");

                    // Blocks until the client sends data; null means the client has closed its
                    // end.
                    var readCmd = writeOutput.ReadString();

                    if(readCmd == null)
                    {
                        m_logger.Log(m_name, c_pipeClosedByClient);
                        break;
                    }

                    m_logger.Log(m_name, "command started name: " + readCmd);

                    // Stays 0 when no result callback is set.
                    int resultCode = 0;

                    // The finally block replies even when a callback throws, so the client still
                    // gets a result code before the exception is rethrown.
                    try
                    {
                        var commandProgress = m_commandProgressWriterRes.Resolve();
                
                        commandProgress.PipeWriter = writeOutput;

                        m_logger.Log(m_name, "callback is called !");

                        // Callbacks can write progress messages through commandProgress before the
                        // result code is sent.
                        m_callBacks.Run(readCmd, commandProgress);
                    }
                    catch (Exception ex)
                    {
                        m_logger.LogException(m_name, "exception in command run", ex);

                        throw;
                    }
                    finally
                    {
                        if (m_callBack4ResultCode != null)
                        {
                            m_logger.Log(m_name, "callBack4ResultCode is called !");

                            resultCode = m_callBack4ResultCode();

                            m_logger.Log(m_name, string.Format("command result is:{0}",resultCode));
                        }

                        if (m_pipeServer != null)
                        {
                            m_logger.Log(m_name, "is connected: " + m_pipeServer.IsConnected);
                        }else
                        {
                            m_logger.Log(m_name, "is null !");
                        }

                        //pipe is maybe broken !
                        if (m_pipeServer != null && m_pipeServer.IsConnected == true)
                        { 
                            // Sent as digits plus the int marker. For example, 3 becomes
                            // "3_OBVOLOR_", and ReadString on the other side strips the marker.
                            writeOutput.WriteString(resultCode);

                            m_logger.Log(m_name , "write done !");
                        }
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
            {
                // Treats pipe I/O errors and a closed stream as the client going away, so Listen
                // returns normally. Any other exception, including one rethrown from a callback,
                // is logged and rethrown.
                m_logger.Log(m_name, "pipe closed by client, stopping listen loop -> " + ex.Message);
            }
            catch (Exception ex)
            {
                m_logger.Log(m_name, string.Format("unexcepted exception -> {0}", ex.Message));

                throw;
            }
        }



        #region PRIVATE ----------------------------------------------------------

        /// <summary>
        /// Allows up to two server instances under this name, reading and writing, with blocking
        /// I/O. Construction errors are logged and rethrown.
        /// </summary>
        private NamedPipeServerStream CreateServer()
        {
            try
            {
                var server = new NamedPipeServerStream(PipeName, PipeDirection.InOut, 2,
               OBVOLOR_PipeHelp.TransmissionMode, PipeOptions.None);

                return server;

            }
            catch (Exception ex)
            {
                m_logger.LogException(m_name, c_namedPipeServerStreamCreatingException, ex);

                throw;
            }
        }

        #endregion
    }
}
