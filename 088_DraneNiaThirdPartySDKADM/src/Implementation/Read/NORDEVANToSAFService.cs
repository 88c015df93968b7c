/*
 * Asks the integrator to have Tortetra Engineer write a SAF workbook to a fresh path in the temp
 * folder, then blocks the calling thread on a wait handle that the caller owns until the reply
 * arrives or the timeout passes. Each call resets the handle and subscribes to the integrator's
 * response event. It then starts the command, publishes a CommandStartedEvent with the command id,
 * and waits. The response handler turns the reply into a CommandFinishedEvent with the same id,
 * status and message, and the caller's handler uses that event to set the handle. The subscription
 * is removed in the finally block, and expected failures end in a logged error and a null result.
 */
using GarveNor.CodeContracts;
using GarveNor.Events;
using DraneNia.ThirdParty.SDK.ADM.Events;
using DraneNia.ThirdParty.SDK.ADM.Interfaces;
using System;
using System.IO;
using System.Threading;
using DraneNia.ThirdParty.SDK.ADM.Models;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Integration;

namespace DraneNia.ThirdParty.SDK.ADM.Implementation.Read
{
    /// <summary>
    /// Asks Tortetra Engineer to write the whole model or the current selection to a new file and
    /// blocks until the reply arrives or the timeout passes.
    /// </summary>
    internal sealed class NORDEVANToSAFService : ISENToSAFService
    {
        private readonly IEventService eventService;
        private readonly IThirdPartySdkAdmConfigurationProcessor configurationProcessor;
        private readonly IThirdPartySdkIntegrator thirdPartySdkIntegrator;

        internal NORDEVANToSAFService(IEventService eventService, IThirdPartySdkAdmConfigurationProcessor configurationProcessor, IThirdPartySdkIntegrator thirdPartySdkIntegrator)
        {
            this.eventService = Guard.IsNotNull(eventService, nameof(eventService));
            this.configurationProcessor = Guard.IsNotNull(configurationProcessor, nameof(configurationProcessor));
            this.thirdPartySdkIntegrator = Guard.IsNotNull(thirdPartySdkIntegrator, nameof(thirdPartySdkIntegrator));
        }

        /// <summary>
        /// The returned path is not checked for existence here, so the caller must check both the
        /// file and the reply status. Null is returned after an argument or invalid-operation
        /// exception, including a timeout, has been caught and logged.
        /// </summary>
        FileInfo ISENToSAFService.GetSAFFromJalvaVex(ManualResetEvent waitForRunningCommandEvent, ApiCommunicatorSettings thirdPartySdkConfiguration, ThirdPartySdkAdmConfiguration configuration)
        {
            this.eventService.Publish(LogEvent.Trace());
            // Resetting and subscribing must come before the command is started. Otherwise a
            // handle left set by an earlier call would end the wait at once, or a reply arriving
            // before the subscription would go unseen.
            FileInfo resultFileInfo = this.PrepareForExecution(waitForRunningCommandEvent, thirdPartySdkConfiguration.TempFolder);

            try
            {
                // The file info is split into directory and name for the API, and the result
                // setting starts from defaults with the configuration applied.
                var cmdId = this.thirdPartySdkIntegrator.ExecuteReadAllSaf(new ApiFileInfo(resultFileInfo.DirectoryName, resultFileInfo.Name), this.CreateResultSetting(configuration));
                // Publishing the started event is how the caller learns which command id to match
                // against the later finished event.
                this.eventService.Publish(
                    new CommandStartedEvent(
                        cmdId,
                        ThirdPartySdkAdmEventConstants.ThirdPartySdkAdmReadServiceIdentifier));
                // Throws InvalidOperationException on timeout, and the catch below turns it into a
                // logged error and a null result.
                this.WaitForResponse(waitForRunningCommandEvent, configuration.CommunicationsTimeoutInMilliseconds);
            }
            catch (Exception exception)
            {
                // Argument and invalid-operation exceptions are logged here. Any other exception
                // is rethrown from HandleCatch and leaves this method once the finally block has
                // run.
                this.HandleCatch(exception);
                return null;
            }
            finally
            {
                // Removing the handler keeps one subscription per call. Without it, handlers would
                // pile up across calls, and each reply would publish a CommandFinishedEvent once
                // for every leftover handler.
                this.thirdPartySdkIntegrator.JalvaVexThirdPartyApiResponseReceived -= this.ThirdPartySdkIntegrator_JalvaVexThirdPartyApiResponseReceived;
            }

            return resultFileInfo;
        }

