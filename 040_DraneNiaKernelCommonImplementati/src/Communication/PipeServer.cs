/*
 * Is the server end of a named pipe. StartAsync creates the stream under the connection key, waits
 * for a client, and then listens in the same call. Its task therefore ends only when listening
 * stops or throws. Write sends through that stream. Stop waits for the client to read pending data
 * when it is still connected, then closes, logging and swallowing errors. Dispose closes and drops
 * the stream before the base clears the callbacks.
 */
#region

using System;
using System.IO.Pipes;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Communication;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.Logs;

#endregion

namespace DraneNia.Kernel.Common.Implementation.Communication
{
    internal sealed class PipeServer : PipeCommunicatorBase, IPipeServer, INoIocResolve
    {
        private bool disposedInternal;
        private NamedPipeServerStream pipeServerInternal;

        public PipeServer(ILoggerFacadeEasy logger, ICommunicatorCallBacks callBacks, IPipeString pipeString) : base(
            logger, callBacks, pipeString)
        {
            // do nothing
        }

        public async Task StartAsync(string connectionKeyInput)
        {
            try
            {
                // Construction errors are rethrown by CreateServerInternal, so execution reaches
                // the wait only with a real stream.
                pipeServerInternal = CreateServerInternal(connectionKeyInput);
                // Waits for one client; the stream is not re-created after that client leaves.
                await pipeServerInternal.WaitForConnectionAsync();
                logger.Log("StartAsync: connection created !", Category.Debug);
                // Listening is awaited here, so callers awaiting StartAsync resume only after the
                // pipe closes or a callback fails.
                await ListenAsync(pipeServerInternal, () => pipeServerInternal?.IsConnected ?? false);
            }
            catch (Exception e)
            {
                logger.Log(e?.Message, Category.Error);
                // Listen and connection failures are logged and passed on to the caller.
                throw;
            }
        }

        public void Stop()
        {
            // Calling Stop before StartAsync only logs and returns.
            if (pipeServerInternal == null)
            {
                logger.Log("Stop | pipeServerInternal == null", Category.Debug);
                return;
            }

            ExecuteInTryCatch(() =>
            {
                // WaitForPipeDrain blocks until the client has read what was written, and it is
                // called only while connected, since it throws on a disconnected pipe.
                if (pipeServerInternal.IsConnected) pipeServerInternal.WaitForPipeDrain();

                pipeServerInternal.Close();
            }, () => { }, false);
        }

        public void Write(string outString)
        {
            WriteStringInternal(pipeServerInternal, outString);
        }

        private NamedPipeServerStream CreateServerInternal(string connectionKeyInput)
        {
            NamedPipeServerStream pipeServer = null;
            ExecuteInTryCatch(
                () =>
                {
                    // Up to 3 server instances may share this name. Byte mode, because Mono and
                    // Linux refuse Message mode, and Asynchronous lets WaitForConnectionAsync run
                    // without blocking a thread.
                    pipeServer = new NamedPipeServerStream(connectionKeyInput, PipeDirection.InOut, 3,
                        PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                }, () => { }, true);
            // Because errors are rethrown, a returned stream is never null.
            return pipeServer;
        }

        /// <summary>
        /// Uses the same pattern as the client: close and dispose only on explicit disposal, then
        /// clear the field and call base last.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            if (disposedInternal) return;

            if (isDisposing)
            {
                pipeServerInternal?.Close();
                pipeServerInternal?.Dispose();
            }

            disposedInternal = true;
            pipeServerInternal = null;
            base.Dispose(isDisposing);
        }
    }
}
