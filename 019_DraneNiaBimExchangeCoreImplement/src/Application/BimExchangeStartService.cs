using System.IO;
using System.Threading.Tasks;
using DraneNia.BimExchange.Core.Contracts.Application;
using DraneNia.BimExchange.Core.Implementation.Authentication;
using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using GarveNor.CodeContracts;

namespace DraneNia.BimExchange.Core.Implementation.Application
{
    /// <summary>
    /// Tells the host the tool is ready and shows the screen of the tool's BIM mode (the sign-in first when
    /// the stored token is not valid).
    /// </summary>
    internal sealed class BimExchangeStartService : IBimExchangeStartService
    {
        private readonly IBimExchangeApplicationContextService contextService;
        private readonly IBimExchangeAuthenticationService authenticationService;

        public BimExchangeStartService(IBimExchangeApplicationContextService contextService, IBimExchangeAuthenticationService authenticationService)
        {
            this.contextService = Guard.IsNotNull(contextService, nameof(contextService));
            this.authenticationService = Guard.IsNotNull(authenticationService, nameof(authenticationService));
        }

        public async Task StartAsync()
        {
            contextService.WriteFrameWorkReady();
            await authenticationService.NavigateToApplicationBimModeAsync(contextService.Setting.GetBimMode());
        }
    }

    /// <summary>
    /// The token is the one of the BIM+ connection setting that the host keeps in the shared folder.
    /// </summary>
    internal sealed class ShareAccessTokenReader : IShareAccessTokenReader
    {
        private readonly IEasyJsonMaker<BimPlusConnectionSetting> jsonMaker;

        public ShareAccessTokenReader(IIocAdapter<IEasyJsonMaker<BimPlusConnectionSetting>> jsonMaker)
        {
            this.jsonMaker = Guard.IsNotNull(jsonMaker, nameof(jsonMaker)).GetServiceProxy();
        }

        public string ReadAccessToken(string workingSharedDirectory)
        {
            var path = Path.Combine(workingSharedDirectory, "BimPlusConnectionSetting.json");
            return File.Exists(path) ? jsonMaker.ReadJson(path)?.BimPlusAccessToken : null;
        }
    }
}
