/*
 * Other end of the file exchange used by ApiEndPointCommunicator3RdPartyConnector. It reads
 * command files from the configuration's WriteFolder and writes response files into its
 * ReadFolder, mirroring the connector. Init wraps the user callback so every incoming command
 * passes through OnEndPointCommand first. OnEndPointCommand swallows the connector's ready
 * command: it sets otherEndReady and raises OnThirdPartyConnectorReady. Execute blocks its caller
 * until that flag is set. Dispose sends a Dispose response only when the peer has announced
 * itself.
 */
namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    using System;
    using System.Threading;

    using GarveNor.CodeContracts;
    using GarveNor.Events;
    using DraneNia.ThirdParty.Business.Implementation.Models.Api;
    using DraneNia.ThirdParty.Business.Implementation.Services.Communication;
    using DraneNia.ThirdParty.SDK.Models.Configuration;
    using DraneNia.ThirdParty.SDK.Models.Commands;
    using DraneNia.ThirdParty.SDK.Services.Communication;
    using DraneNia.ThirdParty.SDK.Services.Utils;

    internal sealed class ApiEndPointCommunicatorEndPoint : ApiCommunicatorBase<ApiEndPointCommand, ApiEndPointResponse>, IObsoleteCommunicatorForJalvaVexWithConnector
    {
        private bool disposed;
        /// <summary>
        /// Set to true only by OnEndPointCommand when the ready command arrives, and never reset.
        /// Execute waits on it.
        /// </summary>
        private bool otherEndReady;
        private readonly IThirdPartyConstants constants;
        private readonly IEventService eventService;

        public ApiEndPointCommunicatorEndPoint(IFolderMonitor folderMonitor, IApiFileWriter writer, IThirdPartyConstants constants, IEventService eventService)
            : base(folderMonitor, writer)
        {
            this.constants = constants;
            this.eventService = Guard.IsNotNull(eventService, nameof(eventService));
        }

        public event EventHandler OnThirdPartyConnectorReady;

        protected override void Dispose(bool disposing)
        {
            this.eventService.Publish(LogEvent.Trace($"(disposing = {disposing})"));

            if (this.disposed)
            {
                return;
            }

            // Tell the connector to shut down if it has been detected
            if (disposing && this.otherEndReady && this.IsInitialized())
            {
                // Checking otherEndReady here keeps Execute's wait loop from blocking disposal
                // when the connector never reported ready.
                this.Execute(new ApiEndPointResponse(this.constants.JalvaVexIdentifier, ApiEndPointResponseType.Dispose));
                Thread.Sleep(250);
            }

            // The flag is set before base disposal, so a repeated call returns early at the check
            // above.
            this.disposed = true;
            base.Dispose(disposing);
        }

        public override string ReadFolder
        {
            // Swapped on purpose: the connector writes its commands to its WriteFolder, so the
            // endpoint reads from that folder. Likewise WriteFolder below returns the
            // configuration's ReadFolder.
            get { return this.configuration?.WriteFolder ?? string.Empty; }
        }

        public override string WriteFolder
        {
            get { return this.configuration?.ReadFolder ?? string.Empty; }
        }

        protected override string ReadFilePrefix
        {
            get { return "api_end_point_command_"; }
        }

        protected override string WriteFilePrefix
        {
            get { return "api_end_point_response_"; }
        }

        public override void Init(ApiCommunicatorSettings configurationInput, Action<ApiEndPointCommand> userCallback)
        {
            // The wrapper lambda captures userCallback, so the base communicator only ever calls
            // OnEndPointCommand. It never calls the user callback directly.
            this.eventService.Publish(LogEvent.Trace("-"));

            // Create some wrapper callback
            base.Init(configurationInput, command => this.OnEndPointCommand(command, userCallback));
        }

        public override void Execute(ApiEndPointResponse response)
        {
            this.eventService.Publish(LogEvent.Trace("-"));

            if (false == this.otherEndReady)
            {
                this.eventService.Publish(LogEvent.Debug($"Waiting for {response.ThirdPartyId} to become ready."));
            }

            // There is no timeout: the caller is blocked in 50 ms sleeps until the ready command
            // arrives. For example, if the ready command arrives 120 ms later, the loop sleeps
            // about three times before writing.
            while (false == this.otherEndReady)
            {
                Thread.Sleep(50);
            }

            this.eventService.Publish(LogEvent.Info($"Writing command to disk: {response.Type}. Additional data: ThirdPartyId = {response.ThirdPartyId}"));
            base.Execute(response);
        }

        public void OnEndPointCommand(ApiEndPointCommand command, Action<ApiEndPointCommand> userCallback)
        {
            this.eventService.Publish(LogEvent.Trace("-"));

            // The ready command is consumed here and never reaches userCallback.
            if (command.Api.Identification.Id == ApiCommandIdentification.ThirdPartyReadyId())
            {
                this.eventService.Publish(LogEvent.Info("Third party connector is initialized and ready."));
                this.otherEndReady = true;
                // The flag is set before the event is raised, so handlers may call Execute without
                // blocking.
                this.OnThirdPartyConnectorReady?.Invoke(this, EventArgs.Empty);
                return;
            }

            this.eventService.Publish(LogEvent.Info($"New command ({command.Api.Identification.Id}) from {command.ThirdPartyId}: Invoking provided callback"));
            userCallback.Invoke(command);
        }
    }
}
