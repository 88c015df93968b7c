/*
 * Converts an analysis model to a SAF file, hands the file and this instance's wait handle to the
 * send service, and turns the outcome into a boolean. The started handler records the write
 * command's id. For a matching id, the finished handler stores the reply status and sets the
 * handle, and HandleJalvaVexResponse then reads that stored status. Each failing step publishes
 * its own error and returns false, and Dispose ends both event subscriptions.
 */
using GarveNor.CodeContracts;
using GarveNor.Events;
using DraneNia.ThirdParty.SDK.ADM.Events;
using DraneNia.ThirdParty.SDK.ADM.Interfaces;
using DraneNia.ThirdParty.SDK.ADM.Models;
using DraneNia.ThirdParty.SDK.Models.Commands;
using System;
using System.Threading;
using ModelExchanger.AnalysisDataModel.Models;

namespace DraneNia.ThirdParty.SDK.ADM.Implementation.Write
{
    /// <summary>
    /// Sends an analysis model, or a selection of it, as a SAF file to Tortetra Engineer and
    /// reports whether the reply status was Completed. One wait handle is shared by both write
    /// paths, so only one write can be outstanding at a time.
    /// </summary>
    internal sealed class ThirdPartySdkAdmWriteService : IThirdPartySdkAdmWriteService, IDisposable
    {
        private readonly IEventService eventService;
        private readonly IADMToSAFService admToSAFService;
        private readonly ISAFToNORDEVANService safToNORDEVANService;
        /// <summary>
        /// Created unset, set only by the finished handler, and passed to the send service on each
        /// write.
        /// </summary>
        private readonly ManualResetEvent waitForRunningCommandEvent;
        /// <summary>
        /// Holds the status of the last matched reply, which is read only after the send service
        /// reports success.
        /// </summary>
        private ApiResponseStatus runningCommandStatus;
        private string runningCommandId;
        private readonly IEventSubscription commandStartedEventSubscription;
        private readonly IEventSubscription commandFinishedEventSubscription;
       
        internal ThirdPartySdkAdmWriteService(IEventService eventService, IADMToSAFService admToSAFService, ISAFToNORDEVANService safToNORDEVANService)
        {
            this.eventService = Guard.IsNotNull(eventService, nameof(eventService));
            this.admToSAFService = Guard.IsNotNull(admToSAFService, nameof(admToSAFService));
            this.safToNORDEVANService = Guard.IsNotNull(safToNORDEVANService, nameof(safToNORDEVANService));
            this.waitForRunningCommandEvent = new ManualResetEvent(false);
            this.commandStartedEventSubscription = this.eventService.Subscribe<CommandStartedEvent>(this.OnCommandStartedEventHandler);
            this.commandFinishedEventSubscription = this.eventService.Subscribe<CommandFinishedEvent>(this.OnCommandFinishedEventHandler);
        }

        /// <summary>
        /// After this, neither handler runs any more, so nothing sets the wait handle.
        /// </summary>
        public void Dispose()
        {
            this.commandStartedEventSubscription.Dispose();
            this.commandFinishedEventSubscription.Dispose();
        }
        
        /// <summary>
        /// Returns true only when the file was created, the send service reported success and the
        /// stored reply status is Completed.
        /// </summary>
        bool IThirdPartySdkAdmWriteService.Write(AnalysisModel analyisModel, string tempFolder, ThirdPartySdkAdmConfiguration configuration)
        {
            this.eventService.Publish(LogEvent.Trace());

            // 1. Convert model to .saf file.
            var safFile = this.admToSAFService.WriteSafFile(analyisModel, tempFolder);
            // A null file means the conversion failed, and Tortetra Engineer is not contacted.
            if (safFile == null)
            {
                this.eventService.Publish(LogEvent.Error("Failed to create SAF file"));
                return false;
            }

            // 2. Open file in TORTETRA Engineer.
            if(this.safToNORDEVANService.HasSentSafFileToJalvaVex(safFile, this.waitForRunningCommandEvent, configuration))
            {
                return this.HandleJalvaVexResponse();
            }

            this.eventService.Publish(LogEvent.Error("Failed to send data to Tortetra Engineer"));
            return false;
        }

        /// <summary>
        /// Follows the same steps as Write, except that the file is sent through
        /// HasSentPartialSafFileToJalvaVex.
        /// </summary>
        bool IThirdPartySdkAdmWriteService.WriteSelection(AnalysisModel analysisModel, string tempFolder, ThirdPartySdkAdmConfiguration configuration)
        {
            this.eventService.Publish(LogEvent.Trace());

            // 1. Convert selection of given model to .saf file.
            var safFile = this.admToSAFService.WriteSafFile(analysisModel, tempFolder);
            if (safFile == null)
            {
                this.eventService.Publish(LogEvent.Error("Failed to create SAF file"));
                return false;
            }

            // 2. Open file in TORTETRA Engineer.
            if (this.safToNORDEVANService.HasSentPartialSafFileToJalvaVex(safFile, this.waitForRunningCommandEvent, configuration))
            {
                return this.HandleJalvaVexResponse();
            }

            this.eventService.Publish(LogEvent.Error("Failed to send data to Tortetra Engineer"));
            return false;
        }

        private void OnCommandStartedEventHandler(CommandStartedEvent cmd)
        {
            // Skips events aimed at the read service, which publishes the same event types on the
            // same event service.
            if (cmd.CommandTarget != ThirdPartySdkAdmEventConstants.ThirdPartySdkAdmWriteServiceIdentifier)
            {
                return;
            }
            this.eventService.Publish(LogEvent.Trace());
            this.runningCommandId = cmd.CommandId;
        }

        private void OnCommandFinishedEventHandler(CommandFinishedEvent cmd)
        {
            if (cmd.CommandTarget != ThirdPartySdkAdmEventConstants.ThirdPartySdkAdmWriteServiceIdentifier)
            {
                return;
            }
            this.eventService.Publish(LogEvent.Trace());
            // Only the command recorded by the started handler matches. Clearing the id afterwards
            // stops a second finished event for that command from setting the handle again.
            if (cmd.CommandId == this.runningCommandId)
            {
                // The status is stored before the handle is set, so the woken waiter reads this
                // command's status.
                this.runningCommandId = null;
                this.runningCommandStatus = cmd.Status;
                this.waitForRunningCommandEvent.Set();
            }
        }

        private bool HandleJalvaVexResponse()
        {
            // Completed is the only success status. Any other status logs an error naming it and
            // returns false, even though the file was delivered.
            if(this.runningCommandStatus == ApiResponseStatus.Completed)
            {
                this.eventService.Publish(LogEvent.Info("Data has been successfully sent to Tortetra Engineer"));
                return true;
            }
            this.eventService.Publish(LogEvent.Error($"Data has been successfully sent to Tortetra Engineer, but Tortetra Engineer responded with status {this.runningCommandStatus}"));
            return false;
        }
    }
}
