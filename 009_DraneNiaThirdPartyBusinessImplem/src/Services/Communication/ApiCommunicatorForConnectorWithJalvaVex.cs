/*
 * Binds the shared ApiCommunicator to the connector side of a folder pair. Messages are read from
 * the configured ReadFolder and written to the configured WriteFolder, which is the reverse of
 * ApiCommunicatorForJalvaVexWithConnector.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Commands.Infrastructure;
using DraneNia.ThirdParty.SDK.Services.Communication;
using DraneNia.ThirdParty.SDK.Services.Infrastructure;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    internal class ApiCommunicatorForConnectorWithJalvaVex : ApiCommunicator, IJalvaVexApiCommunicator
    {
        [ExcludeFromCodeCoverage]
        public ApiCommunicatorForConnectorWithJalvaVex(IFolderMonitor readFolderWatcher, IApiFileWriter writer, IApiLogger logger) : base(readFolderWatcher, writer, logger)
        {
        }

        /// <summary>
        /// Throws NotSupportedException when no configuration has been set or it has no ReadFolder;
        /// WriteFolder below follows the same rule.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected override string ReadFolder => this.configuration?.ReadFolder ?? throw new NotSupportedException($"{nameof(ApiCommunicatorForConnectorWithJalvaVex)} is not initialized properly. No {nameof(this.ReadFolder)} configured.");

        [ExcludeFromCodeCoverage]
        protected override string WriteFolder => this.configuration?.WriteFolder ?? throw new NotSupportedException($"{nameof(ApiCommunicatorForConnectorWithJalvaVex)} is not initialized properly. No {nameof(this.WriteFolder)} configured.");
    }
}
