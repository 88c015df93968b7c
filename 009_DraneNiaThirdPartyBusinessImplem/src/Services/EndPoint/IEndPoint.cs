using System;
using System.Diagnostics;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.Business.Implementation.Models.EndPoint;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.Business.Implementation.Services.Communication;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Models.Configuration;

namespace DraneNia.ThirdParty.Business.Implementation.Services.EndPoint
{
    /// <summary>
    /// The analysis program's link with the connector and through it with the third parties.
    /// </summary>
    public interface IJalvaVexThirdPartyService : IDisposable
    {
        Process ThirdPartyConnectorProcess { get; }

        JalvaVexThirdPartyServiceExecutionContext Initialize(JalvaVexThirdPartyServiceSettings settings);

        bool StartExternalApp(string externalAppConfigurationJsonFile);

        bool StartExternalApp(ExternalAppConfig config);

        [Obsolete("Will be replaced by HasPendingMessages() when the old command infrastructure has been replaced with the new one completely")]
        bool HasPendingRequests();

        [Obsolete("Will be replaced by GetNextMessage() when the old command infrastructure has been replaced with the new one completely")]
        ApiEndPointCommand TryDequeue();

        [Obsolete("Will be replaced by SendResponse(IApiMessage) soon")]
        void Execute(ApiEndPointResponse response);

        /// <summary>
        /// Whether a message of a third party waits.
        /// </summary>
        bool HasPendingMessages();

        /// <summary>
        /// The next waiting message, or null.
        /// </summary>
        IApiMessage GetNextMessage();

        /// <summary>
        /// Sends the answer to a message back to its third party.
        /// </summary>
        void SendResponse(IApiMessage message);
    }

    /// <summary>
    /// The analysis program's entry to the third-party link.
    /// </summary>
    public interface IThirdPartyIntegrationServiceForJalvaVex : IDisposable
    {
        IJalvaVexThirdPartyService ThirdPartyService { get; }

        Guid JalvaVexIdentifierForThirdPartyCommunications { get; }

        IThirdPartyCommandFactory ThirdPartyCommandFactory { get; }

        void Initialize(string tempFolderPath, string thirdPartyLibrariesPath);

        void Reset();

        [Obsolete("Please use Initialize(string, string)")]
        void Init(string tempFolderFullPath, string thirdPartyDllFullPath);

        [Obsolete("Please use Initialize(string, string)")]
        void InitNoWindow(string tempFolderFullPath, string thirdPartyDllFullPath);

        [Obsolete("Replaced by Reset")]
        void Recreate();
    }

    internal interface IThirdPartyConnectorStarter
    {
        Process Start(ApiCommunicatorSettings config, string thirdPartyDllFullPath, bool shouldHideWindow);

        Process Start(ApiCommunicatorSettings settings, string thirdPartyConnectorExecutableFolder);
    }
}
