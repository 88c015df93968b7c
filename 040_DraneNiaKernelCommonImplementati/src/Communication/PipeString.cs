using System;
using System.IO;
using System.IO.Pipes;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Communication;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.Logs;

namespace DraneNia.Kernel.Common.Implementation.Communication
{
    /// <summary>
    /// implementation IPipeString
    /// </summary>
    internal sealed class PipeString : IPipeString
    {
        /// <summary>
        /// logger
        /// </summary>
        private readonly ILoggerFacadeEasy logger;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="logger"></param>
        public PipeString(ILoggerFacadeEasy logger)
        {
            // A logger is required because write failures in WriteString are logged instead of
            // thrown.
            this.logger = Guard.IsNotNull(logger, nameof(logger));
        }

        /// <inheritdoc />
        public async Task<string> ReadStringAsync(Stream stream, int pipeBufferSize = 256)
        {
            Guard.IsNotNull(stream, nameof(stream));

            // Byte mode pipes (Mono and Linux refuse Message mode) keep no message bounds, so each
            // message ends with '\0' and one call reads up to it, one UTF-16 character (two bytes)
            // at a time; pipeBufferSize is not needed for that. A pipe closed before any character
            // gives null.
            var bufferIn = new byte[2];
            var result = new StringBuilder();
            bool isOpen;
            while ((isOpen = await ReadCharacterAsync(stream, bufferIn)) && (bufferIn[0] != 0 || bufferIn[1] != 0))
            {
                // Encoding.Unicode is UTF-16 little-endian and must match the encoding used by
                // WriteString and WriteStringAsync.
                result.Append(Encoding.Unicode.GetString(bufferIn));
            }

            return isOpen || result.Length > 0 ? result.ToString() : null;
        }

        /// <summary>
        /// Reads the two bytes of one character; false when the pipe closed.
        /// </summary>
        private static async Task<bool> ReadCharacterAsync(Stream stream, byte[] buffer)
        {
            var read = await stream.ReadAsync(buffer, 0, 2);
            if (read == 1) read += await stream.ReadAsync(buffer, 1, 1);
            return read == 2;
        }

        /// <inheritdoc />
        public void WriteString(Stream stream, string outString)
        {
            // Only pipe streams are accepted. Any other stream casts to null and fails the guard.
            var pipeStream = Guard.IsNotNull(stream as PipeStream, nameof(stream));
            Guard.IsNotNullOrWhiteSpace(outString, nameof(outString));

            // The writer blocks here until the reader has consumed earlier output, so messages are
            // not written on top of unread data.
            if (pipeStream?.IsConnected == true)
            {
                try
                {
                    pipeStream.WaitForPipeDrain();
                }
                catch (PlatformNotSupportedException)
                {
                    // Mono and Linux cannot drain a pipe; the '\0' after each message keeps it apart
                }
            }

            // The connection is checked again because the other end may disconnect while draining.
            // Write errors are logged and not rethrown, so the caller sees no exception from a
            // failed send.
            if(pipeStream?.IsConnected == true) ExecuteInTryCatch(() =>
            {
                var bufOut = Encoding.Unicode.GetBytes(outString + "\0");
                pipeStream.Write(bufOut, 0, bufOut.Length);
                pipeStream.Flush();
            }, () =>
            {
                //nothing
            });
        }

        /// <inheritdoc />
        public async Task WriteStringAsync(Stream stream, string outString)
        {
            var pipeStream = Guard.IsNotNull(stream as PipeStream, nameof(stream));
            Guard.IsNotNullOrWhiteSpace(outString, nameof(outString));

            // Unlike WriteString, this path neither drains nor checks the connection, and write
            // errors reach the caller.
            var bufOut = Encoding.Unicode.GetBytes(outString + "\0");
            await pipeStream.WriteAsync(bufOut, 0, bufOut.Length);
            pipeStream.Flush();
        }


        /// <summary>
        /// executes actions in try catch
        /// </summary>
        /// <param name="action">action to execute</param>
        /// <param name="final">action final</param>
        /// <param name="rethrow">re throw</param>
        private void ExecuteInTryCatch(Action action, Action final, bool rethrow = false)
        {
            try
            {
                action?.Invoke();
            }
            catch (Exception exc)
            {
                logger.Log(exc?.Message, Category.Exception);
                if (rethrow)
                {
                    throw;
                }
            }
            finally
            {
                final?.Invoke();
            }
        }
    }
}
