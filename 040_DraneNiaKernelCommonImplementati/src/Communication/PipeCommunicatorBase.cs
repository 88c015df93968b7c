/*
 * Supplies the read and write steps shared by the pipe client and server, plus the marker strings
 * used in messages. Reads go through IPipeString in PipeBufferSize chunks. Blank reads become the
 * NoResult sentinel, and a null read, meaning the other end closed, stops the listen loop. Each
 * real message is dispatched to the callback registry. Writes send NoResult in place of null, so
 * the reader skips them.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Communication;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.Logs;

namespace DraneNia.Kernel.Common.Implementation.Communication
{
    public abstract class PipeCommunicatorBase : CommunicatorBase
    {
        protected readonly IPipeString pipeString;

        /// <summary>
        /// Chunk size passed to each ReadStringAsync call; it may be changed between reads.
        /// </summary>
        public int PipeBufferSize { get; set; } = 256;

        /// <summary>
        /// Listening stops when this becomes false; a null read sets it, and nothing here sets it
        /// back to true.
        /// </summary>
        public bool CanReadUntilPipeClose { get; set; } = true;

        protected PipeCommunicatorBase(ILoggerFacadeEasy logger, ICommunicatorCallBacks callBacks,
            IPipeString pipeString) : base(logger, callBacks)
        {
            this.pipeString = Guard.IsNotNull(pipeString, nameof(pipeString));
        }

        /// <summary>
        /// Static, so the marker is available without an instance; IntegrationMsg returns the same
        /// text.
        /// </summary>
        public static string IntegrationMsgName => "$integration$";

        public string IntegrationMsg => IntegrationMsgName;

        public string ProgressMsg => "$PIPE_progress_MSG_$";

        public string ServerRegistrationReadyMsg => "$PIPE_ServerRegistrationReady_MSG_$";

        public string ConTextSwitchName => "$PIPE_context_switch$";

        public string ConTextSwitchShowName => "$PIPE_context_switch_show$";

        /// <summary>
        /// Sentinel for "no content". It is written in place of null and substituted for blank
        /// reads, so the listen loop skips it.
        /// </summary>
        public string NoResult => "@_@";

        protected async Task ListenAsync(Stream pipeStream, Func<bool> isConnected)
        {
            try
            {
                // Stops on either condition, because the connection flag alone may stay true after
                // the peer closes.
                while (CanReadUntilPipeClose && isConnected())

                {
                    string message = await ReadStringGuardAsync(pipeStream);

                    // After a null read the sentinel lands here and CanReadUntilPipeClose is
                    // already false, so the loop exits on the next check.
                    if (message == NoResult) continue;

                    // With rethrow on, a callback exception is logged, rethrown, logged again
                    // below, and ends listening for the caller.
                    await ExecuteInTryCatchAsync(async () => { await CallBacks.RunAsync(message); }, () => { }, true);
                }
            }
            catch (Exception e)
            {
                logger.Log(e?.Message, Category.Error);
                throw;
            }
        }

        protected void WriteStringInternal(Stream pipeStream, string outString)
        {
            // The peer's ReadStringGuardAsync maps this sentinel to a skip.
            pipeString.WriteString(pipeStream, outString ?? NoResult);
        }

        protected async Task<string> ReadStringAsync(Stream pipeStream)
        {
            string result = await pipeString.ReadStringAsync(pipeStream, PipeBufferSize);
            // null: the other end closed the pipe, which Mono and Linux do not show in IsConnected.
            if (result == null) CanReadUntilPipeClose = false;
            return result;
        }

        protected async Task<string> ReadStringGuardAsync(Stream pipeStream)
        {
            string result = await ReadStringAsync(pipeStream);
            // Null, empty and whitespace reads all become NoResult, so callbacks never see blank
            // messages.
            return string.IsNullOrWhiteSpace(result) ? NoResult : result;
        }
    }
}
