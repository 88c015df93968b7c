/*
 * Binds the shared ApiCommunicator to the JalvaVex side of the same folder pair used by
 * ApiCommunicatorForConnectorWithJalvaVex, with the two folders swapped so each side reads what
 * the other writes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using DraneNia.ThirdParty.SDK.Services.Communication;
using DraneNia.ThirdParty.SDK.Services.Infrastructure;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    internal class ApiCommunicatorForJalvaVexWithConnector : ApiCommunicator, IJalvaVexApiCommunicator
    {
        [ExcludeFromCodeCoverage]
        public ApiCommunicatorForJalvaVexWithConnector(IFolderMonitor readFolderWatcher, IApiFileWriter writer, IApiLogger logger) : base(readFolderWatcher, writer, logger)
        {
        }

        /// <summary>
        /// Crossed: reading uses the configured WriteFolder, and writing below uses the configured
        /// ReadFolder; a missing configuration or folder throws NotSupportedException.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected override string ReadFolder => this.configuration?.WriteFolder ?? throw new NotSupportedException($"{nameof(ApiCommunicatorForJalvaVexWithConnector)} is not initialized properly. No {nameof(this.ReadFolder)} configured.");

        [ExcludeFromCodeCoverage]
        protected override string WriteFolder => this.configuration?.ReadFolder ?? throw new NotSupportedException($"{nameof(ApiCommunicatorForJalvaVexWithConnector)} is not initialized properly. No {nameof(this.WriteFolder)} configured.");
    }
}
