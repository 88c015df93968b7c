/*
 * Launches a third-party process and relays commands between it and the caller through an API end
 * point. Start must run exactly once: it records the input, creates the working paths, initializes
 * the end point with a callback and then starts the process. Incoming commands reach the caller's
 * callback, except the ready handshake, which only sets a flag; WriteResponse waits on that flag
 * before sending. Dispose closes the end point and, if the auto-shutdown app setting is on, stops
 * the process.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using GarveNor.CodeContracts;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.Business.Implementation.Models.Communication;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Services.Communication;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    [Obsolete("Will be replaced by IThirdPartyApiCommunicator - ApiCommunicatorForConnectorWithThirdParty")]
    internal sealed class ThirdPartyCommunicator : IThirdPartyCommunicator
    {
        /// <summary>
        /// Set once by Dispose; IsWorking reports false from then on.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Null until Start; its non-null state is what marks Start as already called.
        /// </summary>
        private ThirdPartyCommunicatorData data;
        private readonly IThirdPartyPathMaker pathMaker;
        private readonly IApiCommunicatorEndPoint communicatorConnectorWithThirdParty;
        private readonly IThirdPartyStarter starter;
        private readonly IAppSettingsService appSettingsService;
        private readonly IThirdPartyConstants constants;


        public ThirdPartyCommunicator(
            IThirdPartyPathMaker pathMaker,
            IApiCommunicatorEndPoint endPoint,
            IThirdPartyStarter starter,
            IAppSettingsService appSettingsService, IThirdPartyConstants constants
        )
        {
            this.pathMaker = pathMaker;
            this.communicatorConnectorWithThirdParty = endPoint;
            this.starter = starter;
            this.appSettingsService = appSettingsService;
            this.constants = constants;
        }

        public void Dispose()
        {
            if (this.disposed) return;
            this.communicatorConnectorWithThirdParty.Dispose();
            // When Start never ran, data is null and null is passed as the process.
            if (this.appSettingsService.IsEnabled(constants.ThirdPartyConnectorAppSettingsKeyAutoShutdownRegisteredApplications))
                this.starter.KillWorkingProcess(data?.ThirdPartyProcess);

            this.disposed = true;
        }

        [ExcludeFromCodeCoverage]
        public void Start(ThirdPartyCommunicatorInput input, Action<ApiCommand> onThirdPartyNewCommand)
        {
            Guard.IsTrue<InvalidOperationException>(this.data == null, "ThirdPartyCommunicator can call run only once !");
            this.data = new ThirdPartyCommunicatorData(input);
            this.pathMaker.CreateAll(this.data.ThirdPartyInput, this.data.ThirdPartyInput.UniqueId);
            this.communicatorConnectorWithThirdParty.Init(
                this.pathMaker.CreateApiConfiguration(input, this.data.ThirdPartyInput.UniqueId),
                command =>
                {
                    // The ready handshake is consumed here and never forwarded to
                    // onThirdPartyNewCommand.
                    if (command.Identification.Id == ApiCommandIdentification.ThirdPartyReadyId())
                    {
                        this.data.IsThirdPartyReady = true;
                    }
                    else onThirdPartyNewCommand(command);
                });

            // The process starts only after Init has registered the callback, so a handshake it
            // sends can be picked up.
            this.data.ThirdPartyProcess = this.starter.StartThirdParty(this.data.ThirdPartyInput, this.data.ThirdPartyInput.UniqueId);
        }

        public void WriteResponse(ApiEndPointResponse response)
        {
            Guard.IsTrue<InvalidOperationException>(this.data != null, "Method: Start has to be called first");
            // Returns without sending when the process is not running or this object is disposed,
            // so the response is dropped without an error.
            if (!this.IsWorking()) return;
            // Blocks the caller in 50 ms steps with no time limit until the ready handshake
            // arrives, or returns silently once the process stops or this object is disposed.
            while (this.data?.IsThirdPartyReady != true)
            {
                if (!this.IsWorking()) return;
                Thread.Sleep(50);
            }

            this.communicatorConnectorWithThirdParty.Execute(response.Api);
        }

        public bool IsWorking()
        {
            // Both conditions are needed: a process that is still running after Dispose still
            // counts as not working.
            return this.starter.IsExecutingProcessWorking(this.data?.ThirdPartyProcess) && !this.disposed;
        }
    }
}
