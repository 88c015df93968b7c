/*
 * Connector side of a file-based exchange. It reads files named api_end_point_response_ from the
 * configured read folder and writes files named api_end_point_command_ to the configured write
 * folder. These are the opposite prefixes to ApiEndPointCommunicatorEndPoint, which also swaps the
 * two folders. Init configures the base communicator and then writes a ready command tagged with
 * the connector identifier.
 */
namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    using System;

    using DraneNia.ThirdParty.Business.Implementation.Models.Api;
    using DraneNia.ThirdParty.SDK.Models.Configuration;
    using DraneNia.ThirdParty.SDK.Services.Communication;
    using DraneNia.ThirdParty.SDK.Services.Factory;
    using DraneNia.ThirdParty.SDK.Services.Utils;

    internal sealed class ApiEndPointCommunicator3RdPartyConnector : ApiCommunicatorBase<ApiEndPointResponse, ApiEndPointCommand>
    {
        private readonly IThirdPartyConstants constants;

        public ApiEndPointCommunicator3RdPartyConnector(IFolderMonitor folderMonitor, IApiFileWriter writer, IThirdPartyConstants constants)
            : base(folderMonitor, writer)
        {
            this.constants = constants;
        }

        public override string ReadFolder
        {
            // Returns an empty string until Init has supplied a configuration. The same holds for
            // WriteFolder.
            get { return this.configuration?.ReadFolder ?? string.Empty; }
        }

        public override string WriteFolder
        {
            get { return this.configuration?.WriteFolder ?? string.Empty; }
        }

        protected override string ReadFilePrefix
        {
            get { return "api_end_point_response_"; }
        }

        protected override string WriteFilePrefix
        {
            get { return "api_end_point_command_"; }
        }

        public override void Init(ApiCommunicatorSettings configurationInput, Action<ApiEndPointResponse> userCallback)
        {
            base.Init(configurationInput, userCallback);
            // Runs after base.Init, so the command is written with the configuration just
            // supplied. The other end's OnEndPointCommand recognises this ready command and marks
            // the connector as ready.
            this.Execute(new ApiEndPointCommand(this.constants.ThirdPartyConnectorIdentifier, ApiCommandFactory.CreateThirdPartyReadyApiCommand()));
        }
    }
}