        /// <summary>
        /// Same flow as the whole-model read, but the command also carries an export setting built
        /// from the configuration.
        /// </summary>
        FileInfo ISENToSAFService.GetSelectionAsSAFFromJalvaVex(ManualResetEvent waitForRunningCommandEvent, ApiCommunicatorSettings thirdPartySdkConfiguration, ThirdPartySdkAdmConfiguration configuration)
        {
            this.eventService.Publish(LogEvent.Trace("Retrieving selection from Tortetra Engineer..."));
            var resultFileInfo = this.PrepareForExecution(waitForRunningCommandEvent, thirdPartySdkConfiguration.TempFolder);
            try
            {
                var cmdId = this.thirdPartySdkIntegrator.ExecuteReadEndPointSelectionSaf(new ApiFileInfo(resultFileInfo.DirectoryName, resultFileInfo.Name), this.CreateResultSetting(configuration), this.CreateExportSetting(configuration));
                this.eventService.Publish(
                   new CommandStartedEvent(
                       cmdId,
                       ThirdPartySdkAdmEventConstants.ThirdPartySdkAdmReadServiceIdentifier));
                this.WaitForResponse(waitForRunningCommandEvent, configuration.CommunicationsTimeoutInMilliseconds);
            }
            catch (Exception exception)
            {
                this.HandleCatch(exception);
                return null;
            }
            finally
            {
                this.thirdPartySdkIntegrator.JalvaVexThirdPartyApiResponseReceived -= this.ThirdPartySdkIntegrator_JalvaVexThirdPartyApiResponseReceived;
            }
            return resultFileInfo;
        }
        
        /// <summary>
        /// The configuration processor changes the default instance in place, and that same
        /// instance is returned.
        /// </summary>
        private ApiResultSetting CreateResultSetting(ThirdPartySdkAdmConfiguration configuration)
        {
            var result = ApiResultSetting.CreateDefault();
            this.configurationProcessor.ApplyConfigurationToApiResultSetting(result, configuration);
            return result;
        }

        private ApiExportSetting CreateExportSetting(ThirdPartySdkAdmConfiguration configuration)
        {
            var result = ApiExportSetting.CreateDefault();
            this.configurationProcessor.ApplyConfigurationToApiExportSetting(result, configuration);
            return result;
        }
       
        /// <summary>
        /// Only a path is built, because FileInfo does not create a file; the reply is what should
        /// produce it. A new GUID name, such as &lt;guid&gt;.xlsx, keeps repeated reads from
        /// landing on the same file.
        /// </summary>
        private FileInfo PrepareForExecution(ManualResetEvent waitForRunningCommandEvent, string folder)
        {
            waitForRunningCommandEvent.Reset();
            this.thirdPartySdkIntegrator.JalvaVexThirdPartyApiResponseReceived += this.ThirdPartySdkIntegrator_JalvaVexThirdPartyApiResponseReceived;

            return new FileInfo(Path.Combine(folder, $"{Guid.NewGuid()}.xlsx"));
        }

        /// <summary>
        /// WaitOne returns false when the timeout elapses without the handle being set. A timeout
        /// of -1 waits without limit, and any other negative value makes WaitOne throw
        /// ArgumentOutOfRangeException, which HandleCatch logs because it is an ArgumentException.
        /// </summary>
        private void WaitForResponse(ManualResetEvent waitForRunningCommandEvent, int timeout)
        {
            var safFileFromJalvaVex = waitForRunningCommandEvent.WaitOne(timeout);
            if (!safFileFromJalvaVex)
            {
                throw new InvalidOperationException("Failed to get a response from Tortetra Engineer within the allotted time. Please try again later.");
            }
        }

        /// <summary>
        /// Only republishes the reply. The id taken from the reply's source is what the caller
        /// compares with the id recorded from the started event.
        /// </summary>
        private void ThirdPartySdkIntegrator_JalvaVexThirdPartyApiResponseReceived(object sender, ApiResponse response)
        {
            this.eventService.Publish(
                new CommandFinishedEvent(
                    response.Source.Identification.Id,
                    response.Status,
                    ThirdPartySdkAdmEventConstants.ThirdPartySdkAdmReadServiceIdentifier)
                {
                    Message = response.Message
                }
            );
        }
        
        private void HandleCatch(Exception exception)
        {
            // Argument exceptions, null-argument ones included, and invalid-operation exceptions
            // such as the timeout are all logged with the same message; anything else is rethrown.
            switch(exception)
            {
                case ArgumentNullException argumentNullException:
                case ArgumentException argumentException:
                case InvalidOperationException invalidOperationException:
                    this.HandleException("An error occurred while trying to retrieve data from Tortetra Engineer", exception);
                    break;
                default:
                    throw exception;
            }
        }

        /// <summary>
        /// With no selector, as in every call made by this class, the log uses exception.Message,
        /// and a selector that returns null falls back to it too. The error is published at error
        /// level and the stack trace separately at debug level.
        /// </summary>
        private void HandleException<TException>(string errorMessage, TException exception, Func<TException, string> exceptionMessageToUse = null)
            where TException : Exception
        {
            var exceptionMessage = exceptionMessageToUse != null ? exceptionMessageToUse(exception) : null;
            exceptionMessage = exceptionMessage ?? exception.Message;

            this.eventService.Publish(LogEvent.Error($"{errorMessage}: {exceptionMessage}"));
            this.eventService.Publish(LogEvent.Debug("Exception stacktrace:\r\n" + exception.StackTrace));
        }
    }
}
