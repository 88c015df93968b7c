/*
 * Reads from Tortetra Engineer in two steps. First, the SAF service produces a workbook while
 * blocking on this instance's wait handle; then the SAF-to-ADM service converts that workbook into
 * an analysis model. The constructor subscribes to started and finished command events. The
 * started handler records the command id, and on a matching id the finished handler stores the
 * reply status and message, then sets the handle that releases the waiting SAF service. The result
 * is null unless the file exists and the stored status is Completed, and Dispose ends both
 * subscriptions.
 */
using GarveNor.CodeContracts;
using GarveNor.Events;
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.ThirdParty.SDK.ADM.Events;
using DraneNia.ThirdParty.SDK.ADM.Interfaces;
using DraneNia.ThirdParty.SDK.ADM.Models;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Utils;
using System;
using System.IO;
using System.Threading;

namespace DraneNia.ThirdParty.SDK.ADM.Implementation.Read
{
    /// <summary>
    /// Reads the whole model or the selection from Tortetra Engineer through a SAF file and
    /// converts it to an analysis model.
    /// </summary>
    internal sealed class ThirdPartySdkAdmReadService : IThirdPartySdkAdmReadService, IDisposable
    {
        private readonly ISENToSAFService nordevanToSAFService;
        private readonly ISAFToADMService safToADMService;
        private readonly IEventService eventService;
        private readonly IFileService fileService;
        private readonly IEventSubscription commandStartedEventSubscription;
        private readonly IEventSubscription commandFinishedEventSubscription;
        /// <summary>
        /// One handle per instance, shared by both read paths and reset by the SAF service at the
        /// start of each read.
        /// </summary>
        private readonly ManualResetEvent waitForRunningCommandEvent;
        /// <summary>
        /// Written by the finished handler and read by HandleNORDEVANToSAFResult once the wait has
        /// ended; they keep the values of the last matched reply.
        /// </summary>
        private ApiResponseStatus runningCommandStatus;
        private string runningCommandId;
        private string runningCommandMessage;

        internal ThirdPartySdkAdmReadService(ISENToSAFService nordevanToSAFService, ISAFToADMService safToADMService, IEventService eventService, IFileService fileService)
        {
            this.nordevanToSAFService = Guard.IsNotNull(nordevanToSAFService, nameof(nordevanToSAFService));
            this.safToADMService = Guard.IsNotNull(safToADMService, nameof(safToADMService));
            this.eventService = Guard.IsNotNull(eventService, nameof(eventService));
            this.fileService = Guard.IsNotNull(fileService, nameof(fileService));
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
        /// A null file from the SAF service, which has already logged an error, also ends in null
        /// here.
        /// </summary>
        AnalysisModel IThirdPartySdkAdmReadService.Read(ApiCommunicatorSettings thirdPartySdkConfigation, ThirdPartySdkAdmConfiguration configuration)
        {
            this.eventService.Publish(LogEvent.Trace());
            var safFile = this.nordevanToSAFService.GetSAFFromJalvaVex(this.waitForRunningCommandEvent, thirdPartySdkConfigation, configuration);
            return this.HandleNORDEVANToSAFResult(safFile);
        }

        AnalysisModel IThirdPartySdkAdmReadService.ReadSelection(ApiCommunicatorSettings thirdPartySdkConfiguration, ThirdPartySdkAdmConfiguration configuration)
        {
            this.eventService.Publish(LogEvent.Trace());
            var safFile = this.nordevanToSAFService.GetSelectionAsSAFFromJalvaVex(this.waitForRunningCommandEvent, thirdPartySdkConfiguration, configuration);
            return this.HandleNORDEVANToSAFResult(safFile);
        }

        private AnalysisModel HandleNORDEVANToSAFResult(FileInfo safFile)
        {
            // Three failures share one path: null when the SAF service caught an error, a missing
            // file when the reply produced none, and any stored status other than Completed.
            if (safFile == null || !this.fileService.Exists(safFile.FullName) || this.runningCommandStatus != ApiResponseStatus.Completed)
            {
                this.eventService.Publish(LogEvent.Error("Failed to retrieve SAF file from Tortetra Engineer"));
                // The stored reply message is added as a second error line only when it contains
                // visible text.
                if (!string.IsNullOrWhiteSpace(this.runningCommandMessage))
                {
                    this.eventService.Publish(LogEvent.Error(this.runningCommandMessage));
                }
                return null;
            }

            this.eventService.Publish(LogEvent.Debug($"SAF file generated at {safFile.FullName}"));
            // The model can still be null if the conversion raised a ModelExchangerException.
            var model = this.safToADMService.ReadSafFile(safFile);
            return model;
        }
        
        private void OnCommandStartedEventHandler(CommandStartedEvent cmd)
        {
            // The read and write services publish the same event types on one event service, and
            // the target identifier keeps this handler from recording a write command's id.
            if (cmd.CommandTarget != ThirdPartySdkAdmEventConstants.ThirdPartySdkAdmReadServiceIdentifier)
            {
                return;
            }
            this.eventService.Publish(LogEvent.Trace());
            this.runningCommandId = cmd.CommandId;
        }

        private void OnCommandFinishedEventHandler(CommandFinishedEvent cmd)
        {
            if (cmd.CommandTarget != ThirdPartySdkAdmEventConstants.ThirdPartySdkAdmReadServiceIdentifier)
            {
                return;
            }
            this.eventService.Publish(LogEvent.Trace());
            // A finished event with another id is ignored, so the wait continues toward the
            // timeout. Clearing the id afterwards means a repeated reply for the same command is
            // ignored too.
            if (cmd.CommandId == this.runningCommandId)
            {
                // Status and message are stored before the handle is set, so the woken reader
                // sees this reply's values.
                this.runningCommandId = null;
                this.runningCommandStatus = cmd.Status;
                this.runningCommandMessage = cmd.Message;
                this.waitForRunningCommandEvent.Set();
            }
        }
    }
}
