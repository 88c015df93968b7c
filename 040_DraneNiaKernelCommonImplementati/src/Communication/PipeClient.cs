/*
 * Is the client end of a named pipe on the local machine. StartAsync must run first: it creates
 * the stream and connects. ListenAsync, Write and Stop then use that stream, and listening uses
 * the shared loop in PipeCommunicatorBase. Dispose closes and drops the stream before the base
 * clears the callbacks.
 */
#region

using System;
using System.IO.Pipes;
using System.Security.Principal;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Communication;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.Logs;

#endregion

namespace DraneNia.Kernel.Common.Implementation.Communication
{
    internal sealed class PipeClient : PipeCommunicatorBase, IPipeClient, INoIocResolve
    {
        private bool disposedInternal;
        private NamedPipeClientStream clientInternal;

        public PipeClient(ILoggerFacadeEasy logger, ICommunicatorCallBacks callBacks, IPipeString pipeString) : base(
            logger, callBacks, pipeString)
        {
        }

        public async Task StartAsync(string connectionKeyInput)
        {
            Guard.IsNotNullOrWhiteSpace(connectionKeyInput, nameof(connectionKeyInput));
            // Replaces any earlier stream without closing it. ConnectAsync waits until a server
            // with this name accepts.
            clientInternal = CreateClient(connectionKeyInput);
            await clientInternal.ConnectAsync();
        }

        public async Task ListenAsync()
        {
            // The predicate is read on every loop pass; a stream set to null by Dispose counts as
            // disconnected and ends the loop.
            await ListenAsync(clientInternal, () => clientInternal?.IsConnected ?? false);
        }

        public void Write(string outString)
        {
            WriteStringInternal(clientInternal, outString);
        }

        public void Stop()
        {
            // Only closes the stream; the field keeps the closed stream until Dispose clears it.
            clientInternal?.Close();
        }

        public NamedPipeClientStream CreateClient(string pipeName)
        {
            NamedPipeClientStream clientStream = null;
            try
            {
                // "." means the local machine. Asynchronous allows overlapped I/O. Impersonation
                // lets the server act with the client's identity.
                clientStream = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous,
                    TokenImpersonationLevel.Impersonation);
            }
            catch (Exception e)
            {
                // A construction failure is logged and gives null instead of throwing.
                logger.Log("CreateClient: failed " + e?.Message, Category.Error);
            }

            return clientStream;
        }

        /// <summary>
        /// The base runs last, so the callback registry is cleared only after the stream is closed.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            if (disposedInternal) return;

            if (isDisposing)
            {
                clientInternal?.Close();
                clientInternal?.Dispose();
            }

            disposedInternal = true;
            clientInternal = null;
            base.Dispose(isDisposing);
        }
    }
}
