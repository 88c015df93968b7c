using System;
using DraneNia.ThirdParty.SDK.Services.Communication;
using DraneNia.ThirdParty.SDK.Services.Infrastructure;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    /// <summary>
    /// The connector's end of the message link with a third party: it reads the third party's WriteFolder
    /// and writes its ReadFolder.
    /// </summary>
    internal class ApiCommunicatorForConnectorWithThirdParty : ApiCommunicator, IThirdPartyApiCommunicator
    {
        public ApiCommunicatorForConnectorWithThirdParty(IFolderMonitor readFolderWatcher, IApiFileWriter writer, IApiLogger logger) : base(readFolderWatcher, writer, logger)
        {
        }

        protected override string ReadFolder => this.configuration?.WriteFolder ?? throw new NotSupportedException($"{nameof(ApiCommunicatorForConnectorWithThirdParty)} is not initialized properly. No {nameof(this.ReadFolder)} configured.");

        protected override string WriteFolder => this.configuration?.ReadFolder ?? throw new NotSupportedException($"{nameof(ApiCommunicatorForConnectorWithThirdParty)} is not initialized properly. No {nameof(this.WriteFolder)} configured.");
    }
}
