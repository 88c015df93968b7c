/*
 * Hands a SAF file's folder and name to the integrator as a write-all or write-selection command,
 * then waits for completion on a ManualResetEvent supplied by the caller. Nothing in this class
 * sets that event. Whoever owns it must signal it when the command finishes, or the call times out
 * and returns false. While a call runs, a response handler turns each ApiResponse into a
 * CommandFinishedEvent, and the finally block removes that handler on every path. The method
 * returns true only when the wait was signalled in time.
 */
using GarveNor.CodeContracts;
using GarveNor.Events;
using System;
using System.IO;
using System.Threading;
using DraneNia.ThirdParty.SDK.ADM.Events;
using DraneNia.ThirdParty.SDK.ADM.Interfaces;
using DraneNia.ThirdParty.SDK.ADM.Models;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Services.Integration;

namespace DraneNia.ThirdParty.SDK.ADM.Implementation.Write
{
    internal sealed class SAFToNORDEVANService : ISAFToNORDEVANService
    {
        private readonly IEventService eventService;
        private readonly IThirdPartySdkIntegrator thirdPartySdkIntegrator;

        public SAFToNORDEVANService(IEventService eventService, IThirdPartySdkIntegrator thirdPartySdkIntegrator)
        {
            this.eventService = Guard.IsNotNull(eventService, nameof(eventService));
            this.thirdPartySdkIntegrator = Guard.IsNotNull(thirdPartySdkIntegrator, nameof(thirdPartySdkIntegrator));
        }

        bool ISAFToNORDEVANService.HasSentSafFileToJalvaVex(FileInfo safFile, ManualResetEvent waitForRunningCommandEvent, ThirdPartySdkAdmConfiguration configuration)
        {
            eventService.Publish(LogEvent.Trace());

            // This runs before the try, so the event is reset and the handler attached before the
            // command is issued. Without the reset, a stale signal from an earlier command would
            // end the wait at once.
            PrepareForExecution(waitForRunningCommandEvent);

            try
            {
                // The integrator receives the file's folder and name separately, both taken from
                // the FileInfo.
                var fileInfo = new ApiFileInfo(safFile.DirectoryName, safFile.Name);

                // The value returned by ExecuteWriteSafAll is what the CommandStartedEvent records
                // as the started command.
                eventService.Publish(new CommandStartedEvent(
                        thirdPartySdkIntegrator.ExecuteWriteSafAll(fileInfo),
                        ThirdPartySdkAdmEventConstants.ThirdPartySdkAdmWriteServiceIdentifier
                    )
                );

                WaitForResponse(waitForRunningCommandEvent, configuration.CommunicationsTimeoutInMilliseconds);
            }
            catch (Exception exception)
            {
                HandleCatch(exception);
                return false;
            }
            finally
            {
                thirdPartySdkIntegrator.JalvaVexThirdPartyApiResponseReceived -= ThirdPartySdkIntegrator_JalvaVexThirdPartyApiResponseReceived;
            }

            return true;
        }

        /// <summary>
        /// Same sequence as the whole-file method, but it issues ExecuteWriteSafSelection.
        /// </summary>
        bool ISAFToNORDEVANService.HasSentPartialSafFileToJalvaVex(FileInfo safFile, ManualResetEvent waitForRunningCommandEvent, ThirdPartySdkAdmConfiguration configuration)
        {
            eventService.Publish(LogEvent.Trace());

            PrepareForExecution(waitForRunningCommandEvent);

            try
            {
                var fileInfo = new ApiFileInfo(safFile.DirectoryName, safFile.Name);

                eventService.Publish(new CommandStartedEvent(
                        thirdPartySdkIntegrator.ExecuteWriteSafSelection(fileInfo),
                        ThirdPartySdkAdmEventConstants.ThirdPartySdkAdmWriteServiceIdentifier
                    )
                );

                WaitForResponse(waitForRunningCommandEvent, configuration.CommunicationsTimeoutInMilliseconds);
            }
            catch (Exception exception)
            {
                HandleCatch(exception);
                return false;
            }
            finally
            {
                thirdPartySdkIntegrator.JalvaVexThirdPartyApiResponseReceived -= ThirdPartySdkIntegrator_JalvaVexThirdPartyApiResponseReceived;
            }

            return true;
        }

        private void WaitForResponse(ManualResetEvent waitForRunningCommandEvent, int timeout)
        {
            // The timeout comes from CommunicationsTimeoutInMilliseconds in the configuration. A
            // missed deadline becomes an InvalidOperationException, which HandleCatch logs and the
            // caller turns into false.
            bool hasResponseBeenReceived = waitForRunningCommandEvent.WaitOne(timeout);

            if (!hasResponseBeenReceived)
            {
                throw new InvalidOperationException("Failed to get a response from Tortetra Engineer within the allotted time. Please try again later.");
            }
        }

        private void ThirdPartySdkIntegrator_JalvaVexThirdPartyApiResponseReceived(object sender, ApiResponse response)
        {
            // Publishes a finish event for every response received while subscribed, tagged with
            // the response's source id, status and message. It does not signal the wait event.
            eventService.Publish(new CommandFinishedEvent(response.Source.Identification.Id, response.Status, ThirdPartySdkAdmEventConstants.ThirdPartySdkAdmWriteServiceIdentifier)
            {
                Message = response.Message
            });
        }

        private void PrepareForExecution(ManualResetEvent waitForRunningCommandEvent)
        {
            waitForRunningCommandEvent.Reset();
            thirdPartySdkIntegrator.JalvaVexThirdPartyApiResponseReceived += ThirdPartySdkIntegrator_JalvaVexThirdPartyApiResponseReceived;
        }

        private void HandleCatch(Exception exception)
        {
            switch (exception)
            {
                case ArgumentException _:
                case InvalidOperationException _:
                    HandleException($"An error occurred while trying to send data to Tortetra Engineer", exception);
                    break;
                default:
                    // Exceptions other than ArgumentException and InvalidOperationException, such
                    // as the one from a null safFile, are rethrown rather than reported as false.
                    throw exception;
            }
        }

        private void HandleException<TException>(string errorMessage, TException exception, Func<TException, string> exceptionMessageToUse = null) where TException : Exception
        {
            string errorDetail = exceptionMessageToUse?.Invoke(exception) ?? exception.Message;
            string message = $"{errorMessage}: {errorDetail}";
            eventService.Publish(LogEvent.Error(message));
            eventService.Publish(LogEvent.Debug($"Exception stacktrace:\r\n{exception.StackTrace}"));
        }
    }
}
