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

            // The buffer size is in bytes. UTF-16 uses two bytes per character, so the default of
            // 256 holds up to 128 characters.
            var bufferIn = new byte[pipeBufferSize];
            
            await stream.ReadAsync(bufferIn, 0, pipeBufferSize);
            // Encoding.Unicode is UTF-16 little-endian and must match the encoding used by
            // WriteString and WriteStringAsync.
            var result = Encoding.Unicode.GetString(bufferIn);

            // Unfilled buffer bytes stay zero and decode to '\0' characters. Trimming them means a
            // short message comes back without padding.
            result = result.Trim('\0');

            return result;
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
                pipeStream.WaitForPipeDrain();
            }

            // The connection is checked again because the other end may disconnect while draining.
            // Write errors are logged and not rethrown, so the caller sees no exception from a
            // failed send.
            if(pipeStream?.IsConnected == true) ExecuteInTryCatch(() =>
            {
                var bufOut = Encoding.Unicode.GetBytes(outString);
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
            var bufOut = Encoding.Unicode.GetBytes(outString);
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
